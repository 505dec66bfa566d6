/*
 * Shows the player's level, experience bar and name. When SaveLv is set, it first applies a
 * pending level-up and may trigger the review prompt. It runs on every enable: Save_Level, then
 * SetUI_INFOR, which takes the name from saved data or from the signed-in game services player.
 */
using UnityEngine;

public class PlayerInfor : MonoBehaviour {

	public bool SaveLv;
	public UILabel PlayerLv;
	public UILabel PlayerExp;
	public UILabel PlayerName;
	public UISlider ExpBar;
	private string UserName_String;
	public bool With_Infor;
	public UILabel Label_Name_Infor;

	void OnEnable () {
		Save_Level ();
	}

	void Start () {
		
	}


	public void Save_Level(){
		if (SaveLv) {
			int _lv = Singleton<DataManager> .Instance.gameData.playerLevel;
			
			double _exp_have = Singleton<DataManager> .Instance.gameData.playerExp;
			double _exp_need = DataBaseScript.instance.Need_Exp (_lv);
			
			
			
			float _level_bar = (float)_exp_have / (float)_exp_need;
			
			if (_lv < DataBaseScript.instance.Max_Level) {
				// Raises at most one level per call and discards any extra experience. For
				// example, with 100 needed and 130 held, the level goes up by one and experience
				// becomes 0.
				if (_exp_need <= _exp_have) {
					//만약 여기로 오직않으면 프로그래스 바에서 오작동한다. 
					Singleton<DataManager> .Instance.gameData.playerLevel += 1;
					Singleton<DataManager>.Instance .gameData.playerExp = 0;
					
					Singleton<DataManager>.Instance .SaveData ();
					
					EffectManager.instance.SystemMessage_LVUP(Singleton<DataManager>.Instance.gameData.playerLevel);
				} else {
					// The review prompt fires once: the REVIEW flag is set when the best cleared
					// stage is 5 or more, and the lobby is forced to state 3.
					if(PlayerPrefs.GetInt("REVIEW") == 0){
						if(Singleton<DataManager>.Instance.gameData.Maxstageclear >= 5){
							PlayerPrefs.SetInt("REVIEW",1);
							Lobby_Script.instance.Lobby_State = 3;
						}
					}
				}
			} else {
				// At max level, experience is kept at 0 and saved.
				Singleton<DataManager>.Instance.gameData.playerExp = 0;
				
				Singleton<DataManager>.Instance .SaveData ();
			}
		}
		
		SetUI_INFOR ();
	}

	public void SetUI_INFOR(){
		int _lv = Singleton<DataManager> .Instance.gameData.playerLevel;
		
		double _exp_have = Singleton<DataManager> .Instance.gameData.playerExp;
		double _exp_need = DataBaseScript.instance.Need_Exp (_lv);
		
		float _level_bar = (float)_exp_have / (float)_exp_need;
		
		// The ratio is capped at 1, so 130 of 100 fills the bar exactly.
		if (_level_bar >= 1f) {
			_level_bar = 1f;
		}
		
		
		if (_lv < DataBaseScript.instance.Max_Level) {
			PlayerExp.text = DataBaseScript.instance.View_Persent_Exp_String (_level_bar) + "%";
		} else {
			// At max level the bar shows empty and the text reads "(MAX LV)" instead of a
			// percentage.
			_level_bar = 0;
			PlayerExp.text = "(MAX LV)";
		}
		
		
		ExpBar.value = _level_bar;
		
		PlayerLv.text = "Lv." + _lv;
		

		
		// An empty stored name triggers the lookup. A signed-in name is saved, so later calls skip
		// the lookup; otherwise "Player" is shown and nothing is saved.
		if (Singleton<DataManager>.Instance.gameData.UserName == string.Empty) {
			CheckGPC ();
		} else {
			UserName_String = Singleton<DataManager>.Instance.gameData.UserName + string.Empty;
		}
		PlayerName.text = string.Empty + UserName_String;
		
		if (With_Infor) {
			Label_Name_Infor.text = string.Empty + UserName_String;
		}
	}
	public void CheckGPC(){
		
		
		if (Prime31.PlayGameServices.isSignedIn ()) {
			
			Prime31.GPGPlayerInfo _Player_Name = Prime31.PlayGameServices.getLocalPlayerInfo ();
			
			Singleton<DataManager>.Instance.gameData.UserName = _Player_Name.name;
			Singleton<DataManager>.Instance.SaveData ();
			
			
			UserName_String = _Player_Name.name;
		} else {
			UserName_String = "Player";
		}
		
		
	}

}
