/*
 * On click, stores a shop section number under PlayerPrefs key "SHOP", plays effect sound 0, and
 * loads scene 4_Shop.
 */
using UnityEngine;

public class Button_ToShop : MonoBehaviour {
	public enum State_Toshop{
		GOLD = 0,
		GEM = 1,
		FREE = 2,
		SPEACIAL = 3,
		EVENTPACK  = 4,
	}
	public State_Toshop STATE_IGAWDA;
	void OnClick(){
		// Each stored value matches its enum value, except EVENTPACK, which writes 6 rather than
		// 4.
		switch (STATE_IGAWDA) {
		case State_Toshop.GOLD:
			PlayerPrefs.SetInt("SHOP",0);
			break;
		case State_Toshop.GEM:
			PlayerPrefs.SetInt("SHOP",1);
			break;
		case State_Toshop.FREE:
			PlayerPrefs.SetInt("SHOP",2);
			break;
		case State_Toshop.SPEACIAL:
			PlayerPrefs.SetInt("SHOP",3);
			break;
		case State_Toshop.EVENTPACK:
			PlayerPrefs.SetInt("SHOP",6);
			break;
		}
		EffectManager.instance.AudioPlay (0);
		Application.LoadLevel ("4_Shop");
	}
}
