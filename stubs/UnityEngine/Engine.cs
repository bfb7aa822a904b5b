// Stand-in for the Unity engine: the frame loop, levels, time, screen, input, GUI and console.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>The host's side of the stand-in: it loads levels through the host's builders and runs
	/// frames: Start, triggers, Update, coroutines, root motion, LateUpdate, OnGUI, then destruction
	/// and loading.</summary>
	public static class Engine
	{
		public static TextWriter output = Console.Out;
		/// <summary>The host's builder for each level.</summary>
		public static Dictionary<int, Action> levels = new Dictionary<int, Action>();
		public static bool quit;
		/// <summary>The lines the last frame's OnGUI drew.</summary>
		public static List<string> screen = new List<string>();

		internal static List<GameObject> scene = new List<GameObject>();
		internal static Dictionary<GameObject, float> doomed = new Dictionary<GameObject, float>();
		internal static bool making_assets;
		internal static int level_to_load = -1;
		/// <summary>Coroutines resume once a frame after Update; whatever they wait on (a WWW makes no
		/// request) is done by then.</summary>
		internal static List<(MonoBehaviour behaviour, System.Collections.IEnumerator routine)> routines = new List<(MonoBehaviour, System.Collections.IEnumerator)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		/// <summary>Live scene objects.</summary>
		public static IEnumerable<GameObject> objects { get { return scene; } }

		/// <summary>What make creates is an asset (a prefab): not in the scene, never updated.</summary>
		public static T Asset<T>(Func<T> make)
		{
			making_assets = true;
			try { return make(); } finally { making_assets = false; }
		}

		public static void Reset()
		{
			Load(-1);
			levels.Clear();
			quit = false;
			screen.Clear();
			Screen.width = 1024;
			Time.frameCount = 0;
			Input.Clear();
		}

		/// <summary>Every scene object goes, then the builder for that level makes the next scene.</summary>
		public static void Load(int level)
		{
			foreach (GameObject go in scene.ToList())
				Remove(go);
			doomed.Clear();
			touching.Clear();
			level_to_load = -1;
			if (level < 0) return;
			Application.loadedLevel = level;
			output.WriteLine("level " + level);
			levels[level]();
		}

		static List<MonoBehaviour> Behaviours(bool started)
		{
			return scene.SelectMany(go => go.components).OfType<MonoBehaviour>().Where(b => b.started == started).ToList();
		}

		static void Send(string message, List<MonoBehaviour> behaviours)
		{
			foreach (MonoBehaviour b in behaviours)
				if (!b.gameObject.destroyed)
					b.Call(message);
		}

		public static void Frame()
		{
			Time.frameCount++;
			var waiting = routines.ToList();
			Input.NextFrame();
			foreach (MonoBehaviour b in Behaviours(false)) {
				b.started = true;
				b.Call("Start");
			}
			Triggers();
			List<MonoBehaviour> running = Behaviours(true);
			Send("Update", running);
			foreach (var routine in waiting)
				if (routine.behaviour.gameObject.destroyed || !routine.routine.MoveNext())
					routines.Remove(routine);
			foreach (Animator animator in scene.SelectMany(go => go.components).OfType<Animator>().Where(a => a.applyRootMotion).ToList()) {
				Transform t = animator.transform;
				t.rotation = Quaternion.AngleAxis(animator.GetFloat("Direction") * 0.1f, Vector3.up) * t.rotation;
				t.position = t.position + t.forward * animator.GetFloat("Speed") * Time.deltaTime;
			}
			Send("LateUpdate", running);
			GUI.lines = new List<string>();
			Send("OnGUI", running);
			screen = GUI.lines;
			GUI.click = null;
			foreach (var pair in doomed.Where(p => p.Value <= Time.time + 0.0001f).ToList()) {
				doomed.Remove(pair.Key);
				Remove(pair.Key);
			}
			if (level_to_load >= 0)
				Load(level_to_load);
		}

		/// <summary>When two colliders start to overlap and one is a trigger, OnTriggerEnter runs on
		/// the scripts of both. A collider of no size touches nothing.</summary>
		static void Triggers()
		{
			List<Collider> colliders = scene.SelectMany(go => go.components).OfType<Collider>().ToList();
			var now = new HashSet<(Collider, Collider)>();
			var entered = new List<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || (!a.isTrigger && !b.isTrigger)) continue;
					float ra = a.worldRadius, rb = b.worldRadius;
					if (ra <= 0 || rb <= 0 || Vector3.Distance(a.transform.position, b.transform.position) >= ra + rb) continue;
					now.Add((a, b));
					if (!touching.Contains((a, b))) entered.Add((a, b));
				}
			touching = now;
			foreach (var (a, b) in entered) {
				foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>().Where(m => m.started).ToList()) m.Call("OnTriggerEnter", b);
				foreach (MonoBehaviour m in b.gameObject.components.OfType<MonoBehaviour>().Where(m => m.started).ToList()) m.Call("OnTriggerEnter", a);
			}
		}

		static void Remove(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToList())
				Remove(child.gameObject);
			go.destroyed = true;
			go.transform.SetParent(null);
			scene.Remove(go);
		}
	}

	public static class Time
	{
		public static float deltaTime { get { return 0.02f; } }
		public static int frameCount { get; internal set; }
		public static float time { get { return frameCount * deltaTime; } }
	}

	public static class Screen
	{
		public static int width { get; set; } = 1024;
		public static int height { get { return 768; } }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		/// <summary>Loads at the end of the frame.</summary>
		public static void LoadLevel(int level) { Engine.level_to_load = level; }
		public static void Quit() { Engine.quit = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.output.WriteLine("log " + message); }
	}

	public enum KeyCode { Escape }

	/// <summary>Keys by name (a..z, escape, up, down, left, right, mouse0); the host presses and
	/// releases them, and the change shows in the next frame.</summary>
	public static class Input
	{
		static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
		static HashSet<string> pressing = new HashSet<string>(), releasing = new HashSet<string>();

		public static void Press(string key) { held.Add(key); pressing.Add(key); }
		public static void Release(string key) { held.Remove(key); releasing.Add(key); }

		internal static void NextFrame()
		{
			down = pressing; up = releasing;
			pressing = new HashSet<string>(); releasing = new HashSet<string>();
		}

		internal static void Clear()
		{
			held.Clear(); down.Clear(); up.Clear(); pressing.Clear(); releasing.Clear();
		}

		public static bool GetKey(string key) { return held.Contains(key); }
		public static bool GetKey(KeyCode key) { return GetKey(key.ToString().ToLowerInvariant()); }
		public static bool GetKeyDown(string key) { return down.Contains(key); }
		public static bool GetKeyUp(string key) { return up.Contains(key); }
		public static bool GetMouseButton(int button) { return GetKey("mouse" + button); }

		/// <summary>Horizontal from a/d and the left/right arrows, Vertical from s/w and down/up.</summary>
		public static float GetAxis(string axis)
		{
			bool horizontal = axis == "Horizontal";
			float plus = GetKey(horizontal ? "d" : "w") || GetKey(horizontal ? "right" : "up") ? 1 : 0;
			float minus = GetKey(horizontal ? "a" : "s") || GetKey(horizontal ? "left" : "down") ? 1 : 0;
			return plus - minus;
		}
	}

	/// <summary>GUI as a text screen: each call adds a line to the frame's screen; a Button returns
	/// true, and a Toggle flips, when this frame's click falls inside its rect.</summary>
	public static class GUI
	{
		public static GUISkin skin;
		internal static List<string> lines = new List<string>();
		internal static Vector2? click;

		/// <summary>A click at a GUI point, from the top left, for the next frame.</summary>
		public static void Click(float x, float y) { click = new Vector2(x, y); }

		static bool Add(string what, Rect rect, string text, string style)
		{
			lines.Add(what + " " + rect + " \"" + text + "\"" + (style == null ? "" : " " + style));
			return click.HasValue && rect.Contains(click.Value);
		}

		public static bool Button(Rect rect, string text) { return Add("Button", rect, text, null); }
		public static bool Button(Rect rect, string text, string style) { return Add("Button", rect, text, style); }
		public static bool Toggle(Rect rect, bool value, string text) { return Add("Toggle", rect, text, value ? "on" : "off") ? !value : value; }
		public static void Label(Rect rect, string text) { Add("Label", rect, text, null); }
		public static void Label(Rect rect, string text, string style) { Add("Label", rect, text, style); }
		public static void Box(Rect rect, string text) { Add("Box", rect, text, null); }
		public static void Box(Rect rect, string text, string style) { Add("Box", rect, text, style); }
		public static void Box(Rect rect, Texture image) { Add("Box", rect, image.name, null); }
		public static void DrawTexture(Rect rect, Texture image) { Add("DrawTexture", rect, image.name, null); }
	}
}
