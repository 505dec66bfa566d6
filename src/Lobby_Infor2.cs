/*
 * Computes stats for the first owned weapon and writes them to labels. Outside the lobby it shows
 * base damage, damage per attack interval and attack speed. In the lobby it adds costume and charm
 * bonuses, shows defence and health percentages, and submits DPS and player level to leaderboards
 * 3 and 4.
 */
using UnityEngine;

public class Lobby_Infor2 : MonoBehaviour {

	public UILabel[] Label_Infor;
	public bool In_Lobby;

	void Start () {
		SetUI ();
	}

	void SetUI(){
		//무기
		int _num = Singleton<DataManager>.Instance.gameData.WeaponHave [0];

		int _lv = Singleton<DataManager>.Instance.gameData.WeaponLv [0];

		float[] _list = DataBaseScript.instance.DataGet_Weapon (_num, _lv);

		// The cast applies to _list[0] alone, so damage is truncated before the charm percentage
		// is applied with integer division. For example, 205.7 damage with 10% gives 205 * 10 /
		// 100 = 20.
		int _damup = (int)_list [0] * DataBaseScript.instance.GetData_Added_Dam_Charm () / 100;
		int _hpup = (int)_list [5] * DataBaseScript.instance.GetData_Added_Hp_Charm () / 100;
		int _defup = DataBaseScript.instance.GetData_Added_Def_Charm();

		// _list[1] acts as the time per attack, so 120 damage at 0.5 gives a DPS of 240.
		int _dps = (int)(_list [0] / _list [1]);

		if (In_Lobby == false) {
			Label_Infor [0].text = "" + _dps;
			Label_Infor [1].text = "" + (int)_list [0];
			Label_Infor [2].text = "" + DataBaseScript.instance.Data_Attack_Speed_Change (_list [1]);
		}else{
			int[] _item = DataBaseScript.instance.DataGet_Custume_All (
				PlayerPrefs.GetInt ("Skin"),
				PlayerPrefs.GetInt ("Skin_1"),
				PlayerPrefs.GetInt ("Skin_2"),
				PlayerPrefs.GetInt ("Skin_3")
				);
			
			// Costume index 4 adds a percentage of base damage, then the charm bonus is added. For
			// example, base 200 with 15% and a bonus of 20 gives 200 + 30 + 20 = 250.
			int _dam_ins = (int)_list [0] + (int)_list [0] * _item [4] / 100 + _damup;
			
			_dps = (int)(_dam_ins / _list [1]);
			
			// Defence and health start at 10% and 50%, plus the costume values at indices 5 and 6.
			int _def_item = 10 + _item [5];
			int _hp_item = 50 + _item [6];
			
			
			Label_Infor [0].text = "" + _dps;
			Label_Infor [1].text = "" + _dam_ins;
			Label_Infor [2].text = "" + DataBaseScript.instance.Data_Attack_Speed_Change (_list [1]);
			Label_Infor [3].text = "" + _def_item + "%";
			Label_Infor [4].text = "" + _hp_item + "%";
			
			// Scores are submitted every time lobby mode runs SetUI, which happens on each Start.
			SocialManager.instance.RankEnd (3, _dps);
			
			int _lvins = Singleton<DataManager>.Instance.gameData.playerLevel;
			
			SocialManager.instance.RankEnd (4, _lvins);
		}

	}
}
