/*
 * On click, plays effect sound 0, saves the time data, then loads the scene named by NEXTSCENE.
 */
using UnityEngine;

public class Button_ToScene : MonoBehaviour {
	public string NEXTSCENE;

	void OnClick(){
		EffectManager.instance.AudioPlay (0);
		DataStream_PFB.instance.Save_Data_Time ();
		Application.LoadLevel (NEXTSCENE);
	}
}
