// Stand-in for the Unity engine's player loop and its static services (Time, Application,
// Input, Debug, PlayerPrefs, Screen, Resources). Engine runs frames of a fixed step the way Unity
// does as far as the scripts rely on it: Awake and OnEnable when an object is first active, Start
// before the first Update, FixedUpdate and physics while time runs, Update, coroutines, the end of
// frame (scene loads, then Destroy). The example and the tests drive it; the scripts never call it.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float step = 0.02f;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
		internal static bool loading;
		internal static double time;
		// Waits end within this much of their time, as float seconds never sum exactly to a frame.
		const double due = 1e-4;
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();
		internal static int sceneIndex = -1, pendingScene = -1;

		/// <summary>How many scenes have been loaded, a reload of the same one included.</summary>
		public static int scenesLoaded { get; private set; }
		/// <summary>Set once Application.Quit is called.</summary>
		public static bool quit;
		/// <summary>Every exception a script threw, as Unity logs and survives them.</summary>
		public static readonly List<string> errors = new List<string>();

		/// <summary>Registers a scene builder; the order of registration is the build order.</summary>
		public static void AddScene(string name, Action build)
		{
			scenes.RemoveAll(s => s.Key == name);
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }
		internal static string SceneName(int index) { return index >= 0 && index < scenes.Count ? scenes[index].Key : ""; }
		internal static int SceneCount { get { return scenes.Count; } }

		/// <summary>Keeps a built object out of the scene, as a prefab asset that Instantiate copies.</summary>
		public static GameObject Prefab(GameObject go)
		{
			go.prefab = true;
			return go;
		}

		/// <summary>Removes every object and all running state, PlayerPrefs aside.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) Remove(go);
			objects.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			errors.Clear();
			time = 0;
			Time.timeScale = 1f;
			Time.frameCount = 0;
			sceneIndex = pendingScene = -1;
			quit = false;
			Input.Reset();
		}

		/// <summary>Runs frames for this many seconds of frame time (at timeScale 1, of game time).</summary>
		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / step); i > 0 && !quit; i--) Frame();
		}

		public static void Frame()
		{
			Time.frameCount++;
			Input.NextFrame();
			Time.deltaTime = step * Time.timeScale;
			time += Time.deltaTime;
			RunStarts();
			if (Time.timeScale > 0)
			{
				Broadcast("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
			}
			Broadcast("Update");
			foreach (GameObject go in objects.ToArray())
			{
				var agent = go.GetComponent<NavMeshAgent>();
				if (agent != null && agent.enabled && go.activeInHierarchy) agent.Move(Time.deltaTime);
			}
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) c.done = true;
				else if (Time.frameCount >= c.waitFrame && time >= c.waitTime - due && (c.waitFor == null || c.waitFor.done)) Advance(c);
			}
			coroutines.RemoveAll(c => c.done);
			Broadcast("OnGUI");
			EndOfFrame();
		}

		/// <summary>The scripts on active objects, each checked as it comes, since a message to one may
		/// deactivate or destroy the next.</summary>
		static IEnumerable<MonoBehaviour> Scripts()
		{
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour && !c.destroyed && go.activeInHierarchy) yield return (MonoBehaviour)c;
		}

		static void RunStarts()
		{
			for (bool more = true; more;)
			{
				more = false;
				foreach (MonoBehaviour b in Scripts())
				{
					if (!b.awoken || b.started || !b.enabled) continue;
					b.started = more = true;
					Invoke(b, "Start", new object[0]);
				}
			}
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour b in Scripts())
				if (b.enabled && b.awoken && b.started) Invoke(b, message, new object[0]);
		}

		static void EndOfFrame()
		{
			if (pendingScene >= 0)
			{
				int index = pendingScene;
				pendingScene = -1;
				Load(index);
			}
			foreach (var d in destroyQueue.ToArray())
			{
				if (d.Value > time + due) continue;
				destroyQueue.Remove(d);
				var go = d.Key as GameObject;
				if (go != null) Remove(go);
				else if (!d.Key.destroyed)
				{
					var c = (Component)d.Key;
					if (c is Behaviour && c.gameObject.activeInHierarchy) ((Behaviour)c).enabled = false;
					c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
			}
		}

		static void Load(int index)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.transform.root.gameObject.keep) Remove(go);
			destroyQueue.RemoveAll(d => d.Key.destroyed);
			sceneIndex = index;
			scenesLoaded++;
			int first = objects.Count;
			loading = true;
			try { scenes[index].Value(); }
			finally { loading = false; }
			foreach (GameObject go in objects.GetRange(first, objects.Count - first))
				if (go.transform.parent == null) Activate(go);
			foreach (MonoBehaviour b in Scripts()) Invoke(b, "OnLevelWasLoaded", new object[] { index });
		}

		static void Remove(GameObject go)
		{
			if (go.destroyed) return;
			if (go.activeInHierarchy) Deactivate(go);
			go.transform.Attach(null);
			Discard(go);
		}

		static void Discard(GameObject go)
		{
			foreach (Transform child in go.transform.children) Discard(child.gameObject);
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			objects.Remove(go);
		}

		/// <summary>Awake (the first time) and OnEnable for everything in go that is now active.</summary>
		internal static void Activate(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
			{
				var b = c as Behaviour;
				if (b == null || b.destroyed) continue;
				if (!b.awoken) Awaken(b);
				else if (b.enabled && b is MonoBehaviour) Invoke(b, "OnEnable", new object[0]);
			}
			foreach (Transform child in go.transform.children.ToArray()) Activate(child.gameObject);
		}

		internal static void Awaken(Behaviour b)
		{
			b.awoken = true;
			if (!(b is MonoBehaviour)) return;
			Invoke(b, "Awake", new object[0]);
			if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Invoke(b, "OnEnable", new object[0]);
		}

		/// <summary>OnDisable for what was active under go, whose coroutines end.</summary>
		internal static void Deactivate(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				var b = c as MonoBehaviour;
				if (b == null) continue;
				if (b.awoken && b.enabled) Invoke(b, "OnDisable", new object[0]);
				foreach (Coroutine k in coroutines) if (k.owner == b) k.done = true;
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) Deactivate(child.gameObject);
		}

		internal static void Advance(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext()) { c.done = true; return; }
			}
			catch (Exception e)
			{
				c.done = true;
				Report(e);
				return;
			}
			object y = c.routine.Current;
			c.waitFrame = Time.frameCount + 1;
			c.waitTime = y is WaitForSeconds ? time + ((WaitForSeconds)y).seconds : 0;
			c.waitFor = y as Coroutine;
		}

		/// <summary>Calls a script's method by name, private ones and those of its base classes too,
		/// with its one argument or without. False when the script has no such method.</summary>
		internal static bool Invoke(Component target, string name, object[] args)
		{
			Type type = target.GetType();
			string key = type.FullName + "." + name;
			MethodInfo[] found;
			if (!methods.TryGetValue(key, out found))
			{
				var list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == name && m.GetParameters().Length <= 1) list.Add(m);
				methods[key] = found = list.ToArray();
			}
			if (found.Length == 0) return false;
			MethodInfo method = Array.Find(found, m => m.GetParameters().Length == args.Length) ?? found[0];
			ParameterInfo[] ps = method.GetParameters();
			object[] call = new object[ps.Length];
			if (ps.Length == 1)
				call[0] = args.Length == 0 ? null : args[0] is IConvertible && ps[0].ParameterType.IsPrimitive ? Convert.ChangeType(args[0], ps[0].ParameterType) : args[0];
			try { method.Invoke(target, call); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
			return true;
		}

		static void Report(Exception e)
		{
			string where = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
			string line = e.GetType().Name + ": " + e.Message + " " + where;
			errors.Add(line);
			Debug.Log(line);
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float time { get { return (float)Engine.time; } }
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime { get { return Engine.step; } }
		public static int frameCount { get; internal set; }
	}

	public static class Application
	{
		public static int loadedLevel { get { return Engine.sceneIndex; } }
		public static string loadedLevelName { get { return Engine.SceneName(Engine.sceneIndex); } }

		/// <summary>The scene is built at the end of this frame.</summary>
		public static void LoadLevel(string name)
		{
			int index = Engine.SceneIndex(name);
			if (index < 0) Debug.Log("Scene '" + name + "' couldn't be loaded: it is not in the build");
			else LoadLevel(index);
		}

		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= Engine.SceneCount) { Debug.Log("Scene " + index + " couldn't be loaded"); return; }
			Debug.Log("LoadLevel: " + Engine.SceneName(index));
			Engine.pendingScene = index;
		}

		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Engine.quit = true;
		}
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

		/// <summary>The key reads as down during the next frame only.</summary>
		public static void Press(KeyCode key) { pressed.Add(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

		internal static void NextFrame()
		{
			down.Clear();
			down.UnionWith(pressed);
			pressed.Clear();
		}

		internal static void Reset() { pressed.Clear(); down.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	/// <summary>Held in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) { int v; return ints.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static bool HasKey(string key) { return ints.ContainsKey(key); }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 800; } }
	}

	public static class Resources
	{
		/// <summary>Nothing is loaded from disk here, so there is nothing to unload.</summary>
		public static void UnloadUnusedAssets() { }
	}
}
