// A stand-in for the Unity engine, not Unity: the frame loop, messages, coroutines, scenes, and the
// few driving calls the host needs (Boot, Frame, Wait, Tap, Hold, Key, Look), kept together here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>One thing the GUI drew this frame: kind, text or texture name, rectangle.</summary>
	public class Drawn
	{
		public string Kind, Text;
		public Rect Rect;
		public override string ToString() => Kind + " \"" + Text + "\" " + Rect;
	}

	public static class Engine
	{
		/// <summary>
		/// Every frame here advances time by exactly 1/30 s, while Unity's frame time follows the
		/// real clock. Fixed steps still use Unity's default 0.02 s, so a frame runs one or two of
		/// them; e.g. after frame 1 at 0.033 s one step is due, and after frame 2 at 0.067 s two
		/// more.
		/// </summary>
		public const float FrameLength = 1f / 30f;
		public static readonly List<Drawn> Shown = new List<Drawn>();
		public static readonly List<string> Log = new List<string>();
		public static bool Quitted;

		class Routine { public MonoBehaviour owner; public IEnumerator body; public double at; public int afterFrame; }
		class Timed { public Object target; public MonoBehaviour owner; public string method; public double at; }

		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Timed> timers = new List<Timed>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static bool loading, layoutPass, mouseDown, released, tapUsed;
		internal static float mouseX, mouseY;
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static double now;
		internal static int frame, level;
		static double fixedDue;
		static string pendingLevel;

		// ---- driving calls for the host and the tests ----
		public static void AddScene(string name, Action build) => scenes.Add((name, build));

		/// <summary>Starts afresh on a scene (a name or a build index), with PlayerPrefs read from their file.</summary>
		public static void Boot(string scene, string prefsPath = null)
		{
			objects.Clear(); routines.Clear(); timers.Clear(); Shown.Clear(); Log.Clear(); keysDown.Clear();
			Physics.Clear();
			now = 0; frame = 0; fixedDue = 0; Quitted = false; pendingLevel = null; mouseDown = released = false;
			AudioListener.volume = 1;
			Input.gyro.enabled = false;
			PlayerPrefs.Open(prefsPath ?? Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.txt");
			LoadNow(int.TryParse(scene, out int i) ? scenes[i].name : scene);
		}

		public static void Seed(int seed) => Random.rng = new System.Random(seed);
		public static void Wait(float seconds) { for (int n = Math.Max(1, (int)Math.Round(seconds / FrameLength)); n > 0 && !Quitted; n--) Frame(); }
		public static void Key(KeyCode key) { keysDown.Add(key); Frame(); }
		public static void Tap(float x, float y) => Hold(x, y, 0);
		public static void Hold(float x, float y, float seconds)
		{
			mouseX = x; mouseY = y; mouseDown = true;
			Frame();
			if (seconds > FrameLength) Wait(seconds - FrameLength);
			mouseDown = false; released = true; tapUsed = false;
			Frame();
			released = false;
			Frame();
		}
		/// <summary>Taps the centre of the first thing on the screen that shows this text or texture.</summary>
		public static bool Tap(string text)
		{
			var d = Shown.FirstOrDefault(s => s.Text == text && s.Kind.EndsWith("Button")) ?? Shown.FirstOrDefault(s => s.Text == text);
			if (d == null) return false;
			Tap(d.Rect.x + d.Rect.width / 2, d.Rect.y + d.Rect.height / 2);
			return true;
		}
		/// <summary>Turns the phone so that giro points the camera at this yaw and pitch (degrees).</summary>
		public static void Look(float yaw, float pitch)
		{
			Quaternion fix = Screen.orientation == ScreenOrientation.LandscapeRight ? Quaternion.Euler(0, 0, 90)
				: Screen.orientation == ScreenOrientation.Portrait ? Quaternion.identity
				: Screen.orientation == ScreenOrientation.PortraitUpsideDown ? Quaternion.Euler(0, 0, 180) : Quaternion.Euler(0, 0, -90);
			Quaternion c = Quaternion.Euler(pitch, yaw, 0) * Quaternion.Inverse(fix);
			Input.gyro.attitude = new Quaternion(c.x, c.y, -c.z, -c.w);
		}
		public static GameObject Prefab(GameObject g)
		{
			foreach (var t in Tree(g)) { t.isPrefab = true; objects.Remove(t); }
			return g;
		}

		public static void Frame()
		{
			frame++;
			now += FrameLength;
			foreach (var b in Behaviours(false))
				if (b.enabled && !b.started && b.awoken && Alive(b)) { b.started = true; Call(b, "Start"); }
			while (fixedDue + 0.02 <= now + 1e-6)
			{
				fixedDue += 0.02;
				Time.deltaTime = 0.02f;
				foreach (var b in Behaviours(true)) if (Alive(b)) Call(b, "FixedUpdate");
				Physics.Step(0.02f);
			}
			Time.deltaTime = FrameLength;
			foreach (var b in Behaviours(true)) if (Alive(b)) Call(b, "Update");
			foreach (var r in routines.ToList())
			{
				if (r.owner.Dead || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (frame > r.afterFrame && now >= r.at - 1e-6) Advance(r);
			}
			foreach (var t in timers.Where(t => now >= t.at - 1e-6).ToList())
			{
				timers.Remove(t);
				if (t.owner != null) { if (!t.owner.Dead) Call(t.owner, t.method); }
				else DestroyNow(t.target);
			}
			if (pendingLevel != null) { string l = pendingLevel; pendingLevel = null; LoadNow(l); }
			layoutPass = true;
			GUILayout.Reset();
			foreach (var b in Behaviours(true)) if (Alive(b)) Call(b, "OnGUI");
			layoutPass = false;
			Shown.Clear();
			GUI.skin = null;
			GUILayout.Reset();
			foreach (var b in Behaviours(true)) if (Alive(b)) Call(b, "OnGUI");
			keysDown.Clear();
			PlayerPrefs.Flush();
		}

		// ---- the engine's own work ----
		internal static void Register(GameObject g) => objects.Add(g);
		internal static IEnumerable<GameObject> Live() => objects.Where(g => !g.isPrefab && g.activeInHierarchy);
		internal static IEnumerable<GameObject> Tree(GameObject g) =>
			new[] { g }.Concat(g.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));
		static bool Alive(MonoBehaviour b) => !b.Dead && b.enabled && b.gameObject.activeInHierarchy;
		static List<MonoBehaviour> Behaviours(bool started) =>
			Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => !started || b.started).ToList();

		internal static void Awaken(GameObject g)
		{
			foreach (var o in Tree(g).Where(o => o.activeInHierarchy && !o.isPrefab).ToList())
				foreach (var b in o.components.OfType<MonoBehaviour>().ToList())
					if (!b.awoken && !b.Dead) { b.awoken = true; Call(b, "Awake"); }
		}

		static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var m)) return m;
			for (var t = type; t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			return methods[(type, name)] = m;
		}

		static bool Call(MonoBehaviour b, string name, object arg = null)
		{
			var m = Method(b.GetType(), name);
			if (m == null) return false;
			try
			{
				object result = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
				if (result is IEnumerator e) StartRoutine(b, e);
			}
			catch (TargetInvocationException x) { Debug.LogError(x.InnerException.GetType().Name + ": " + x.InnerException.Message + " in " + b.GetType().Name + "." + name); }
			return true;
		}

		internal static bool Send(GameObject g, string name, object value)
		{
			if (!g.activeInHierarchy) return true;
			bool any = false;
			foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
				if (!b.Dead) any |= Call(b, name, value);
			return any;
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			if (Advance(r)) routines.Add(r);
		}

		static bool Advance(Routine r)
		{
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception x) { Debug.LogError(x.GetType().Name + ": " + x.Message + " in a coroutine of " + r.owner.GetType().Name); more = false; }
			if (!more) { routines.Remove(r); return false; }
			r.afterFrame = frame;
			r.at = now + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
			return true;
		}

		internal static void Later(MonoBehaviour owner, string method, float t) => timers.Add(new Timed { owner = owner, method = method, at = now + t });
		internal static void ScheduleDestroy(Object obj, float t)
		{
			if ((object)obj != null) timers.Add(new Timed { target = obj, at = now + t });
		}

		static void DestroyNow(Object obj)
		{
			// Destroying a Transform does nothing here and logs nothing, whereas Unity refuses to
			// do it and logs an error.
			if (obj is GameObject g)
			{
				foreach (var o in Tree(g).ToList()) { o.destroyed = true; objects.Remove(o); }
				g.transform.parent?.children.Remove(g.transform);
			}
			else if (obj is Component c && !(c is Transform)) { c.destroyed = true; c.gameObject?.components.Remove(c); }
		}

		internal static void LoadLevel(string name) => pendingLevel = name;
		static void LoadNow(string name)
		{
			int index = scenes.FindIndex(s => s.name == name);
			if (index < 0) { Debug.LogError("Level '" + name + "' is not in the host's scenes"); return; }
			foreach (var g in objects) g.destroyed = true;
			objects.Clear(); routines.Clear(); timers.Clear(); Physics.Clear();
			level = index;
			loading = true;
			try { scenes[index].build(); } finally { loading = false; }
			foreach (var g in objects.Where(g => g.transform.parent == null).ToList()) Awaken(g);
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			var source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var copy = CopyTree(source, null, map);
			copy.name = source.name + "(Clone)";
			if (position.HasValue) { copy.transform.position = position.Value; copy.transform.rotation = rotation.Value; }
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
				CopyFields(pair.Key, pair.Value, map);
			if (copy.activeInHierarchy) Awaken(copy);
			return map[original];
		}

		static GameObject CopyTree(GameObject s, Transform parent, Dictionary<Object, Object> map)
		{
			var c = new GameObject(s.name) { tag = s.tag, active = s.active };
			map[s] = c; map[s.transform] = c.transform;
			c.transform.parent = parent;
			c.transform.localPosition = s.transform.localPosition;
			c.transform.localRotation = s.transform.localRotation;
			foreach (var k in s.components.Where(k => !(k is Transform) && !k.destroyed))
			{
				var n = (Component)Activator.CreateInstance(k.GetType(), true);
				n.go = c; c.components.Add(n); map[k] = n;
			}
			foreach (var child in s.transform.children) CopyTree(child.gameObject, c.transform, map);
			return c;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			// Of the game's own classes, only public fields are copied. A private field marked
			// SerializeField therefore starts at its default in the clone, though Unity's
			// Instantiate copies it. A public field marked NonSerialized is copied here, though
			// Unity skips it. Arrays, lists and other reference values except GUIStyle are shared
			// with the original here, whereas Unity copies serialized ones.
			for (var t = from.GetType(); t != typeof(Component); t = t.BaseType)
			{
				if (t == typeof(MonoBehaviour)) continue;
				bool engine = t.Assembly == typeof(Engine).Assembly;
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!engine && !f.IsPublic) continue;
					object v = f.GetValue(from);
					if (v is Object o && map.TryGetValue(o, out var m)) v = m;
					else if (v is GUIStyle s) v = s.Copy();
					f.SetValue(to, v);
				}
			}
		}
	}
}
