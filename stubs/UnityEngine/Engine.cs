// Stand-in for the Unity engine: the frame loop that the host drives, with messages found by name,
// Invoke and coroutines on scaled game time, and scene loading through the host's builder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// Set by the host: builds scene N and says what it is.
		public static Func<int, string> build = n => null;
		// Where the engine's reports go: scenes, sounds, exceptions.
		public static Action<string> Log = s => { };
		public static bool quit;
		public static int sceneCount = 1;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(MonoBehaviour target, string method, double due, long seq)> invokes = new List<(MonoBehaviour, string, double, long)>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static double gameTime;
		internal static int pendingLevel = -1;
		static readonly List<MonoBehaviour> toAwake = new List<MonoBehaviour>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly HashSet<Renderer> visible = new HashSet<Renderer>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		static bool building;
		static long seq;

		// A fresh engine: no objects, time at 0, scene 0 to load on the next frame.
		public static void Reset()
		{
			objects.Clear(); invokes.Clear(); coroutines.Clear(); toAwake.Clear(); toDestroy.Clear(); visible.Clear();
			Physics.Clear(); Input.Clear(); GUI.drawn.Clear(); GUI.click = null; GUI.color = Color.white;
			gameTime = 0; quit = false; Time.timeScale = 1; Application.loadedLevel = 0; pendingLevel = 0;
			Random.rng = new System.Random(1);
		}

		internal static IEnumerable<GameObject> Live() { return objects.Where(g => g.isActive && !g.destroyed); }

		static List<MonoBehaviour> Behaviours()
		{
			return Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		internal static void Added(MonoBehaviour m)
		{
			if (building) toAwake.Add(m);
			else Send(m, "Awake");
		}

		// Calls a message by name; an exception it throws is reported and the frame goes on.
		internal static void Send(Component c, string message, params object[] args)
		{
			if (!c || !c.gameObject.isActive) return;
			var key = (c.GetType(), message);
			if (!messages.TryGetValue(key, out MethodInfo m))
				messages[key] = m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
			Call(c, m, message, args);
		}

		static void Call(Component c, MethodInfo m, string name, object[] args)
		{
			if (m == null) return;
			try { m.Invoke(c, args); }
			catch (TargetInvocationException e)
			{
				Log("exception in " + c.GetType().Name + "." + name + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}

		internal static void SendAll(GameObject g, string message, params object[] args)
		{
			foreach (var c in g.components.ToList()) Send(c, message, args);
		}

		internal static void Schedule(MonoBehaviour m, string method, float seconds)
		{
			invokes.Add((m, method, gameTime + seconds, seq++));
		}

		internal static void Resume(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext()) { c.done = true; return; }
			}
			catch (Exception e) { Log("exception in coroutine: " + e.Message); c.done = true; return; }
			c.wakeAt = gameTime + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
		}

		internal static void ToDestroy(Object o) { toDestroy.Add(o); }

		internal static void DestroyNow(Object o)
		{
			// The scripts destroy only whole game objects.
			var g = o as GameObject;
			if (g == null || g.destroyed) return;
			foreach (Transform child in g.transform) DestroyNow(child.gameObject);
			g.destroyed = true;
			objects.Remove(g);
			g.transform.parent = null;
			invokes.RemoveAll(i => i.target.gameObject == g);
			coroutines.RemoveAll(r => r.owner.gameObject == g);
			var r = g.GetComponent<Renderer>();
			if (r != null && visible.Remove(r)) SendAll(g, "OnBecameInvisible");
		}

		// One frame of 0.02 s of game time, times Time.timeScale.
		public static void Step()
		{
			if (pendingLevel >= 0) LoadPending();
			foreach (var m in Behaviours().Where(m => !m.started))
			{
				m.started = true;
				Send(m, "Start");
			}
			// Each frame adds a fixed 0.02 s times Time.timeScale, unlike Unity, where deltaTime
			// follows the real time between frames.
			Time.deltaTime = 0.02f * Time.timeScale;
			if (Time.deltaTime > 0)
			{
				// FixedUpdate runs exactly once per frame while time moves, unlike Unity, which
				// runs it as many times as its fixed timestep fits, possibly none.
				foreach (var m in Behaviours()) Send(m, "FixedUpdate");
				Physics.Step(Time.deltaTime);
			}
			foreach (var m in Behaviours()) Send(m, "Update");
			gameTime += Time.deltaTime;
			RunTimers();
			foreach (var m in Behaviours()) Send(m, "LateUpdate");
			UpdateVisibility();
			GUI.drawn.Clear();
			foreach (var m in Behaviours()) Send(m, "OnGUI");
			if (GUI.click != null) Log("nothing to click: " + GUI.click);
			GUI.click = null;
			foreach (var o in toDestroy.ToList()) DestroyNow(o);
			toDestroy.Clear();
			Input.EndFrame();
		}

		static void LoadPending()
		{
			int level = pendingLevel;
			pendingLevel = -1;
			if (level < 0 || level >= sceneCount) { Log("scene " + level + " is not in the build"); return; }
			foreach (var g in objects.Where(g => !g.kept && g.transform.parent == null).ToList()) DestroyNow(g);
			Application.loadedLevel = level;
			building = true;
			string what = build(level);
			building = false;
			Log("scene " + level + ": " + what);
			var awake = toAwake.ToList();
			toAwake.Clear();
			foreach (var m in awake) Send(m, "Awake");
		}

		static void RunTimers()
		{
			while (true)
			{
				var due = invokes.Where(i => i.due <= gameTime + 1e-6).OrderBy(i => i.due).ThenBy(i => i.seq).ToList();
				if (due.Count == 0) break;
				var next = due[0];
				invokes.Remove(next);
				var m = next.target.GetType().GetMethod(next.method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				if (m == null) Log("exception: no method " + next.method + " on " + next.target.GetType().Name);
				Call(next.target, m, next.method, null);
			}
			foreach (var c in coroutines.Where(c => c.wakeAt <= gameTime + 1e-6).ToList())
			{
				Resume(c);
				if (c.done) coroutines.Remove(c);
			}
		}

		// A renderer counts as visible while its object is active.
		static void UpdateVisibility()
		{
			foreach (var g in objects.ToList())
			{
				var r = g.GetComponent<Renderer>();
				if (r == null) continue;
				if (g.isActive && visible.Add(r)) SendAll(g, "OnBecameVisible");
				else if (!g.isActive && visible.Remove(r)) { g.isActive = true; SendAll(g, "OnBecameInvisible"); g.isActive = false; }
			}
		}
	}

	public static class Time
	{
		public static float deltaTime = 0.02f;
		public static float timeScale = 1;
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static int loadedLevel;
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static void LoadLevel(int level) { Engine.pendingLevel = level; }
		public static void Quit() { Engine.quit = true; }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}
}
