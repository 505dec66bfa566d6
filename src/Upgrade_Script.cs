using UnityEngine;

/// <summary>
/// Upgrade screen (11_Upgrade): opens at the tab PlayerPrefs "UPGRADE" names and marks waiting
/// chests or the free video with a red icon.
/// </summary>
public class Upgrade_Script : MonoBehaviour {
	public static Upgrade_Script instance;

	public GameObject[] UI_Tab = new GameObject[4];
	public GameObject RedIcon;

	void Awake () {
		instance = this;
	}

	void Start () {
		for (int i = 0; i < UI_Tab.Length; i++) {
			UI_Tab [i].SetActive (false);
		}
		UI_Tab [PlayerPrefs.GetInt ("UPGRADE")].SetActive (true);

		Check_Red_Icon ();
	}

	/// <summary>
	/// Judged as Lobby_UI_Script judges mShop: chests 1..5 or stream slot 2's video.
	/// </summary>
	public void Check_Red_Icon () {
		bool red_ = DataStream_PFB.instance.Stream_On [2];
		for (int i = 1; i < 6; i++) {
			if (Singleton<DataManager>.Instance.gameData.ITEM_BOX [i] > 0) {
				red_ = true;
			}
		}
		RedIcon.SetActive (red_);
	}
}
