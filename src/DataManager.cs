using UnityEngine;
using System.Collections;

/// <summary>
/// Holds the saved game, keeps it in PlayerPrefs "GameData" and in the saved-game snapshot
/// "USERDATA_PFB", and hands the saved-game answers to Lobby_Script.
/// </summary>
public class DataManager : Singleton<DataManager> {
	public GameData gameData;

	void Awake () {
		Instance = this;
		LoadData ();

		Prime31.GPGManager.saveSnapshotSucceeded = mSaveSnapshotSucceeded;
		Prime31.GPGManager.saveSnapshotFailed = mSaveSnapshotFailed;
		Prime31.GPGManager.snapshotListUserSelected = mSnapshotListUserSelected;
		Prime31.GPGManager.snapshotListCanceled = mSnapshotListCanceled;
		Prime31.GPGManager.loadSnapshotSucceeded = mLoadSnapshotSucceeded;
		Prime31.GPGManager.loadSnapshotMissing = mLoadSnapshotMissing;
		Prime31.GPGManager.loadSnapshotFailed = mLoadSnapshotFailed;
	}

	public void LoadData () {
		string json = PlayerPrefs.GetString ("GameData");
		if (json == string.Empty) {
			gameData = new GameData ();
		} else {
			gameData = JsonUtility.FromJson<GameData> (json);
		}
	}

	public void SaveData () {
		PlayerPrefs.SetString ("GameData", JsonUtility.ToJson (gameData));
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Saves here, then to the snapshot when signed in; the answer comes back through GPGManager.
	/// </summary>
	public void SaveData_Cloud () {
		SaveData ();
		if (Prime31.PlayGameServices.isSignedIn ()) {
			Prime31.PlayGameServices.saveSnapshot ("USERDATA_PFB", JsonUtility.ToJson (gameData));
		}
	}

	public void LoadData_Cloud (string data_) {
		gameData = JsonUtility.FromJson<GameData> (data_);
		SaveData ();
	}

	// Answers go only to the lobby; outside it (a draw's cloud save) there is no one to tell. They
	// come a frame later, as the plug-in's do, after the lobby has shown its loading panel.
	void ToLobby (string method_, string data_ = null) {
		StartCoroutine (Answer (method_, data_));
	}

	IEnumerator Answer (string method_, string data_) {
		yield return null;
		if (Lobby_Script.instance != null) {
			if (data_ == null) {
				Lobby_Script.instance.SendMessage (method_);
			} else {
				Lobby_Script.instance.SendMessage (method_, data_);
			}
		}
	}

	void mSaveSnapshotSucceeded () {
		ToLobby ("saveend");
	}

	void mSaveSnapshotFailed (string error) {
		ToLobby ("saveend_error");
	}

	void mSnapshotListUserSelected (string name) {
		ToLobby ("load_data_new");
	}

	void mSnapshotListCanceled () {
		ToLobby ("load_cancel_new");
	}

	void mLoadSnapshotSucceeded (string data) {
		ToLobby ("loadend", data);
	}

	void mLoadSnapshotMissing () {
		ToLobby ("loadend_error");
	}

	void mLoadSnapshotFailed (string error) {
		ToLobby ("loadend_error_2");
	}
}
