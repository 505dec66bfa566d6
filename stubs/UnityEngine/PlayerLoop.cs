// Stand-in for the Unity engine's frame loop and scene loading: the host and the tests drive it one frame at a
// time. Not Unity's code; written from what the game's scripts expect of the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		/// <summary>Called with the level's name to make that scene's objects.</summary>
		public static Action<string> SceneBuilder;
		public static float FrameTime = 1f / 30f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Component> pendingAwake = new List<Component>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool building;
		internal static string pendingLevel;
		static KeyCode nextKey;
		internal static KeyCode keyDown;
		internal static string guiClick;

		/// <summary>Drops every object and starts again with PlayerPrefs and saves under dataPath.</summary>
		public static void Reset(string dataPath)
		{
			foreach (GameObject go in objects.ToArray()) Object.Destroy(go);
			objects.Clear();
			pendingAwake.Clear();
			pendingLevel = null;
			Time.timeScale = 1f;
			Time.time = 0f;
			Application.loadedLevelName = "";
			Application.openedURLs.Clear();
			Application.quitRequested = false;
			Application.persistentDataPath = Path.GetFullPath(dataPath);
			Directory.CreateDirectory(Application.persistentDataPath);
			PlayerPrefs.Load();
		}

		/// <summary>The objects of the running scenes, kept ones included.</summary>
		public static IEnumerable<GameObject> Objects { get { return objects.FindAll(go => !go.IsAsset && !go.destroyed); } }

		/// <summary>Marks a new object as a prefab asset: never run, found or unloaded; Instantiate copies it.</summary>
		public static GameObject Prefab(GameObject go)
		{
			go.asset = true;
			return go;
		}

		/// <summary>Loads a level at once: every object not kept is destroyed and the scene builder runs.</summary>
		public static void LoadLevel(string levelName)
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.IsKept && !go.destroyed) Object.Destroy(go);
			Application.loadedLevelName = levelName;
			building = true;
			try { SceneBuilder?.Invoke(levelName); }
			finally { building = false; }
			var list = pendingAwake.ToArray();
			pendingAwake.Clear();
			foreach (Component c in list) Awaken(c);
		}

		public static void PressKey(KeyCode key) { nextKey = key; }
		public static void ClickGui(string text) { guiClick = text; }

		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour mb in Behaviours()) Call(mb, "OnApplicationPause", paused);
		}

		public static void Run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
			for (int i = 0; i < frames && !Application.quitRequested; i++) Frame();
		}

		/// <summary>One frame: Start for new scripts, Update, OnGUI, coroutines, then a pending LoadLevel.</summary>
		public static void Frame()
		{
			Time.frameCount++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			keyDown = nextKey;
			nextKey = KeyCode.None;
			foreach (MonoBehaviour mb in Behaviours()) {
				if (mb.started || !mb.awoken || !Live(mb)) continue;
				mb.started = true;
				if (Call(mb, "Start") is IEnumerator routine) mb.StartCoroutine(routine);
			}
			foreach (MonoBehaviour mb in Behaviours()) if (mb.started && Live(mb)) Call(mb, "Update");
			foreach (MonoBehaviour mb in Behaviours()) if (mb.started && Live(mb)) Call(mb, "OnGUI");
			guiClick = null;
			foreach (MonoBehaviour mb in Behaviours()) {
				foreach (Coroutine co in mb.coroutines.ToArray()) {
					if (!Live(mb) || co.done || co.steppedFrame == Time.frameCount || Time.time < co.resumeAt) continue;
					co.Step();
				}
				mb.coroutines.RemoveAll(co => co.done);
			}
			keyDown = KeyCode.None;
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				LoadLevel(level);
			}
		}

		static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

		static List<MonoBehaviour> Behaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				if (!go.IsAsset && go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour mb) list.Add(mb);
			return list;
		}

		/// <summary>Awake and OnEnable, once, when the object is active (after the scene is built while loading).</summary>
		internal static void Awaken(Component c)
		{
			if (!(c is MonoBehaviour mb) || mb.awoken || c.gameObject.IsAsset) return;
			if (building) { pendingAwake.Add(c); return; }
			if (!c.gameObject.activeInHierarchy || c.destroyed) return;
			mb.awoken = true;
			Call(mb, "Awake");
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
		}

		internal static object Call(MonoBehaviour mb, string name, params object[] args)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, args.Length == 0 ? null : args[0]);
			if (m == null) return null;
			return Invoke(m, mb, m.GetParameters().Length == 0 ? null : args);
		}

		internal static MethodInfo FindMethod(Type type, string name, object value)
		{
			if (methods.TryGetValue((type, name), out MethodInfo cached)) return cached;
			MethodInfo found = null;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
			methods[(type, name)] = found;
			return found;
		}

		internal static object Convert(object value, Type type)
		{
			if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type.IsInstanceOfType(value)) return value;
			return System.Convert.ChangeType(value, type);
		}

		internal static object Invoke(MethodInfo m, object target, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
		}
	}
}
