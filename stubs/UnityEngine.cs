// Stand-in for the Unity engine (UnityEngine): the objects, components, frame loop, maths and
// services that the game's scripts call, driven by a host program in place of the player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		int id;
		internal bool destroyed;

		public virtual string name { get; set; }

		public int GetInstanceID()
		{
			if (id == 0)
				id = ++lastId;
			return id;
		}

		// False once destroyed, as the engine's objects test.
		public static implicit operator bool(Object o)
		{
			return o != null && !o.destroyed;
		}

		internal Object Copy()
		{
			var o = (Object)MemberwiseClone();
			o.id = 0;
			return o;
		}

		/// <summary>
		/// Only a GameObject can be passed here, as the cast shows; Unity also destroys a single
		/// component this way.
		/// </summary>
		public static void DestroyImmediate(Object obj)
		{
			((GameObject)obj).Destroy();
		}

		/// <summary>
		/// Works only when original is a GameObject; Unity also takes a component, clones its whole
		/// object and returns the matching component of the copy.
		/// </summary>
		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			GameObject copy = ((GameObject)(Object)original).Clone(parent, "(Clone)");
			copy.Wake();
			return (T)(Object)copy;
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> componentList = new List<Component>();
		public string tag = "Untagged";
		bool active = true;

		// Passing typeof(RectTransform) makes a UI object.
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			Attach(Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform());
			all.Add(this);
			foreach (Type type in components)
				if (type != typeof(RectTransform))
					AddComponent(type);
		}

		public Transform transform { get { return (Transform)componentList[0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Only Awake runs on activation, and nothing runs on deactivation; Unity also calls
		/// OnEnable and OnDisable.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
			Wake();
		}

		// Runs Awake, once, on each behaviour of this active object and its active children.
		internal void Wake()
		{
			if (!activeInHierarchy)
				return;
			foreach (Component c in componentList.ToArray())
				if (c is MonoBehaviour)
					((MonoBehaviour)c).Awake();
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Wake();
		}

		void Attach(Component c)
		{
			c.gameObject = this;
			componentList.Add(c);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (activeInHierarchy && c is MonoBehaviour)
				((MonoBehaviour)c).Awake();
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in componentList)
				if (c is T)
					return (T)(object)c;
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			var found = new List<T>();
			foreach (Component c in componentList)
				if (c is T)
					found.Add((T)(object)c);
			return found.ToArray();
		}

		// Calls the named method, private ones too, on every behaviour that has it.
		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
				b.Call(methodName, value);
		}

		// A copy of this object, its components and its children; only the copy's root is renamed.
		internal GameObject Clone(Transform parent, string suffix)
		{
			var copy = new GameObject(name + suffix);
			copy.tag = tag;
			copy.active = active;
			copy.componentList.Clear();
			// Components are copied field by field, so a field that points at another object in
			// the copied tree still points at the original; Unity redirects such references to the
			// copies.
			foreach (Component c in componentList)
				copy.Attach(c.Clone());
			copy.transform.SetParent(parent);
			foreach (Transform child in transform.children)
				child.gameObject.Clone(copy.transform, "");
			return copy;
		}

		internal void Destroy()
		{
			if (destroyed)
				return;
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Destroy();
			foreach (Component c in componentList)
			{
				if (c is MonoBehaviour && ((MonoBehaviour)c).awoken)
					((MonoBehaviour)c).Call("OnDestroy");
				c.destroyed = true;
			}
			destroyed = true;
			all.Remove(this);
			transform.SetParent(null);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }

		internal virtual Component Clone() { return (Component)Copy(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal void Awake()
		{
			if (awoken)
				return;
			awoken = true;
			Call("Awake");
		}

		// Calls a script callback by name; an exception in it is logged and the frame goes on.
		internal void Call(string method, params object[] args)
		{
			for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
				foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == method && m.GetParameters().Length == args.Length)
					{
						try
						{
							m.Invoke(this, args);
						}
						catch (TargetInvocationException e)
						{
							Debug.LogException(e.InnerException);
						}
						return;
					}
		}

		internal override Component Clone()
		{
			var copy = (MonoBehaviour)base.Clone();
			copy.awoken = copy.started = false;
			return copy;
		}

		// Runs to the first yield at once; the rest runs in later frames.
		public void StartCoroutine(IEnumerator routine)
		{
			var r = new PlayerLoop.Routine { owner = this, routine = routine };
			if (r.Next())
				PlayerLoop.routines.Add(r);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static int frameCount;
	}

	// The frame step that the host calls in place of the player's loop.
	public static class PlayerLoop
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public float wait;
			public int frame;

			public bool Next()
			{
				frame = Time.frameCount;
				try
				{
					if (!routine.MoveNext())
						return false;
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					return false;
				}
				wait = routine.Current is WaitForSeconds ? ((WaitForSeconds)routine.Current).seconds : 0;
				return true;
			}
		}

		internal static readonly List<Routine> routines = new List<Routine>();

		public static void Step(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.frameCount++;
			var live = new List<MonoBehaviour>();
			foreach (GameObject go in GameObject.all.ToArray())
				if (go.activeInHierarchy)
					foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
						if (b.enabled && b.awoken)
							live.Add(b);
			foreach (MonoBehaviour b in live)
				if (b && !b.started)
				{
					b.started = true;
					b.Call("Start");
				}
			// FixedUpdate runs exactly once a frame here, just before Update and with the frame's
			// delta time; Unity runs it at its fixed timestep, zero or several times a frame.
			foreach (string method in new[] { "FixedUpdate", "Update" })
				foreach (MonoBehaviour b in live)
					if (b)
						b.Call(method);
			foreach (Routine r in routines.ToArray())
			{
				// A routine is dropped only when its owner is destroyed; Unity also stops
				// coroutines when the owner's object is deactivated.
				if (!r.owner)
					routines.Remove(r);
				else if (r.frame != Time.frameCount && (r.wait -= deltaTime) <= 0 && !r.Next())
					routines.Remove(r);
			}
			foreach (MonoBehaviour b in live)
				if (b)
					b.Call("LateUpdate");
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return parentTransform; } }
		public int childCount { get { return children.Count; } }

		/// <summary>
		/// Only parent positions are added; Unity also applies each parent's rotation and scale.
		/// </summary>
		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		/// <summary>
		/// The local position is kept, so the world position shifts with the new parent; Unity's
		/// one-argument SetParent keeps the world position instead.
		/// </summary>
		public void SetParent(Transform value)
		{
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null)
				value.children.Add(this);
		}

		internal override Component Clone()
		{
			var copy = (Transform)base.Clone();
			copy.parentTransform = null;
			copy.children = new List<Transform>();
			return copy;
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
				if ((t = t.children.Find(c => c.name == part)) == null)
					return null;
			return t;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##})", x, y);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

		/// <summary>
		/// Prints up to two decimals with trailing zeros dropped, so (0, 3, 0); Unity prints a
		/// fixed count of decimals.
		/// </summary>
		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}

		public Vector3 GetPoint(float distance)
		{
			return origin + direction * distance;
		}
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;

		public static float Abs(float f) { return Math.Abs(f); }
		public static float Round(float f) { return (float)Math.Round(f); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Max(0, Math.Min(1, t)); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogException(Exception exception) { Console.WriteLine("Exception: " + exception); }
	}

	// Kept in memory for the program's run.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public static class Application
	{
		public static string version = "1.0";
		public static bool isQuitting { get; private set; }
		public static string dataPath { get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'); } }

		public static void Quit() { isQuitting = true; }
	}

	public static class Resources
	{
		// Resources/<path>.wav beside the program gives a clip named by its path.
		public static Object Load(string path)
		{
			return File.Exists(Path.Combine(Application.dataPath, "Resources", path + ".wav")) ? new AudioClip { name = path } : null;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
		public AudioClip clip;
		public readonly List<AudioClip> played = new List<AudioClip>();

		public void Play() { played.Add(clip); }
	}

	// An orthographic camera; the object tagged "MainCamera" holds the main one.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public int pixelWidth = 720, pixelHeight = 1280;

		public static Camera main
		{
			get
			{
				GameObject go = GameObject.all.Find(g => g.tag == "MainCamera" && g.activeInHierarchy);
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		public Vector3 ScreenToViewportPoint(Vector3 p)
		{
			return new Vector3(p.x / pixelWidth, p.y / pixelHeight, p.z);
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 c = transform.position;
			float halfWidth = orthographicSize * pixelWidth / pixelHeight;
			var origin = new Vector3(c.x + (p.x * 2 / pixelWidth - 1) * halfWidth, c.y + (p.y * 2 / pixelHeight - 1) * orthographicSize, c.z);
			return new Ray(origin, new Vector3(0, 0, 1));
		}
	}

	public class SerializeField : Attribute
	{
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName, int order) { }
	}

	public enum TextAnchor
	{
		UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight
	}

	public struct UIVertex
	{
		public Vector3 position;
	}
}
