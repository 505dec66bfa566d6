// Stand-in for the Unity engine's static services (time, input, logging, application, saved preferences, JSON).
// Not Unity's code; PlayerPrefs are kept in a JSON file under Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1f;
		public static float time;
		public static int frameCount;
	}

	public static class Random
	{
		static readonly System.Random rng = new System.Random();
		/// <summary>min to max - 1.</summary>
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		/// <summary>min to max, both included.</summary>
		public static float Range(float min, float max) { return min + (float)(rng.Next(int.MaxValue) / (double)(int.MaxValue - 1)) * (max - min); }
	}

	/// <summary>
	/// Only five keys exist here; Unity's KeyCode has a member for nearly every key and button.
	/// </summary>
	public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32 }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && PlayerLoop.keyDown == key; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("ERROR: " + message); }
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }
	public static class Screen { public static int sleepTimeout; }
	public static class QualitySettings { public static int vSyncCount; }

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static string persistentDataPath = "";
		public static string loadedLevelName { get; internal set; } = "";
		public static readonly List<string> openedURLs = new List<string>();
		public static bool quitRequested;

		/// <summary>Loads the level at the end of this frame.</summary>
		public static void LoadLevel(string name) { PlayerLoop.pendingLevel = name; }

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
			openedURLs.Add(url);
		}

		public static void Quit()
		{
			PlayerPrefs.Save();
			quitRequested = true;
		}
	}

	public static class GUI
	{
		/// <summary>True when the host clicked the button with this text in this frame.</summary>
		public static bool Button(Rect position, string text)
		{
			if (PlayerLoop.guiClick != text) return false;
			PlayerLoop.guiClick = null;
			return true;
		}
	}

	public static class JsonUtility
	{
		/// <summary>
		/// Built on System.Text.Json, which reads and writes Dictionary fields such as the
		/// PlayerPrefs store; Unity's JsonUtility does not serialize dictionaries.
		/// </summary>
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
		public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }
		public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
	}

	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> ints = new Dictionary<string, int>();
			public Dictionary<string, float> floats = new Dictionary<string, float>();
			public Dictionary<string, string> strings = new Dictionary<string, string>();
		}

		static Store store = new Store();
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		internal static void Load()
		{
			store = File.Exists(FilePath) ? JsonUtility.FromJson<Store>(File.ReadAllText(FilePath)) : new Store();
		}

		public static void Save()
		{
			if (Application.persistentDataPath != "") File.WriteAllText(FilePath, JsonUtility.ToJson(store));
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return store.ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { Remove(key); store.ints[key] = value; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return store.floats.TryGetValue(key, out float v) ? v : defaultValue; }
		public static void SetFloat(string key, float value) { Remove(key); store.floats[key] = value; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return store.strings.TryGetValue(key, out string v) ? v : defaultValue; }
		public static void SetString(string key, string value) { Remove(key); store.strings[key] = value; }
		public static bool HasKey(string key) { return store.ints.ContainsKey(key) || store.floats.ContainsKey(key) || store.strings.ContainsKey(key); }
		public static void DeleteAll() { store = new Store(); }

		static void Remove(string key)
		{
			store.ints.Remove(key);
			store.floats.Remove(key);
			store.strings.Remove(key);
		}
	}
}
