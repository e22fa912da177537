// Stand-in for Unity's engine (UnityEngine), not Unity's code: a plain replacement so that the
// game's scripts build and run here. This file: the scene and its frame loop, time, input, the
// immediate-mode GUI, stored prefs and the application calls. Engine is the host's side.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float frameTime = 1 / 30f;
		public static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		public static List<string> drawn = new List<string>();
		public static bool quit;
		public static int level { get; private set; }
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Timed> invokes = new List<Timed>();
		static List<Timed> routines = new List<Timed>(), destroys = new List<Timed>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static double time;
		static int frame;
		static int? next;

		internal class Timed
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public Object target;
			public double at;
			public float repeat;
			public int frame;
		}

		public static void Load(int n)
		{
			next = null;
			level = n;
			objects.Clear();
			invokes.Clear();
			routines.Clear();
			destroys.Clear();
			drawn.Clear();
			scenes[n]();
		}

		internal static void LoadLevel(int n) => next = n;

		// Puts an object and its children into the scene: Awake for those that are active.
		public static void Add(GameObject root)
		{
			foreach (GameObject go in root.Hierarchy())
			{
				go.inScene = true;
				objects.Add(go);
			}
			Wake(root);
		}

		internal static void Wake(GameObject root)
		{
			foreach (GameObject go in root.Hierarchy())
				foreach (MonoBehaviour b in Scripts(go))
					if (!b.awoken)
					{
						b.awoken = true;
						Call(b, "Awake", null);
					}
		}

		static IEnumerable<MonoBehaviour> Scripts(GameObject go) => go.activeInHierarchy && go.inScene ? go.components.OfType<MonoBehaviour>().ToArray() : new MonoBehaviour[0];

		static bool Live(MonoBehaviour b) => next == null && !b.destroyed && b.gameObject.inScene && b.gameObject.activeInHierarchy;

		// Start goes once to each script that has not started; the other calls go to those that have.
		static void Each(string method)
		{
			bool start = method == "Start";
			foreach (MonoBehaviour b in objects.ToArray().SelectMany(Scripts))
				if (Live(b) && b.started != start)
				{
					b.started = true;
					GUI.matrix = Matrix4x4.identity;
					Call(b, method, null);
				}
		}

		// One frame: Start, the physics step, Update, Invoke and coroutines, LateUpdate, OnGUI, then
		// the objects due to be destroyed. A LoadLevel ends the frame and builds that scene.
		public static void Frame()
		{
			frame++;
			Time.deltaTime = frameTime * Time.timeScale;
			time += Time.deltaTime;
			Each("Start");
			Physics.Step();
			Each("Update");
			foreach (Timed i in invokes.ToArray())
				if (Live(i.owner) && time >= i.at)
				{
					if (i.repeat < 0)
						invokes.Remove(i);
					i.at += i.repeat;
					Call(i.owner, i.method, null);
				}
			foreach (Timed r in routines.ToArray())
				if (r.owner.destroyed)
					routines.Remove(r);
				else if (Live(r.owner) && r.frame < frame && time >= r.at)
					Step(r);
			Each("LateUpdate");
			drawn.Clear();
			Each("OnGUI");
			foreach (Timed d in destroys.ToArray())
				if (time >= d.at)
				{
					destroys.Remove(d);
					Remove(d.target);
				}
			if (next != null)
				Load(next.Value);
		}

		internal static void Destroy(Object obj, float t) => destroys.Add(new Timed { target = obj, at = time + t });

		static void Remove(Object obj)
		{
			var root = (GameObject)obj;
			root.transform.parentT?.children.Remove(root.transform);
			foreach (GameObject go in root.Hierarchy())
			{
				go.destroyed = true;
				go.components.ForEach(x => x.destroyed = true);
				objects.Remove(go);
			}
		}

		internal static void Invoke(MonoBehaviour owner, string method, float t, float repeat) =>
			invokes.Add(new Timed { owner = owner, method = method, at = time + t, repeat = repeat });

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine) =>
			Step(new Timed { owner = owner, routine = routine });

		static void Step(Timed r)
		{
			routines.Remove(r);
			if (!r.routine.MoveNext())
				return;
			r.frame = frame;
			r.at = time + (r.routine.Current is WaitForSeconds w ? w.seconds : 0);
			routines.Add(r);
		}

		// Calls the script's method of that name, of any access; a method that returns IEnumerator
		// starts as a coroutine. An error in a script is logged, as Unity does, and the frame goes on.
		internal static bool Call(MonoBehaviour b, string name, object value)
		{
			Type type = b.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo m))
				methods[(type, name)] = m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == name && x.DeclaringType != typeof(MonoBehaviour) && x.GetParameters().Length <= 1);
			if (m == null)
				return false;
			try
			{
				object result = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
				if (result is IEnumerator routine)
					StartCoroutine(b, routine);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(type.Name + "." + name + ": " + e.InnerException);
			}
			return true;
		}

		internal static bool Send(GameObject go, string name, object value)
		{
			bool found = false;
			foreach (MonoBehaviour b in Scripts(go))
				found |= Call(b, name, value);
			return found;
		}

		// Two objects touch: each side gets the message with the other side's Collider, or for
		// OnCollision… a Collision.
		public static void Contact(GameObject a, GameObject b, string message)
		{
			bool collision = message.StartsWith("OnCollision");
			Send(a, message, collision ? new Collision { gameObject = b } : b.GetComponent<Collider>());
			Send(b, message, collision ? new Collision { gameObject = a } : a.GetComponent<Collider>());
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
	}

	public static class Application
	{
		public static void LoadLevel(int index) => Engine.LoadLevel(index);
		public static void Quit() => Engine.quit = true;
		public static void OpenURL(string url) => Console.WriteLine("open URL: " + url);
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue) => prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue) => prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetFloat(string key, float value) => prefs[key] = value;
		public static void DeleteAll() => prefs.Clear();
	}

	public static class Screen
	{
		public static int width = 1280, height = 800;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	// The host fills these for a frame.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;
		public static KeyCode keyDown;
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && key == keyDown;
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum TouchPhase { Began, Stationary, Ended, Canceled }

	public enum KeyCode { None, Escape }

	public class GUIStyle
	{
		public string name = "";
	}

	// A finger's press is a GUI press: Button is true when the finger lifts inside the rect,
	// RepeatButton while it is held there. What each call draws is kept in Engine.drawn.
	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;

		static Rect Draw(string kind, Rect r, string text, string name)
		{
			Vector3 a = matrix.MultiplyPoint(new Vector3(r.x, r.y, 0)), b = matrix.MultiplyPoint(new Vector3(r.x + r.width, r.y + r.height, 0));
			var screen = new Rect(a.x, a.y, b.x - a.x, b.y - a.y);
			Engine.drawn.Add($"{kind} {name} ({screen.x:F0},{screen.y:F0} {screen.width:F0}x{screen.height:F0})" + (string.IsNullOrEmpty(text) ? "" : " \"" + text.Replace("\n", " / ") + "\""));
			return screen;
		}

		static bool Pressed(Rect screen, bool lifted) => Input.touches.Any(t => t.phase != TouchPhase.Canceled && (t.phase == TouchPhase.Ended) == lifted
			&& screen.Contains(new Vector2(t.position.x, Screen.height - t.position.y)));

		public static bool Button(Rect position, string text, GUIStyle style) => Pressed(Draw("button", position, text, style?.name), true);
		public static bool RepeatButton(Rect position, string text, GUIStyle style) => Pressed(Draw("button", position, text, style?.name), false);
		public static void Label(Rect position, string text, GUIStyle style) => Draw("label", position, text, style?.name);
		public static void DrawTexture(Rect position, Texture image) => Draw("texture", position, "", image?.name);
	}
}
