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

	// The free video gives 10 gems and comes back after 600 seconds, as the weapon video does; the
	// code gives no figure for the gems.
	const int Video_Gem = 10;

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
	/// BTN_VIDEO: a rewarded video; INAPP[4] set to nonzero skips it and pays at once.
	/// </summary>
	void ViewViedeo_gem () {
		if (Singleton<DataManager>.Instance.gameData.INAPP [4] == 0) {
			UnityAds_Cymelix_game.instance.ViewViedeo_Shop ();
		} else {
			view_end_gem ();
		}
	}

	public void view_end_gem () {
		Singleton<DataManager>.Instance.gameData.gem += Video_Gem;
		EffectManager.instance.AudioPlay (1);
		EffectManager.instance.SystemMessage_Gem ("+" + Video_Gem);

		DataStream_PFB.instance.Stream_Time [3] = 600;
		DataStream_PFB.instance.Stream_On [3] = false;
		DataStream_PFB.instance.Save_Data_Time_With_Save ();

		SetUI_Video ();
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
