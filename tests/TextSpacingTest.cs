/*
 * Checks how far the spacing effect moves each glyph: Shifts builds the text with settings 10 and
 * 40, spreads it and takes each glyph's change in x.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TextSpacingTest : EngineTest
{
	static float[] Shifts(string text, TextAnchor alignment)
	{
		return Example.Spread(Example.BuildSpacing(text, 10, 40, alignment)).Select(g => g[1] - g[0]).ToArray();
	}

	[Fact]
	public void CentredGlyphsSpreadAboutTheMiddle()
	{
		Assert.Equal(new float[] { -8, -4, 0, 4, 8 }, Shifts("Hello", TextAnchor.MiddleCenter));
	}

	[Fact]
	public void EachLineSpreadsFromItsAlignedSide()
	{
		// Left alignment keeps each line's first glyph in place, right alignment its last.
		Assert.Equal(new float[] { 0, 4, 0, 4, 8 }, Shifts("ab\ncde", TextAnchor.UpperLeft));
		Assert.Equal(new float[] { -4, 0, -8, -4, 0 }, Shifts("ab\ncde", TextAnchor.LowerRight));
	}
}
