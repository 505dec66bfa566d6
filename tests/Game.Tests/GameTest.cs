using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	/// <summary>
	/// Each test gets a fresh PlayerPrefs folder and clean stand-in records; Boot starts the game as the
	/// host does and Do types a host command.
	/// </summary>
	public abstract class GameTest : IDisposable
	{
		protected readonly string Dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

		protected GameTest()
		{
			Prime31.PlayGameServices.signedIn = false;
			Prime31.PlayGameServices.submittedScores.Clear();
			Prime31.PlayGameServices.unlockedAchievements.Clear();
			Prime31.AdMobAndroid.bannerShown = false;
			Prime31.AdMobAndroid.interstitialsShown = 0;
			UnityEngine.Advertisements.Advertisement.shown = 0;
		}

		protected void Boot() { Host.Program.Start(Dir); }

		/// <summary>Boots, puts the saved game in the given state, saves, and boots again on that save.</summary>
		protected void BootWith(Action<GameData> change)
		{
			Boot();
			change(Data);
			DataManager.Instance.SaveData();
			Boot();
		}

		protected string Do(string line) { return Host.Program.Execute(line); }
		protected static GameData Data { get { return DataManager.Instance.gameData; } }
		protected static string Scene { get { return Application.loadedLevelName; } }

		protected static T Script<T>() where T : Component
		{
			foreach (GameObject go in PlayerLoop.Objects)
				if (go.GetComponent<T>() != null) return go.GetComponent<T>();
			return null;
		}

		/// <summary>Loads a scene through the host and runs a frame so its scripts start.</summary>
		protected void Load(string scene)
		{
			Do("load " + scene);
			Do("run 0.05");
		}

		public void Dispose()
		{
			PlayerPrefs.Save();
			try { Directory.Delete(Dir, true); } catch (IOException) { }
		}
	}
}
