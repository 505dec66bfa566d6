using UnityEngine;

/// <summary>
/// Kept across scenes: while mining, one gem is gathered every GetInterval seconds up to
/// MaxGetGem; the count is kept in PlayerPrefs "MineGem", whether it runs in "MineActive".
/// </summary>
public class MineManager : Singleton<MineManager> {
	public bool Mine_Active;
	public float StreamInterval;
	public float GetInterval;
	public int GetGem;
	public int MaxGetGem;

	// Seconds a tap on the rock adds to the running count.
	public float TouchSecond = 1f;

	int SavedGem;
	bool SavedActive;

	void Awake () {
		Instance = this;
		GetGem = PlayerPrefs.GetInt ("MineGem");
		SavedGem = GetGem;
		Mine_Active = PlayerPrefs.GetInt ("MineActive") == 1;
		SavedActive = Mine_Active;
		SetMine ();
	}

	void Update () {
		if (Mine_Active) {
			StreamInterval += Time.deltaTime;
			CheckGem ();
		}
		if (GetGem != SavedGem) {
			PlayerPrefs.SetInt ("MineGem", GetGem);
			SavedGem = GetGem;
		}
		if (Mine_Active != SavedActive) {
			PlayerPrefs.SetInt ("MineActive", Mine_Active ? 1 : 0);
			SavedActive = Mine_Active;
		}
	}

	void CheckGem () {
		while (GetInterval > 0 && StreamInterval >= GetInterval) {
			StreamInterval -= GetInterval;
			if (GetGem < MaxGetGem) {
				GetGem++;
			}
		}
	}

	public void TouchMine () {
		StreamInterval += TouchSecond;
		CheckGem ();
	}

	/// <summary>
	/// UpgradeLv[0] shortens the interval, UpgradeLv[1] raises the storage: at level 0 one gem a
	/// minute up to 10, at level 10 one every 10 seconds up to 60.
	/// </summary>
	public void SetMine () {
		int speedlv_ = Singleton<DataManager>.Instance.gameData.UpgradeLv [0];
		int maxlv_ = Singleton<DataManager>.Instance.gameData.UpgradeLv [1];
		// Mine_UpgradeMaxLv up to 10 keeps the interval at 10 seconds or more.
		int toplv_ = DataBaseScript.instance.Mine_UpgradeMaxLv;
		if (speedlv_ > toplv_) {
			speedlv_ = toplv_;
		}
		if (maxlv_ > toplv_) {
			maxlv_ = toplv_;
		}
		GetInterval = 60 - 5 * speedlv_;
		MaxGetGem = 10 + 5 * maxlv_;
	}
}
