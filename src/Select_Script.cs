/*
 * Stage select screen that pages through the UIOB_MAP entries and five difficulty tabs. Start
 * restores the stage and difficulty from PlayerPrefs into MAPNUM and Difficult_Int. SetUI then
 * shows the matching map page, its name from Map_Manager, and a background sprite named after it.
 * tostart writes STAGE and DIFFICULT and loads the loading scene. Unlike SelectMap_New, it writes
 * no MODE and performs no unlock, ticket or inventory checks.
 */
using UnityEngine;

public class Select_Script : MonoBehaviour {
	public UILabel Label_MapName , Label_Difficult;
	public GameObject BTN_RIGHT , BTN_LEFT;

	public UISprite Sprite_StageBG;

	public GameObject[] UIOB_MAP;

	int MAPNUM;

	public static int Difficult_Int;
	public UISprite[] Sprite_Dif;
	public UILabel Label_Dif;
	
	void Start () {
		CheckStageSet ();
        FrameManager.instance.SetFrame();
		SetUI ();
		SetDif ();
    }

	void CheckStageSet(){
		int s_n = PlayerPrefs.GetInt ("STAGE");
		int d_n = PlayerPrefs.GetInt ("DIFFICULT");
		// Ten stages per map: stages 1 to 10 give 0, stage 95 gives 9, and anything above 100 also
		// gives 9.
		if (s_n <= 10) {
			MAPNUM = 0;
		} else if (s_n > 10 && s_n <= 20) {
			MAPNUM = 1;
		} else if (s_n > 20 && s_n <= 30) {
			MAPNUM = 2;
		} else if (s_n > 30 && s_n <= 40) {
			MAPNUM = 3;
		} else if (s_n > 40 && s_n <= 50) {
			MAPNUM = 4;
		} else if (s_n > 50 && s_n <= 60) {
			MAPNUM = 5;
		} else if (s_n > 60 && s_n <= 70) {
			MAPNUM = 6;
		} else if (s_n > 70 && s_n <= 80) {
			MAPNUM = 7;
		} else if (s_n > 80 && s_n <= 90) {
			MAPNUM = 8;
		} else if (s_n > 90 && s_n <= 100) {
			MAPNUM = 9;
		} else {
			MAPNUM = 9;
		}
		Difficult_Int = d_n;
	}

	void SetDif(){
		for (int i = 0; i < Sprite_Dif.Length; i++) {
			Sprite_Dif[i].color = Color.white;
		}
		// Difficult_Int must be within Sprite_Dif. It comes straight from PlayerPrefs with no
		// range check.
		Sprite_Dif [Difficult_Int].color = Color.green;

		switch (Difficult_Int) {
            case 0:
                Label_Dif.text = "" + DataTableManager.Instance.GetLanguageData(97);
				Label_Dif.color = Color.green;
				break;
			case 1:
                Label_Dif.text = "" + DataTableManager.Instance.GetLanguageData(98);
				Label_Dif.color = Color.yellow;
				break;
			case 2:
                Label_Dif.text = "" + DataTableManager.Instance.GetLanguageData(99);
				Label_Dif.color = Color.red;
				break;
			case 3:
                Label_Dif.text = "" + DataTableManager.Instance.GetLanguageData(123);
                Label_Dif.color = Color.cyan;
				break;
			case 4:
                Label_Dif.text = "" + DataTableManager.Instance.GetLanguageData(124);
                Label_Dif.color = Color.magenta;
				break;
		}
	}

	void SetUI(){
		for (int i = 0; i < UIOB_MAP.Length; i++) {
			UIOB_MAP[i].SetActive(false);
		}
		UIOB_MAP [MAPNUM].SetActive (true);

		// The left arrow hides on the first map and the right arrow on the last, which keeps
		// MAPNUM in range for toright and toleft.
		if (MAPNUM == 0) {
			BTN_RIGHT.SetActive (true);
			BTN_LEFT.SetActive (false);
		} else if (MAPNUM < UIOB_MAP.Length -1 && MAPNUM > 0) {
			BTN_RIGHT.SetActive (true);
			BTN_LEFT.SetActive (true);
		} else {
			BTN_RIGHT.SetActive (false);
			BTN_LEFT.SetActive (true);
		}
		this.Label_MapName.text = "" + Map_Manager.instance.MapData_Manager [MAPNUM].MAPNAME;
		// Sprite names are 1-based, so MAPNUM 0 uses "M1".
		Sprite_StageBG.spriteName = "M" + (MAPNUM + 1);
	}

	void toright(){
		MAPNUM ++;
		SetUI ();
		EffectManager.instance.AudioPlay (0);
	}

	void toleft(){
		MAPNUM --;
		SetUI ();
		EffectManager.instance.AudioPlay (0);
	}

	void SetDifficult(int s_diff){
		Difficult_Int = s_diff;
		SetDif ();
		SetUI ();
		EffectManager.instance.AudioPlay (0);
	}

	void tostart(int stagenum){
		EffectManager.instance.AudioPlay (0);
		Debug.Log ("STAGE = " + stagenum);
		// MODE is not written here, so whatever value an earlier run left in PlayerPrefs stays in
		// place.
		PlayerPrefs.SetInt ("STAGE", stagenum);
		PlayerPrefs.SetInt ("DIFFICULT" , Difficult_Int);
		Application.LoadLevel ("8_Loading_togame");
	}

}
