using UnityEngine;

/// <summary>
/// Shop screen (4_Shop): opens at the tab PlayerPrefs "SHOP" names and records bought products.
/// </summary>
public class Shop_Script : MonoBehaviour {
	public static Shop_Script instance;

	// 0 gold, 1 gem, 2 free, 3 special, 4 -, 5 coupons, 6 event pack.
	public GameObject[] UI_Tab = new GameObject[7];

	public GameObject BTN_VIDEO;
	public GameObject BTN_VIDEO_END;

	void Awake () {
		instance = this;
	}

	void Start () {
		for (int i = 0; i < UI_Tab.Length; i++) {
			UI_Tab [i].SetActive (false);
		}
		UI_Tab [PlayerPrefs.GetInt ("SHOP")].SetActive (true);

		SetUI_Video ();
	}

	/// <summary>
	/// Stream slot 3 is the shop's free video.
	/// </summary>
	public void SetUI_Video () {
		if (DataStream_PFB.instance.Stream_On [3]) {
			BTN_VIDEO.SetActive (true);
			BTN_VIDEO_END.SetActive (false);
		} else {
			BTN_VIDEO.SetActive (false);
			BTN_VIDEO_END.SetActive (true);
		}
	}

	/// <summary>
	/// Counts product n as bought (INAPP[4] the 2x reward, INAPP[7] the goal pack) and saves.
	/// </summary>
	public void BuySuccess (int productnum_) {
		Singleton<DataManager>.Instance.gameData.INAPP [productnum_]++;
		Singleton<DataManager>.Instance.SaveData ();

		EffectManager.instance.AudioPlay (1);
		EffectManager.instance.SystemMessage ("Purchase Complete", 1);
	}
}
