using UnityEngine;

/// <summary>
/// Kept across scenes: plays the UI sounds and shows the message, gem, level-up, tutorial and
/// not-enough popups.
/// </summary>
public class EffectManager : MonoBehaviour {
	public static EffectManager instance;

	public AudioClip[] SFX;

	// Message popups by type (1 notice, 2 error, 5 wave, 8 coupon).
	public GameObject[] UI_Message = new GameObject[10];
	public UILabel[] Label_Message = new UILabel[10];

	public GameObject UI_Gem;
	public UILabel Label_Gem;

	public GameObject UI_LVUP;
	public UILabel Label_LVUP;
	public UILabel[] Label_LVUP_Unlock = new UILabel[3];

	public GameObject[] UI_Tuto = new GameObject[8];
	public GameObject[] UI_Notenough = new GameObject[1];

	void Awake () {
		instance = this;
		DontDestroyOnLoad (this);
	}

	public void AudioPlay (int sfxnum_) {
		// effectoff 0 means sound effects are on.
		if (PlayerPrefs.GetInt ("effectoff") == 0) {
			GetComponent<AudioSource> ().PlayOneShot (SFX [sfxnum_]);
		}
	}

	public void SystemMessage (string text_, int type_) {
		Label_Message [type_].text = text_;
		ShowPopup (UI_Message [type_]);
	}

	public void SystemMessage_Gem (string text_) {
		Label_Gem.text = text_;
		ShowPopup (UI_Gem);
	}

	/// <summary>
	/// Shows the new level and what it unlocks, then lets the lobby open its tutorial.
	/// </summary>
	public void SystemMessage_LVUP (int lv_) {
		Label_LVUP.text = "LV." + lv_;
		string[] unlock_ = Unlock_Lv_Manager.instance.Get_Unlock_String_By_Level (lv_);
		for (int i = 0; i < Label_LVUP_Unlock.Length; i++) {
			Label_LVUP_Unlock [i].text = unlock_ [i];
		}
		ShowPopup (UI_LVUP);

		Lobby_Script.instance.Open_New_Lv (lv_);
	}

	public void SystemMessage_Tuto_View (int tutonum_) {
		ShowPopup (UI_Tuto [tutonum_]);
	}

	public void MakeNotenough (int num_) {
		ShowPopup (UI_Notenough [num_]);
	}

	// Turned off first so a popup already open starts again.
	void ShowPopup (GameObject popup_) {
		popup_.SetActive (false);
		popup_.SetActive (true);
	}
}
