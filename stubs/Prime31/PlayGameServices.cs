// Stand-in for the Prime31 Google Play Games plug-in: sign-in is local (the machine's user), scores and
// achievements are remembered in lists, and saved games are files under persistentDataPath/snapshots.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Prime31
{
	public class GPGPlayerInfo
	{
		public string name;
	}

	public static class GPGManager
	{
		public static Action saveSnapshotSucceeded;
		public static Action<string> saveSnapshotFailed;
		public static Action<string> snapshotListUserSelected;
		public static Action snapshotListCanceled;
		public static Action<string> loadSnapshotSucceeded;
		public static Action loadSnapshotMissing;
		public static Action<string> loadSnapshotFailed;
	}

	public static class PlayGameServices
	{
		public static bool signedIn;
		public static List<string> submittedScores = new List<string> ();
		public static List<string> unlockedAchievements = new List<string> ();

		static string PlayerName ()
		{
			string user = Environment.UserName;
			return string.IsNullOrEmpty (user) ? "Player" : user;
		}

		static string SnapshotFolder ()
		{
			string folder = Path.Combine (Application.persistentDataPath, "snapshots");
			Directory.CreateDirectory (folder);
			return folder;
		}

		static bool IsIoError (Exception e)
		{
			return e is IOException || e is UnauthorizedAccessException;
		}

		public static bool isSignedIn ()
		{
			return signedIn;
		}

		/// <summary>
		/// Sign-in succeeds at once, with no dialog and no callback, unlike the plug-in, which
		/// signs in through Google Play and can fail.
		/// </summary>
		public static void authenticate ()
		{
			signedIn = true;
			Debug.Log ("PlayGameServices: signed in as " + PlayerName ());
		}

		public static GPGPlayerInfo getLocalPlayerInfo ()
		{
			GPGPlayerInfo info = new GPGPlayerInfo ();
			info.name = PlayerName ();
			return info;
		}

		public static void submitScore (string leaderboardId, long score, string tag)
		{
			if (!signedIn)
				return;
			submittedScores.Add (leaderboardId + ":" + score);
			Debug.Log ("PlayGameServices: score " + score + " to " + leaderboardId);
		}

		public static void unlockAchievement (string id, bool showNotification)
		{
			if (!signedIn)
				return;
			unlockedAchievements.Add (id);
			Debug.Log ("PlayGameServices: achievement " + id);
		}

		public static void showLeaderboards ()
		{
			Debug.Log ("PlayGameServices: leaderboards (" + submittedScores.Count + " scores sent)");
		}

		public static void showAchievements ()
		{
			Debug.Log ("PlayGameServices: achievements (" + unlockedAchievements.Count + " unlocked)");
		}

		public static void saveSnapshot (string name, string data)
		{
			if (!signedIn) {
				GPGManager.saveSnapshotFailed?.Invoke ("not signed in");
				return;
			}
			try {
				File.WriteAllText (Path.Combine (SnapshotFolder (), name), data);
			} catch (Exception e) when (IsIoError (e)) {
				GPGManager.saveSnapshotFailed?.Invoke (e.Message);
				return;
			}
			GPGManager.saveSnapshotSucceeded?.Invoke ();
		}

		/// <summary>
		/// No list is shown: this stub picks the first saved name in ordinal order, or reports a
		/// cancel when there is none, where the plug-in lets the player choose.
		/// </summary>
		public static void showSnapshotList (int max, string title, bool allowAdd, bool allowDelete)
		{
			string[] files = new string[0];
			if (signedIn) {
				try {
					files = Directory.GetFiles (SnapshotFolder ());
				} catch (Exception e) when (IsIoError (e)) {
					Debug.LogError ("PlayGameServices: " + e.Message);
				}
			}
			if (files.Length == 0) {
				GPGManager.snapshotListCanceled?.Invoke ();
				return;
			}
			Array.Sort (files, StringComparer.Ordinal);
			GPGManager.snapshotListUserSelected?.Invoke (Path.GetFileName (files[0]));
		}

		public static void loadSnapshot (string name)
		{
			if (!signedIn) {
				GPGManager.loadSnapshotFailed?.Invoke ("not signed in");
				return;
			}
			string data;
			try {
				string path = Path.Combine (SnapshotFolder (), name);
				if (!File.Exists (path)) {
					GPGManager.loadSnapshotMissing?.Invoke ();
					return;
				}
				data = File.ReadAllText (path);
			} catch (Exception e) when (IsIoError (e)) {
				GPGManager.loadSnapshotFailed?.Invoke (e.Message);
				return;
			}
			GPGManager.loadSnapshotSucceeded?.Invoke (data);
		}
	}
}
