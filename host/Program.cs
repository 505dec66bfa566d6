using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// Starts the game at the boot scene and takes commands, one a line:
	/// send CLASS|NAME METHOD [ARG], run SECONDS, key KEYCODE, gui TEXT, pause, show, data, load SCENE, quit.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			string dataDir = "save";
			for (int i = 0; i + 1 < args.Length; i++) if (args[i] == "--data") dataDir = args[i + 1];
			Start(dataDir);
			Console.WriteLine("scene " + Application.loadedLevelName);
			string line;
			while (!Application.quitRequested && (line = Console.ReadLine()) != null) {
				// As Unity's console does, a script's exception is logged and the game goes on.
				try {
					string output = Execute(line);
					if (output != "") Console.WriteLine(output);
				} catch (Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message); }
			}
			PlayerPrefs.Save();
			return 0;
		}

		/// <summary>Loads the boot scene with saves under dataDir and runs until it hands on to the next scene.</summary>
		public static void Start(string dataDir)
		{
			PlayerLoop.Reset(dataDir);
			PlayerLoop.SceneBuilder = Scenes.Build;
			PlayerLoop.LoadLevel(Scenes.Boot);
			for (int i = 0; i < 300 && Application.loadedLevelName == Scenes.Boot; i++) PlayerLoop.Frame();
		}

		public static string Execute(string line)
		{
			string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) return "";
			switch (words[0]) {
			case "send":
				GameObject target = FindScript(words[1]);
				if (target == null) return "no object holds " + words[1];
				string[] rest = words[2].Split(' ', 2);
				if (rest[0] == "BuySuccess") return "refused: products are bought only through the store";
				if (rest.Length > 1) target.SendMessage(rest[0], Argument(rest[1]));
				else target.SendMessage(rest[0]);
				PlayerLoop.Frame();
				return "";
			case "run":
				PlayerLoop.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				return "";
			case "key":
				PlayerLoop.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
				PlayerLoop.Frame();
				return "";
			case "gui":
				PlayerLoop.ClickGui(line.Trim().Substring(4));
				PlayerLoop.Frame();
				return "";
			case "pause":
				PlayerLoop.Pause(true);
				PlayerLoop.Frame();
				PlayerLoop.Pause(false);
				return "";
			case "show":
				return Show();
			case "data":
				return JsonUtility.ToJson(DataManager.Instance.gameData);
			case "load":
				Application.LoadLevel(words[1]);
				PlayerLoop.Frame();
				return "";
			case "quit":
				Application.Quit();
				return "";
			}
			return "unknown command: " + words[0];
		}

		static object Argument(string text)
		{
			if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) return i;
			if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) return f;
			return text;
		}

		/// <summary>The first active object that holds the script className, else the one named so.</summary>
		static GameObject FindScript(string className)
		{
			foreach (GameObject go in PlayerLoop.Objects)
				foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
					if (mb.GetType().Name == className && go.activeInHierarchy) return go;
			foreach (GameObject go in PlayerLoop.Objects)
				if (go.name == className && go.activeInHierarchy) return go;
			return null;
		}

		/// <summary>The scene's name, the text of each active label, then each active sprite's name.</summary>
		static string Show()
		{
			var text = new StringBuilder("scene " + Application.loadedLevelName);
			foreach (GameObject go in PlayerLoop.Objects) {
				UILabel label = go.GetComponent<UILabel>();
				if (label != null && go.activeInHierarchy && !string.IsNullOrEmpty(label.text))
					text.Append('\n').Append(go.name).Append(": ").Append(label.text);
			}
			foreach (GameObject go in PlayerLoop.Objects) {
				UISprite sprite = go.GetComponent<UISprite>();
				if (sprite != null && go.activeInHierarchy && !string.IsNullOrEmpty(sprite.spriteName))
					text.Append('\n').Append(go.name).Append(": ").Append(sprite.spriteName);
			}
			return text.ToString();
		}
	}
}
