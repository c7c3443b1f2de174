// Stand-in for the Unity engine (UnityEngine, Unity 4 API): the frame loop, scenes, time, input,
// screen and saved settings. Not Unity's code; a plain stand-in written from what src/ calls.
// Engine is the side that Unity keeps to itself, for the host and the tests: it registers the
// scene builders, steps one frame, sets the input and resets the world.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public const float FrameTime = 1f / 60;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<KeyValuePair<Object, double>> destroyLater = new List<KeyValuePair<Object, double>>();
		internal static bool loading;
		internal static double time, realtime;
		internal static int frame, touchFrame = -2;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static string pendingLevel;

		/// <summary>
		/// Set by Application.Quit: the host ends.
		/// </summary>
		public static bool quit;

		/// <summary>
		/// Told the name of each scene as it loads.
		/// </summary>
		public static Action<string> sceneLoaded;

		/// <summary>
		/// Every live object, active or not, in the order of creation.
		/// </summary>
		public static IList<GameObject> Objects { get { return objects.AsReadOnly(); } }

		public static void AddScene (string name, Action build) { scenes[name] = build; }

		/// <summary>
		/// Empties the world: no objects, time 0, no input, no saved settings, Random seeded anew.
		/// </summary>
		public static void Reset (int seed) {
			foreach (GameObject go in objects) Kill(go);
			objects.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			destroyLater.Clear();
			time = realtime = 0;
			frame = 0;
			touchFrame = -2;
			Time.timeScale = 1;
			pendingLevel = null;
			Application.loadedLevelName = "";
			quit = false;
			PlayerPrefs.values.Clear();
			Random.generator = new System.Random(seed);
			Physics.touching.Clear();
			ClearInput();
			Input.mousePosition = Vector3.zero;
		}

		/// <summary>
		/// Destroys all but the objects kept over loads, builds the scene and wakes it: every Awake
		/// runs before any Start.
		/// </summary>
		public static void Load (string name) {
			foreach (GameObject go in objects.ToArray()) {
				if (go.transform.parent == null && !go.dontDestroy) Kill(go);
			}
			objects.RemoveAll(go => go.destroyed);
			EndCoroutines();
			Application.loadedLevelName = name;
			int first = objects.Count;
			loading = true;
			try {
				scenes[name]();
			} finally {
				loading = false;
			}
			foreach (GameObject go in objects.GetRange(first, objects.Count - first)) {
				if (go.transform.parent == null && go.activeInHierarchy) Wake(go);
			}
			if (sceneLoaded != null) sceneLoaded(name);
		}

		/// <summary>
		/// One frame of FrameTime seconds times Time.timeScale.
		/// </summary>
		public static void Step () {
			List<MonoBehaviour> waiting;
			while ((waiting = Behaviours(b => !b.started)).Count > 0) {
				foreach (MonoBehaviour b in waiting) {
					if (!Running(b) || b.started) continue;
					b.started = true;
					Call(b, "Start", null);
				}
			}
			Broadcast("FixedUpdate");
			Physics.Step(Time.deltaTime);
			Broadcast("Update");
			foreach (Coroutine c in coroutines.ToArray()) {
				if (c.done || c.frame == frame) continue;
				var child = c.waitFor as Coroutine;
				if (child != null ? child.done : !(c.waitFor is WaitForSeconds) || time >= c.until - 1e-9) Resume(c);
			}
			coroutines.RemoveAll(c => c.done);
			Broadcast("LateUpdate");
			GUI.drawn.Clear();
			Broadcast("OnGUI");
			foreach (var later in destroyLater.FindAll(l => time >= l.Value - 1e-9)) Object.Destroy(later.Key);
			destroyLater.RemoveAll(l => time >= l.Value - 1e-9);
			foreach (Object o in destroyQueue.ToArray()) {
				if (o is GameObject) Kill((GameObject)o);
				else if (o is Component) ((Component)o).destroyed = true;
			}
			destroyQueue.Clear();
			objects.RemoveAll(go => go.destroyed);
			EndCoroutines();
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
			time += Time.deltaTime;
			realtime += FrameTime;
			frame++;
			ClearInput();
		}

		/// <summary>
		/// Presses a key (as Input names it: "w", "escape") in the next frame.
		/// </summary>
		public static void Press (string key) { Input.keys.Add(key); }

		/// <summary>
		/// Moves the pointer to a screen point and presses the mouse button there in the next frame;
		/// a touch is also reported as one touch at that point, held on from the frame before if it
		/// was touched then.
		/// </summary>
		public static void Click (Vector3 screenPoint, bool touch) {
			Input.mousePosition = screenPoint;
			Input.mouseDown = true;
			if (touch) {
				Input.touches = new[] { new Touch { position = screenPoint, phase = frame == touchFrame + 1 ? TouchPhase.Stationary : TouchPhase.Began } };
				touchFrame = frame;
			}
		}

		static void ClearInput () {
			Input.keys.Clear();
			Input.mouseDown = false;
			Input.touches = new Touch[0];
		}

		internal static void RequestLoad (string name) { pendingLevel = name; }

		/// <summary>
		/// Runs Awake (once) and OnEnable on each script of an object that has become active, and of
		/// its active children.
		/// </summary>
		internal static void Wake (GameObject go) {
			if (loading) return;
			foreach (Component c in go.components.ToArray()) {
				if (c is MonoBehaviour && go.activeInHierarchy) WakeBehaviour((MonoBehaviour)c);
			}
			foreach (Transform child in go.transform.children.ToArray()) {
				if (child.gameObject.activeInHierarchy) Wake(child.gameObject);
			}
		}

		internal static void WakeBehaviour (MonoBehaviour b) {
			if (!b.awoken) {
				b.awoken = true;
				Call(b, "Awake", null);
			}
			if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnEnable", null);
		}

		static void Kill (GameObject go) {
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children) Kill(child.gameObject);
			if (go.transform.parent != null && !go.transform.parent.destroyed) go.transform.parent.children.Remove(go.transform);
		}

		/// <summary>
		/// Ends the coroutines of scripts that are destroyed or no longer active.
		/// </summary>
		internal static void EndCoroutines () {
			foreach (Coroutine c in coroutines) {
				if (!c.owner || !c.owner.gameObject.activeInHierarchy) c.done = true;
			}
		}

		static bool Running (MonoBehaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

		static List<MonoBehaviour> Behaviours (Predicate<MonoBehaviour> which) {
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray()) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components) {
					var b = c as MonoBehaviour;
					if (b != null && b.awoken && Running(b) && which(b)) list.Add(b);
				}
			}
			return list;
		}

		static void Broadcast (string message) {
			foreach (MonoBehaviour b in Behaviours(b => b.started)) {
				if (Running(b)) Call(b, message, null);
			}
		}

		/// <summary>
		/// Calls a message by name, whatever its modifiers; one that returns IEnumerator runs as a
		/// coroutine. An exception is written to stderr and the frame goes on. False when the script
		/// has no such method.
		/// </summary>
		internal static bool Call (MonoBehaviour b, string message, object argument) {
			Type type = b.GetType();
			string key = type.FullName + "." + message;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) {
				m = Array.Find(type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic),
					x => x.Name == message && x.GetParameters().Length == (argument == null ? 0 : 1));
				methods[key] = m;
			}
			if (m == null) return false;
			try {
				var routine = m.Invoke(b, argument == null ? null : new[] { argument }) as IEnumerator;
				if (routine != null) b.StartCoroutine(routine);
			} catch (TargetInvocationException e) {
				Report(type.Name + "." + message, e.InnerException);
			}
			return true;
		}

		static void Report (string where, Exception e) {
			Console.Error.WriteLine(where + ": " + e.GetType().Name + ": " + e.Message);
		}

		/// <summary>
		/// Runs a coroutine up to its next yield.
		/// </summary>
		internal static void Resume (Coroutine c) {
			try {
				if (!c.routine.MoveNext()) {
					c.done = true;
					return;
				}
			} catch (Exception e) {
				Report(c.owner.GetType().Name + " coroutine", e);
				c.done = true;
				return;
			}
			c.waitFor = c.routine.Current;
			c.frame = frame;
			var wait = c.waitFor as WaitForSeconds;
			if (wait != null) c.until = time + wait.seconds;
		}
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; } = "";
		public static int targetFrameRate;

		/// <summary>
		/// Loads the scene at the end of the frame.
		/// </summary>
		public static void LoadLevel (string name) { Engine.RequestLoad(name); }

		public static void Quit () { Engine.quit = true; }
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get { return Engine.FrameTime * timeScale; } }
		public static float time { get { return (float)Engine.time; } }
		public static float realtimeSinceStartup { get { return (float)Engine.realtime; } }
	}

	public enum KeyCode { W, Escape }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum TouchPhase { Began, Stationary }

	public static class Input {
		internal static readonly HashSet<string> keys = new HashSet<string>();
		internal static bool mouseDown;
		public static Vector3 mousePosition { get; internal set; }
		public static Touch[] touches { get; internal set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }

		public static bool GetKeyDown (string name) { return keys.Contains(name); }
		public static bool GetKeyDown (KeyCode key) { return keys.Contains(key.ToString().ToLowerInvariant()); }
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Screen {
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static bool showCursor = true;
		public static int sleepTimeout;
	}

	/// <summary>
	/// Saved settings, in memory; 0 when unset.
	/// </summary>
	public static class PlayerPrefs {
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt (string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static void SetInt (string key, int value) { values[key] = value; }
		public static float GetFloat (string key) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : 0; }
		public static void SetFloat (string key, float value) { values[key] = value; }
	}
}
