/*
 * Shows the text stored under the NOTICE1 preference in a label on start.
 */
using UnityEngine;

public class Lobby_Event : MonoBehaviour {

	public UILabel Label_Event;

	private int EventNum;

	void Start () {
		CheckUI ();
	}

	private void CheckUI (){
		Label_Event.text = "" + PlayerPrefs.GetString ("NOTICE1");
	}


}
