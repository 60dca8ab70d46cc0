/*
 * Drives UI animations frame by frame at 0.02 seconds a frame: the record panel sliding in,
 * sliding out and being destroyed, and a button growing while pressed, with clicks that pulse the
 * guide and later hide the cue. The last test checks that UIClickListener raises each pointer
 * event with its own object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class UIAnimTest : EngineTest
{
	[Fact]
	public void RecordPanelSlidesInThenOutAndIsDestroyed()
	{
		GameObject record = Example.ShowRecord();
		Frames(20);
		for (int i = 0; i < 4; i++)
			Assert.Equal(0, record.transform.GetChild(i).localPosition.x);

		AppFacade.Instance.SendMessageCommand("Disappear");
		Frames(10);
		Transform last = record.transform.GetChild(3);
		// Ten frames into the exit, the last row is partway out and its image and text are part
		// faded.
		Assert.InRange(last.localPosition.x, 200, 999);
		Assert.InRange(last.GetChild(0).GetChild(1).GetComponent<Image>().color.a, 0.01f, 0.99f);
		Assert.InRange(last.GetChild(2).GetComponent<Text>().color.a, 0.01f, 0.99f);
		// Sixty frames after Disappear the row sits at 1000 but the panel still exists; twenty
		// more frames destroy it.
		Frames(40);
		Assert.True(record);
		Assert.Equal(1000, last.localPosition.x);
		Frames(20);
		Assert.False(record);
	}

	[Fact]
	public void PressGrowsTheButtonAndClickFadesTheCue()
	{
		GameObject panel = Example.BuildButtons();
		UIClickListener listener = panel.transform.Find("button").GetComponent<UIClickListener>();
		Transform guide = panel.transform.Find("guide");
		Text cue = panel.transform.Find("cue").GetComponent<Text>();

		listener.OnPointerDown(null);
		// Fifteen frames, 0.3 seconds, reach the full 1.5 scale.
		Frames(15);
		Assert.Equal(1.5f, listener.transform.localScale.x);
		listener.OnPointerUp(null);
		Frames(15);
		Assert.Equal(1f, listener.transform.localScale.x);

		listener.OnPointerClick(null);
		Frames(5);
		Assert.Equal(1.1f, guide.localScale.x, 3);
		listener.OnPointerClick(null);
		// After the second click the guide has settled back to 1 while the cue still shows; the
		// cue hides 20 frames later with its alpha back at 1.
		Frames(85);
		Assert.True(cue.gameObject.activeSelf);
		Assert.Equal(1f, guide.localScale.x);
		Frames(20);
		Assert.False(cue.gameObject.activeSelf);
		Assert.Equal(1f, cue.color.a);

		// With the Button disabled, a press no longer grows the listener.
		listener.GetComponent<Button>().enabled = false;
		listener.OnPointerDown(null);
		Frames(15);
		Assert.Equal(1f, listener.transform.localScale.x);
	}

	[Fact]
	public void PointerEventsRaiseTheirEventsWithTheObject()
	{
		var listener = new GameObject("button", typeof(RectTransform), typeof(UIClickListener)).GetComponent<UIClickListener>();
		var raised = new List<string>();
		listener.OnClickDown += go => raised.Add("down " + go.name);
		listener.OnClickUp += go => raised.Add("up " + go.name);
		listener.OnClickExit += go => raised.Add("exit " + go.name);
		listener.OnClick += go => raised.Add("click " + go.name);

		var data = new PointerEventData();
		listener.OnPointerDown(data);
		listener.OnPointerUp(data);
		listener.OnPointerExit(data);
		listener.OnPointerClick(data);
		Assert.Equal(new[] { "down button", "up button", "exit button", "click button" }, raised);
	}
}
