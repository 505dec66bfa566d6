/*
 * On click, stores the chosen upgrade slot under PlayerPrefs key "UPGRADE", plays effect sound 0,
 * then loads scene 11_Upgrade.
 */
using UnityEngine;

public class Button_ToUpgrade : MonoBehaviour {
	public enum State_Toshop{
			UP1 = 0,
			UP2 = 1,
			UP3 = 2,
			UP4 = 3,
	}
	public State_Toshop STATE_IGAWDA;

	void OnClick(){
		// Each case writes its enum's own value, 0 to 3.
		switch (STATE_IGAWDA) {
		case State_Toshop.UP1:
			PlayerPrefs.SetInt("UPGRADE",0);
			break;
		case State_Toshop.UP2:
			PlayerPrefs.SetInt("UPGRADE",1);
			break;
		case State_Toshop.UP3:
			PlayerPrefs.SetInt("UPGRADE",2);
			break;
		case State_Toshop.UP4:
			PlayerPrefs.SetInt("UPGRADE",3);
			break;
		}
		EffectManager.instance.AudioPlay (0);
		Application.LoadLevel ("11_Upgrade");
	}
}
