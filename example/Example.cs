// The engine's part for the game's scripts: builds the objects a component expects, as a scene or
// prefab would, sets their serialized fields, runs frames, delivers input and prints what changed.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Spine.Unity;
using LuaInterface;

/// <summary>
/// Main picks a job by the first argument and hands it the rest. Jobs that step frames of fixed
/// length use 0.02 s, so 5 steps make 0.1 s and 50 make one second. Only CheckForUpdate steps by
/// measured real time.
/// </summary>
public static class Example
{
	/// <summary>
	/// Keys match the first argument exactly and case-sensitively, since the dictionary uses the
	/// default string comparer.
	/// </summary>
	static readonly Dictionary<string, Action<string[]>> jobs = new Dictionary<string, Action<string[]>>
	{
		{ "quit", Quit },
		{ "lua", RunLua },
		{ "pitch", Pitch },
		{ "carousel", Carousel },
		{ "spacing", Spacing },
		{ "record", Record },
		{ "buttons", Buttons },
		{ "update", Update },
	};

	const string Usage = @"usage: mono Example.exe <job> <inputs>
  quit                      clicks the version pop-up's quit button
  lua <script.lua>          runs the script as the game does; its OnDrop goes through a UICallback
  pitch [robot] <touch>...  touches on the pitch: down:X,Y drag:DX,DY swipe:DX,DY,VELOCITY up
                            (screen pixels of 720x1280; robot tags the top role ""robot"")
  carousel [effect2] <x>... drags the role carousel's content to each x, then confirms the role
                            (effect2 sets PlayerPrefs ""effect"" to 2 first)
  spacing <text> <spacing> <fontSize> <alignment> [disabled]
                            spreads a Text's glyphs (\n in the text breaks the line)
  record                    shows the record panel, then sends it ""Disappear""
  buttons [disabled] <event>...
                            pointer events on a button: down, up, exit, click
  update <page address> <app version>
                            checks the store page for a newer version";

	static int Main(string[] args)
	{
		Action<string[]> job;
		// The length test runs first, so an empty command line reaches the usage text instead of
		// throwing on args[0]. For example, "pitch robot down:360,900" runs Pitch with ["robot",
		// "down:360,900"], while "Pitch" gives usage and exit code 1.
		if (args.Length == 0 || !jobs.TryGetValue(args[0], out job))
		{
			Console.Error.WriteLine(Usage);
			return 1;
		}
		// Exceptions from a job are not caught here, so a missing or malformed input ends the
		// process with that exception rather than returning 0.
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
		// The Lua state is the facade's, made on first use with the Lua folder under
		// Application.dataPath on its search path. The script may be named with or without ".lua".
		LuaManager lua = AppFacade.Instance.LuaMgr;
		lua.DoFile(args[0]);
		LuaFunction onDrop = lua.GetFunction("OnDrop");
		// The callback is set up only when the script leaves a global function OnDrop. It is then
		// called once with the target GameObject as its argument.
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
		// Looks up public and non-public instance fields on the component's runtime type. A name
		// that does not resolve makes GetField return null, and SetValue then throws
		// NullReferenceException.
		component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(component, value);
	}

	static float[] Numbers(string token)
	{
		// Parses the part after the first colon, or the whole token when there is none, because
		// IndexOf gives -1 and Substring then starts at 0. So "swipe:-40,250,900" gives [-40, 250,
		// 900] and "300" gives [300]. A piece that is not a number throws FormatException.
		return token.Substring(token.IndexOf(':') + 1).Split(',').Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray();
	}

	static GameObject Child(GameObject parent, string name, params Type[] components)
	{
		var go = new GameObject(name, components);
		go.transform.SetParent(parent.transform);
		return go;
	}

	// The pitch as its scene holds it: the main camera, and the touch control with both roles.
	public static GameObject BuildPitch(string luaFile)
	{
		// Tagged MainCamera, the tag Camera.main looks up.
		var camera = new GameObject("Main Camera", typeof(Camera));
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		var pitch = new GameObject("pitch");
		// Built inactive so that Unity defers the DragExtension's Awake until activation. By then
		// m_LuaFile is set and both roles exist.
		pitch.SetActive(false);
		var controller = Child(pitch, "controller");
		Child(controller, "roleTop").tag = "role1";
		Child(controller, "roleBottom").tag = "role2";
		// These are local y offsets of ±3 under a pitch and controller with default transforms. So
		// the roles start at world (0, 3, 0) and (0, -3, 0).
		pitch.transform.Find("controller/roleTop").localPosition = new Vector3(0, 3, 0);
		pitch.transform.Find("controller/roleBottom").localPosition = new Vector3(0, -3, 0);
		Serialize(pitch.AddComponent<DragExtension>(), "m_LuaFile", luaFile);
		pitch.SetActive(true);
		PlayerLoop.Step(0.02f);
		return pitch;
	}

	static void Pitch(string[] args)
	{
		GameObject pitch = BuildPitch("Example.PitchLog");
		// Roles are found by path, not tag, so retagging the top one "robot" still finds it.
		// "robot" may appear anywhere among the arguments and is never treated as a touch.
		Transform top = pitch.transform.Find("controller/roleTop"), bottom = pitch.transform.Find("controller/roleBottom");
		if (args.Contains("robot"))
			top.gameObject.tag = "robot";

		var finger = new FingerGestures.Finger();
		var position = new Vector2();
		// finger, position and dragging carry over from touch to touch. dragging records that a
		// Started drag was sent without its Ended.
		bool dragging = false;
		foreach (string touch in args.Where(a => a != "robot"))
		{
			// Only "up" carries no numbers. Any other unknown word throws FormatException before
			// anything is sent, and too few numbers throw IndexOutOfRangeException.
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
				// The Updated message goes out before the finger moves, so its previous position
				// lags one move. After down:100,200, a drag:10,0 sends (100,200) and leaves
				// position at (110,200). A second drag:5,0 still sends (100,200), then sets
				// previous to (110,200) and position to (115,200).
				finger.PreviousPosition = position;
				position = new Vector2(position.x + n[0], position.y + n[1]);
			}
			else if (touch.StartsWith("swipe:"))
			{
				// The larger axis wins, and a tie falls to the vertical test, where positive y is
				// Up. So swipe:-30,80,600 is Up and swipe:50,-50,600 is Down.
				var direction = Math.Abs(n[0]) > Math.Abs(n[1]) ? (n[0] > 0 ? FingerGestures.SwipeDirection.Right : FingerGestures.SwipeDirection.Left) : (n[1] > 0 ? FingerGestures.SwipeDirection.Up : FingerGestures.SwipeDirection.Down);
				pitch.SendMessage("OnSwipe", new SwipeGesture { Move = new Vector2(n[0], n[1]), Velocity = n[2], Direction = direction });
			}
			else if (touch == "up")
			{
				// Ended goes out only if a drag was started, so an up after just a down or a swipe
				// sends FingerUp alone. FingerUp carries the position after all drags.
				if (dragging)
					pitch.SendMessage("OnDrag", new DragGesture { Fingers = new[] { finger }, Phase = ContinuousGesturePhase.Ended });
				dragging = false;
				pitch.SendMessage("OnFingerUp", new FingerUpEvent { Position = position, Finger = finger });
			}
			PlayerLoop.Step(0.02f);
			Console.WriteLine("roleTop " + top.position + "  roleBottom " + bottom.position);
		}
		UnityEngine.Object.DestroyImmediate(pitch);
	}

	// The role selector as its prefab holds it: a 400-wide content child per role, the display as
	// child 2, and the name beside it.
	public static ScrollRectCenter BuildCarousel()
	{
		// Creation order fixes the child indexes. Under roleSelect they are Viewport 0, Scrollbar
		// 1 and Display 2, and under Content the three roles follow in the listed order.
		var panel = new GameObject("rolePanel", typeof(RectTransform));
		Child(panel, "name", typeof(RectTransform), typeof(Text));
		GameObject select = Child(panel, "roleSelect", typeof(RectTransform));
		// Inactive for the same reason as the pitch: ScrollRectCenter's Awake waits until content,
		// both AudioSources and Dir are in place.
		select.SetActive(false);
		GameObject content = Child(Child(select, "Viewport", typeof(RectTransform)), "Content", typeof(RectTransform));
		foreach (string role in new[] { "Messi", "Balotelli", "CRonaldo" })
			((RectTransform)Child(content, role, typeof(RectTransform), typeof(SkeletonGraphic)).transform).sizeDelta = new Vector2(400, 600);
		Child(select, "Scrollbar", typeof(RectTransform));
		Child(Child(select, "Display", typeof(RectTransform)), "placeholder", typeof(RectTransform));
		select.AddComponent<ScrollRect>().content = (RectTransform)content.transform;
		// Carousel treats the first AudioSource as the pointer sound and the second as the voice,
		// relying on GetComponents returning them in the order they were added.
		select.AddComponent<AudioSource>();
		select.AddComponent<AudioSource>();
		select.AddComponent<ScrollRectCenter>().Dir = ScrollDir.Horizontal;
		select.SetActive(true);
		PlayerLoop.Step(0.02f);
		return select.GetComponent<ScrollRectCenter>();
	}

	// Drags the content to x as the ScrollRect does, then lets it snap.
	public static void Scroll(ScrollRectCenter carousel, float x)
	{
		Transform content = carousel.GetComponent<ScrollRect>().content;
		carousel.OnBeginDrag(new PointerEventData());
		// The content's local x is set directly instead of moved by pointer deltas, so the event
		// data carries no position.
		content.localPosition = new Vector3(x, 0, 0);
		carousel.OnDrag(new PointerEventData());
		PlayerLoop.Step(0.02f);
		carousel.OnEndDrag(new PointerEventData());
		// This gives 100 frames, 2 s at 0.02 s, for the snap to settle before anything is read.
		for (int i = 0; i < 100; i++)
			PlayerLoop.Step(0.02f);
	}

	static void Carousel(string[] args)
	{
		// Written before BuildCarousel, so the build and its first frame already run with it set.
		if (args.Contains("effect2"))
			PlayerPrefs.SetInt("effect", 2);
		ScrollRectCenter carousel = BuildCarousel();
		AudioSource[] audio = carousel.GetComponents<AudioSource>();
		Console.WriteLine("pointer sound muted: " + audio[0].mute + ", voice muted: " + audio[1].mute);
		// Each remaining argument is one target x read through Numbers, so both "-400" and
		// "x:-400" work.
		foreach (string x in args.Where(a => a != "effect2"))
		{
			Scroll(carousel, Numbers(x)[0]);
			Transform shown = carousel.transform.Find("Display").GetChild(0);
			Console.WriteLine("> " + x);
			Console.WriteLine("name: " + carousel.transform.parent.Find("name").GetComponent<Text>().text);
			Console.WriteLine("voice: " + (audio[1].played.Count > 0 ? audio[1].played.Last().name : "none"));
			// Display's first child starts as "placeholder". A child without SkeletonGraphic
			// prints an empty animation.
			Console.WriteLine("display: " + shown.name + " " + (shown.GetComponent<SkeletonGraphic>() == null ? "" : shown.GetComponent<SkeletonGraphic>().AnimationState.CurrentAnimation));
			Console.WriteLine("content x: " + carousel.GetComponent<ScrollRect>().content.localPosition.x.ToString("0.##"));
			// RoleIndex's return value is unused. The printed role is read back from PlayerPrefs,
			// and GetInt gives 0 while no "role" key exists.
			carousel.RoleIndex();
			Console.WriteLine("role: " + PlayerPrefs.GetInt("role"));
		}
	}

	public static TextSpacing BuildSpacing(string text, float spacing, int fontSize, TextAnchor alignment)
	{
		Text label = new GameObject("label", typeof(RectTransform), typeof(Text)).GetComponent<Text>();
		label.text = text;
		label.fontSize = fontSize;
		label.alignment = alignment;
		TextSpacing effect = label.gameObject.AddComponent<TextSpacing>();
		effect.spacing = spacing;
		return effect;
	}

	// Rebuilds the Text's mesh as the engine does, a quad (six vertices) a character, line breaks
	// included, each glyph 0.6 of the font size wide, and runs the effect on it. Gives each glyph's
	// x before and after.
	public static List<float[]> Spread(TextSpacing effect)
	{
		Text label = effect.GetComponent<Text>();
		// With fontSize 20 the width is 12. "ab\nc" gives quads a 0..12, b 12..24, the line break
		// 24..36 (after which x returns to 0), and c 0..12.
		float width = label.fontSize * 0.6f, x = 0;
		var mesh = new List<UIVertex>();
		foreach (char c in label.text)
		{
			for (int v = 0; v < 6; v++)
				mesh.Add(new UIVertex { position = new Vector3(v >= 1 && v <= 3 ? x + width : x, 0, 0) });
			x = c == '\n' ? 0 : x + width;
		}
		var vh = new VertexHelper(mesh);
		effect.ModifyMesh(vh);
		var spread = new List<UIVertex>();
		vh.GetUIVertexStream(spread);
		var glyphs = new List<float[]>();
		// i walks the full text so it stays aligned with the six-vertex blocks, line-break quads
		// included. The after-value assumes GetUIVertexStream keeps the order and count that were
		// given.
		for (int i = 0; i < label.text.Length; i++)
			if (label.text[i] != '\n')
				glyphs.Add(new[] { mesh[i * 6].position.x, spread[i * 6].position.x });
		return glyphs;
	}

	static void Spacing(string[] args)
	{
		string text = args[0].Replace("\\n", "\n");
		// The alignment must be a TextAnchor name such as "MiddleCenter", matched
		// case-sensitively. Any other name throws ArgumentException.
		TextSpacing effect = BuildSpacing(text, float.Parse(args[1], CultureInfo.InvariantCulture), int.Parse(args[2]), (TextAnchor)Enum.Parse(typeof(TextAnchor), args[3]));
		// ModifyMesh is called either way; "disabled" only clears enabled.
		effect.enabled = !args.Contains("disabled");
		List<float[]> glyphs = Spread(effect);
		string chars = text.Replace("\n", "");
		for (int i = 0; i < glyphs.Count; i++)
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}  x {1:0.##} -> {2:0.##}  ({3:+0.##;-0.##;0})", chars[i], glyphs[i][0], glyphs[i][1], glyphs[i][1] - glyphs[i][0]));
	}

	static string Number(float f)
	{
		return f.ToString("0.##", CultureInfo.InvariantCulture);
	}

	// The record prefab, its four frames off to the right, instantiated as the game does.
	public static GameObject ShowRecord()
	{
		var prefab = new GameObject("record", typeof(RectTransform), typeof(UIAnim));
		for (int i = 0; i < 4; i++)
		{
			GameObject frame = Child(prefab, "frame" + i, typeof(RectTransform));
			// Frames 0 to 3 sit at local x 1000 and y 300, 100, -100, -300. Each one's children
			// are images (photo, badge), score and date in that order, which Record reads by
			// index.
			frame.transform.localPosition = new Vector3(1000, 300 - 200 * i, 0);
			GameObject images = Child(frame, "images", typeof(RectTransform));
			Child(images, "photo", typeof(RectTransform), typeof(Image));
			Child(images, "badge", typeof(RectTransform), typeof(Image));
			Child(frame, "score", typeof(RectTransform), typeof(Text));
			Child(frame, "date", typeof(RectTransform), typeof(Text));
		}
		return UnityEngine.Object.Instantiate(prefab, null);
	}

	static void Record(string[] args)
	{
		GameObject record = ShowRecord();
		Console.WriteLine(record.name + " appears");
		// 90 frames are 1.8 s. "Disappear" goes out before frame 21 is stepped, that is after 0.4
		// s, and a line prints every 5 frames.
		for (int frame = 1; frame <= 90; frame++)
		{
			if (frame == 21)
			{
				AppFacade.Instance.SendMessageCommand("Disappear");
				Console.WriteLine("Disappear sent");
			}
			PlayerLoop.Step(0.02f);
			// A destroyed Unity object tests false, so printing stops once the panel is gone. Each
			// frame prints its x, the photo's alpha and the score's alpha.
			if (frame % 5 == 0 && record)
				Console.WriteLine(Number(frame * 0.02f) + " s: " + string.Join("  ", Enumerable.Range(0, 4).Select(i => record.transform.GetChild(i)).Select(f =>
					"x " + Number(f.localPosition.x) + " a " + Number(f.GetChild(0).GetChild(0).GetComponent<Image>().color.a) + "/" + Number(f.GetChild(1).GetComponent<Text>().color.a))));
		}
		Console.WriteLine("panel gone: " + !record);
	}

	// A button on a panel with UIAnim, a cue text and a guide, joined as the panel does.
	public static GameObject BuildButtons()
	{
		var panel = new GameObject("panel", typeof(RectTransform), typeof(UIAnim));
		UIAnim anim = panel.GetComponent<UIAnim>();
		UIClickListener listener = Child(panel, "button", typeof(RectTransform), typeof(Button), typeof(UIClickListener)).GetComponent<UIClickListener>();
		GameObject cue = Child(panel, "cue", typeof(RectTransform), typeof(Text));
		GameObject guide = Child(panel, "guide", typeof(RectTransform));
		// These handlers are subscribed before the ones Buttons adds, so each event runs the
		// animation call first, then prints.
		listener.OnClickDown += go => anim.BtnClickDown(go);
		listener.OnClickUp += go => anim.BtnClickUpAndExit(go);
		listener.OnClickExit += go => anim.BtnClickUpAndExit(go);
		// Both click handlers act on the fixed cue and guide, not on the object passed in.
		listener.OnClick += go => anim.CueClickAnim(cue);
		listener.OnClick += go => anim.GuideClickAnim(guide);
		PlayerLoop.Step(0.02f);
		return panel;
	}

	static void Buttons(string[] args)
	{
		GameObject panel = BuildButtons();
		Transform button = panel.transform.Find("button"), guide = panel.transform.Find("guide");
		Text cue = panel.transform.Find("cue").GetComponent<Text>();
		UIClickListener listener = button.GetComponent<UIClickListener>();
		// Only the Button's enabled flag changes, and the listener below is still called directly.
		button.GetComponent<Button>().enabled = !args.Contains("disabled");
		listener.OnClickDown += go => Console.WriteLine("OnClickDown " + go.name);
		listener.OnClickUp += go => Console.WriteLine("OnClickUp " + go.name);
		listener.OnClickExit += go => Console.WriteLine("OnClickExit " + go.name);
		listener.OnClick += go => Console.WriteLine("OnClick " + go.name);
		var data = new PointerEventData();
		// A trailing "wait" is appended, and one PointerEventData is reused for every call. A name
		// other than down, up, exit or click dispatches nothing but still runs its frames.
		foreach (string e in args.Where(a => a != "disabled").Concat(new[] { "wait" }))
		{
			Console.WriteLine("> " + e);
			if (e == "down")
				listener.OnPointerDown(data);
			else if (e == "up")
				listener.OnPointerUp(data);
			else if (e == "exit")
				listener.OnPointerExit(data);
			else if (e == "click")
				listener.OnPointerClick(data);
			for (int frame = 1; frame <= (e == "wait" ? 100 : 15); frame++)
			{
				PlayerLoop.Step(0.02f);
				// After an event a line prints every 5 frames, at 0.1, 0.2 and 0.3 s. During the
				// 100-frame wait it prints only at frames 50 and 100, which are 1 s and 2 s.
				if (frame % 5 == 0 && (e != "wait" || frame % 50 == 0))
					Console.WriteLine(Number(frame * 0.02f) + " s: button " + Number(button.localScale.x) + ", cue alpha " + Number(cue.color.a) + " active " + cue.gameObject.activeSelf + ", guide " + Number(guide.localScale.x));
			}
		}
	}

	// Runs frames in real time until the check is decided, six seconds at most, and gives "update".
	public static int CheckForUpdate(string storeUrl, string appVersion)
	{
		Application.version = appVersion;
		var go = new GameObject("updateVersion");
		// Inactive while storeUrl is assigned, so the component's Awake runs at activation with
		// the URL already set.
		go.SetActive(false);
		UpdateVersion check = go.AddComponent<UpdateVersion>();
		check.storeUrl = storeUrl;
		go.SetActive(true);
		var thread = (Thread)typeof(UpdateVersion).GetField("athread", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(check);
		Stopwatch clock = Stopwatch.StartNew();
		float last = 0;
		for (bool decided = false; !decided && clock.Elapsed.TotalSeconds < 6; )
		{
			// decided is taken before the step, so after the thread ends one more frame still runs
			// before the loop exits.
			decided = !thread.IsAlive;
			Thread.Sleep(20);
			float now = (float)clock.Elapsed.TotalSeconds;
			// Each frame's delta is the measured time since the last step, about 20 ms plus the
			// loop's own time.
			PlayerLoop.Step(now - last);
			last = now;
		}
		UnityEngine.Object.DestroyImmediate(go);
		// GetInt gives 0 when "update" was never set.
		return PlayerPrefs.GetInt("update");
	}

	static void Update(string[] args)
	{
		Console.WriteLine("update: " + CheckForUpdate(args[0], args[1]));
	}
}
