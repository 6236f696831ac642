// Stand-in of the Unity engine (the player loop, scenes, Time, Application, SceneManager), for running the scripts without Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// The host's part, in the stand-in only: scene layouts, frames, reset for tests.
	public static class Engine
	{
		internal sealed class Timer { public MonoBehaviour owner; public string method; public double due; public float rate; }

		static readonly List<GameObject> all = new List<GameObject>();
		static readonly List<MonoBehaviour> pending = new List<MonoBehaviour>();
		static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<Timer> timers = new List<Timer>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static int deferDepth, frame;
		internal static double now;
		static bool busy;
		static string sceneToLoad;

		public static string ActiveScene { get; private set; }
		public static bool QuitRequested { get; internal set; }
		/// Exceptions thrown by scripts (logged and kept going, as Unity does).
		public static readonly List<Exception> Exceptions = new List<Exception>();
		/// Every live GameObject, in creation order.
		public static GameObject[] Objects { get { return all.ToArray(); } }

		public static void AddScene(string name, Action layout)
		{
			scenes[name] = layout;
		}

		/// The host's load: at once (at the frame's end if asked for during a frame).
		public static void LoadScene(string name)
		{
			sceneToLoad = name;
			if (!busy) FlushLoads();
		}

		/// The game's load (SceneManager): at the end of the current or next frame, as in Unity.
		internal static void RequestLoad(string name) { sceneToLoad = name; }

		static void FlushLoads()
		{
			busy = true;
			try
			{
				while (sceneToLoad != null)
				{
					string name = sceneToLoad;
					sceneToLoad = null;
					Action layout;
					// An unknown scene name is printed to standard output and skipped, without
					// Debug.LogError or an entry in Exceptions. The current objects stay, much as
					// Unity keeps the current scene and logs an error.
					if (!scenes.TryGetValue(name, out layout)) { Console.WriteLine("Scene '" + name + "' is missing"); continue; }
					foreach (GameObject g in all.ToArray())
						if (g.transform._parent == null && !g.keep) DestroyNow(g);
					ActiveScene = name;
					deferDepth++;
					try { layout(); }
					finally { deferDepth--; }
					FlushDeferred();
				}
			}
			finally { busy = false; }
		}

		public static void Run(float seconds)
		{
			int n = (int)Math.Ceiling(seconds * 30 - 1e-3);
			for (int i = 0; i < n && !QuitRequested; i++) Step(1f / 30f);
		}

		/// One frame: Start, FixedUpdate and physics, Update, Invoke timers, coroutines,
		/// LateUpdate, due Destroy calls, then a scene load asked for during the frame.
		public static void Step(float dt)
		{
			busy = true;
			try
			{
				frame++;
				Time.deltaTime = dt;
				// Setting fixedDeltaTime to the frame's step makes FixedUpdate and
				// Physics.Simulate run exactly once per Step, with that step. Unity instead runs
				// FixedUpdate zero or more times per frame at a fixed interval. Any value a script
				// sets here is overwritten every frame.
				Time.fixedDeltaTime = Time.deltaTime;
				now += Time.deltaTime;
				foreach (MonoBehaviour m in Live(false))
					if (m.onEnabled && !m.started)
					{
						m.started = true;
						if (Call(m, "Start", null) is System.Collections.IEnumerator r) m.StartCoroutine(r);
					}
				Broadcast("FixedUpdate");
				if (Time.deltaTime > 0) Physics.Simulate(Time.deltaTime);
				Broadcast("Update");
				foreach (Timer t in timers.OrderBy(x => x.due).ToArray())
				{
					if (!t.owner || !timers.Contains(t) || t.due > now + 1e-4) continue;
					if (t.rate > 0) t.due += t.rate; else timers.Remove(t);
					if (Method(t.owner.GetType(), t.method) == null)
						Debug.LogError("Trying to Invoke method: " + t.owner.GetType().Name + "." + t.method + " couldn't be called.");
					else Call(t.owner, t.method, null);
				}
				timers.RemoveAll(t => !t.owner);
				foreach (Coroutine c in routines.ToArray())
				{
					if (!c.owner || !c.owner.gameObject.activeInHierarchy) c.done = true;
					else if (c.Ready) c.Advance();
				}
				routines.RemoveAll(c => c.done);
				Broadcast("LateUpdate");
				foreach (var d in doomed.ToArray())
					if (d.Value <= now + 1e-4) { doomed.Remove(d); if (d.Key) DestroyNow(d.Key); }
				Input.EndFrame();
			}
			finally { busy = false; }
			FlushLoads();
		}

		static List<MonoBehaviour> Live(bool startedOnly)
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject g in all.ToArray())
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is MonoBehaviour m && m.onEnabled && (m.started || !startedOnly)) list.Add(m);
			return list;
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour m in Live(true))
				if (m.onEnabled && !m.destroyed && Method(m.GetType(), message) != null) Call(m, message, null);
		}

		/// Clears objects, scenes, timers, time, PlayerPrefs, input and the quit flag.
		public static void Reset()
		{
			foreach (GameObject g in all)
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
			all.Clear(); pending.Clear(); doomed.Clear(); scenes.Clear();
			timers.Clear(); routines.Clear(); Exceptions.Clear();
			deferDepth = 0; frame = 0; now = 0; busy = false; sceneToLoad = null;
			ActiveScene = null; QuitRequested = false;
			Time.deltaTime = 0;
			PlayerPrefs.DeleteAll();
			Input.Reset();
			Physics.Reset();
			Random.Reset();
		}

		// ---- life cycle ----
		internal static void Register(GameObject g) { all.Add(g); }

		internal static void Added(MonoBehaviour m)
		{
			if (deferDepth > 0) { m.deferred = true; pending.Add(m); }
		}

		internal static void FlushDeferred()
		{
			if (deferDepth > 0) return;
			MonoBehaviour[] list = pending.ToArray();
			pending.Clear();
			foreach (MonoBehaviour m in list) m.deferred = false;
			foreach (MonoBehaviour m in list) Refresh(m);
		}

		/// Awake when first active; OnEnable/OnDisable when active-and-enabled changes.
		internal static void Refresh(MonoBehaviour m)
		{
			if (m.deferred || m.destroyed) return;
			bool active = m.gameObject.activeInHierarchy;
			if (active && !m.awoken)
			{
				m.awoken = true;
				Call(m, "Awake", null);
				if (m.destroyed) return;
				active = m.gameObject.activeInHierarchy;
			}
			bool want = active && m.awoken && m._enabled;
			if (want != m.onEnabled)
			{
				m.onEnabled = want;
				Call(m, want ? "OnEnable" : "OnDisable", null);
			}
			if (!m.gameObject.activeInHierarchy) m.StopAllCoroutines();
		}

		internal static void RefreshTree(GameObject g)
		{
			foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour m) Refresh(m);
			foreach (Transform ch in g.transform.children.ToArray()) RefreshTree(ch.gameObject);
		}

		internal static void DestroyLater(Object o, float t) { doomed.Add(new KeyValuePair<Object, double>(o, now + t)); }

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject g)
			{
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour m && m.onEnabled) { m.onEnabled = false; Call(m, "OnDisable", null); }
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour m && m.awoken) Call(m, "OnDestroy", null);
				foreach (Transform ch in g.transform.children.ToArray()) DestroyNow(ch.gameObject);
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
				if (g.transform._parent != null) g.transform._parent.children.Remove(g.transform);
				all.Remove(g);
			}
			else if (o is Transform) Debug.LogError("Destroying the transform component is not permitted.");
			else if (o is Component c)
			{
				if (c is MonoBehaviour m)
				{
					if (m.onEnabled) { m.onEnabled = false; Call(m, "OnDisable", null); }
					if (m.awoken) Call(m, "OnDestroy", null);
				}
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else o.destroyed = true;
		}

		internal static void AddTimer(MonoBehaviour owner, string method, float time, float rate)
		{
			timers.Add(new Timer { owner = owner, method = method, due = now + time, rate = rate });
		}

		// ---- calling script methods by name ----
		internal static MethodInfo Method(Type type, string name)
		{
			MethodInfo mi;
			if (methods.TryGetValue((type, name), out mi)) return mi;
			for (Type t = type; mi == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo c in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (c.Name == name && c.GetParameters().Length <= 1 && !c.IsGenericMethodDefinition) { mi = c; break; }
			return methods[(type, name)] = mi;
		}

		/// Calls the method of that name (private too), with the argument if it takes one.
		internal static object Call(MonoBehaviour m, string name, object arg)
		{
			MethodInfo mi = Method(m.GetType(), name);
			if (mi == null) return null;
			try { return mi.Invoke(m, mi.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
			catch (ArgumentException e) { Report(e); }
			return null;
		}

		/// Physics messages: every script on the object that has the method.
		internal static void Send(GameObject g, string name, object arg)
		{
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour m && !m.destroyed && Method(m.GetType(), name) != null) Call(m, name, arg);
		}

		internal static void Report(Exception e)
		{
			Exceptions.Add(e);
			Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float time { get { return (float)Engine.now; } }
	}

	public static class Application
	{
		/// <summary>
		/// Quit only sets the flag that Run checks before each step, and nothing shuts down,
		/// whereas a Unity player closes.
		/// </summary>
		public static void Quit() { Engine.QuitRequested = true; }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Engine.RequestLoad(sceneName); }
		/// <summary>
		/// The returned Scene carries only the name, which is null before any load here. Unity's
		/// Scene also has a build index, a path and a validity check.
		/// </summary>
		public static Scene GetActiveScene() { return new Scene { name = Engine.ActiveScene }; }
	}
}
