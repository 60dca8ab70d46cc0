/*
 * Builds the role carousel, scrolls its content and calls RoleIndex, then checks the shown name,
 * the voice clip played, the spawned Spine role with its animation, and the role index saved under
 * "role". The last test checks that an effect setting of 2 mutes both audio sources and a setting
 * of 1 mutes neither.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScrollRectCenterTest : EngineTest
{
	[Fact]
	public void ScrollingToTheSecondRoleShowsItAndSavesIt()
	{
		ScrollRectCenter carousel = Example.BuildCarousel();
		Example.Scroll(carousel, -420);
		carousel.RoleIndex();

		Transform shown = carousel.transform.Find("Display").GetChild(0);
		Assert.Equal("Balotelli", carousel.transform.parent.Find("name").GetComponent<Text>().text);
		Assert.Equal("Audio/Role/Balotelli/positive02", carousel.GetComponents<AudioSource>()[1].played[0].name);
		Assert.Equal("Balotelli(Clone)", shown.name);
		Assert.Equal("victory", shown.GetComponent<SkeletonGraphic>().AnimationState.CurrentAnimation);
		Assert.Equal(1, PlayerPrefs.GetInt("role"));
	}

	[Fact]
	public void EndingADragSnapsToTheNearestChild()
	{
		ScrollRectCenter carousel = Example.BuildCarousel();
		// The -800 asserted for the third role puts roles 400 apart, so -630, which is 170 from
		// -800 and 230 from -400, snaps to the third.
		Example.Scroll(carousel, -630);
		carousel.RoleIndex();
		Assert.Equal(-800, carousel.GetComponent<ScrollRect>().content.localPosition.x, 0);
		Assert.Equal("CRonaldo", carousel.CurCenterChildItem.name);
		// The last role is shown and saved too.
		Assert.Equal("CRonaldo", carousel.transform.parent.Find("name").GetComponent<Text>().text);
		Assert.Equal(2, PlayerPrefs.GetInt("role"));
	}

	[Fact]
	public void EffectTwoMutesBothSounds()
	{
		// The two carousels are built under different effect settings and come out muted
		// differently, so the setting in force at build time decides.
		PlayerPrefs.SetInt("effect", 2);
		AudioSource[] muted = Example.BuildCarousel().GetComponents<AudioSource>();
		PlayerPrefs.SetInt("effect", 1);
		AudioSource[] audible = Example.BuildCarousel().GetComponents<AudioSource>();

		Assert.True(muted[0].mute && muted[1].mute);
		Assert.False(audible[0].mute || audible[1].mute);
	}
}
