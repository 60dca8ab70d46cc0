// The engine's part for the game's scripts: builds the objects a component expects, as a scene or
// prefab would, sets their serialized fields, runs frames, delivers input and prints what changed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using LuaInterface;

static class Example
{
	static readonly Dictionary<string, Action<string[]>> jobs = new Dictionary<string, Action<string[]>>
	{
		{ "quit", Quit },
		{ "lua", RunLua },
		{ "pitch", Pitch },
	};

	const string Usage = @"usage: mono Example.exe <job> <inputs>
  quit                      clicks the version pop-up's quit button
  lua <script.lua>          runs the script as the game does; its OnDrop goes through a UICallback
  pitch [robot] <touch>...  touches on the pitch: down:X,Y drag:DX,DY swipe:DX,DY,VELOCITY up
                            (screen pixels of 720x1280; robot tags the top role ""robot"")";

	static int Main(string[] args)
	{
		Action<string[]> job;
		if (args.Length == 0 || !jobs.TryGetValue(args[0], out job))
		{
			Console.Error.WriteLine(Usage);
			return 1;
		}
		job(args.Skip(1).ToArray());
		return 0;
	}

	static void Quit(string[] args)
	{
		new GameObject("quit").AddComponent<VersionPop>().click();
		Console.WriteLine("application quitting: " + Application.isQuitting);
	}

	static void RunLua(string[] args)
	{
		LuaManager lua = AppFacade.Instance.LuaMgr;
		lua.DoFile(args[0]);
		LuaFunction onDrop = lua.GetFunction("OnDrop");
		if (onDrop != null)
		{
			var target = new GameObject("dropTarget");
			var callback = target.AddComponent<UICallback>();
			callback.DropCallback = onDrop;
			callback.DropCallback.Call(target);
		}
	}

	// Sets a serialized field, as the engine does when it loads a scene.
	static void Serialize(object component, string field, object value)
	{
		component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(component, value);
	}

	static float[] Numbers(string token)
	{
		return token.Substring(token.IndexOf(':') + 1).Split(',').Select(n => float.Parse(n, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
	}

	static void Pitch(string[] args)
	{
		var camera = new GameObject("Main Camera", typeof(Camera));
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		var pitch = new GameObject("pitch");
		pitch.SetActive(false);
		var controller = new GameObject("controller");
		controller.transform.SetParent(pitch.transform);
		var top = new GameObject("roleTop");
		top.tag = args.Contains("robot") ? "robot" : "role1";
		top.transform.SetParent(controller.transform);
		top.transform.localPosition = new Vector3(0, 3, 0);
		var bottom = new GameObject("roleBottom");
		bottom.tag = "role2";
		bottom.transform.SetParent(controller.transform);
		bottom.transform.localPosition = new Vector3(0, -3, 0);
		Serialize(pitch.AddComponent<DragExtension>(), "m_LuaFile", "Example.PitchLog");
		pitch.SetActive(true);
		PlayerLoop.Step(0.02f);

		var finger = new FingerGestures.Finger();
		var position = new Vector2();
		bool dragging = false;
		foreach (string touch in args.Where(a => a != "robot"))
		{
			float[] n = touch == "up" ? null : Numbers(touch);
			Console.WriteLine("> " + touch);
			if (touch.StartsWith("down:"))
			{
				finger.PreviousPosition = position = new Vector2(n[0], n[1]);
				pitch.SendMessage("OnFingerDown", new FingerDownEvent { Position = position });
			}
			else if (touch.StartsWith("drag:"))
			{
				// FingerGestures starts a drag before its first move.
				if (!dragging)
					pitch.SendMessage("OnDrag", new DragGesture { Fingers = new[] { finger }, Phase = ContinuousGesturePhase.Started });
				dragging = true;
				pitch.SendMessage("OnDrag", new DragGesture { Fingers = new[] { finger }, Phase = ContinuousGesturePhase.Updated, DeltaMove = new Vector2(n[0], n[1]) });
				finger.PreviousPosition = position;
				position = new Vector2(position.x + n[0], position.y + n[1]);
			}
			else if (touch.StartsWith("swipe:"))
			{
				var direction = Math.Abs(n[0]) > Math.Abs(n[1]) ? (n[0] > 0 ? FingerGestures.SwipeDirection.Right : FingerGestures.SwipeDirection.Left) : (n[1] > 0 ? FingerGestures.SwipeDirection.Up : FingerGestures.SwipeDirection.Down);
				pitch.SendMessage("OnSwipe", new SwipeGesture { Move = new Vector2(n[0], n[1]), Velocity = n[2], Direction = direction });
			}
			else if (touch == "up")
			{
				if (dragging)
					pitch.SendMessage("OnDrag", new DragGesture { Fingers = new[] { finger }, Phase = ContinuousGesturePhase.Ended });
				dragging = false;
				pitch.SendMessage("OnFingerUp", new FingerUpEvent { Position = position, Finger = finger });
			}
			PlayerLoop.Step(0.02f);
			Console.WriteLine("roleTop " + top.transform.position + "  roleBottom " + bottom.transform.position);
		}
		UnityEngine.Object.DestroyImmediate(pitch);
	}
}
