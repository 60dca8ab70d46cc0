using UnityEngine;
using Xunit;

public class VersionPopTest : EngineTest
{
	[Fact]
	public void ClickQuitsTheApplication()
	{
		// Asserts right after click() returns, so the quit flag must already be set by then.
		new GameObject("quit").AddComponent<VersionPop>().click();
		Assert.True(Application.isQuitting);
	}
}
