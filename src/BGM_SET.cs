/*
 * At scene start, writes PlayerPrefs key "bgm" as 1 for TOGAME or 0 for TOLOBBY, then calls the
 * shared BGM manager's SetBgm after the preference is written.
 */
using UnityEngine;

public class BGM_SET : MonoBehaviour {
	public enum State_BGM{
		TOGAME = 0,
		TOLOBBY = 1,
	}
	public State_BGM STATE_BGM_;

	// Use this for initialization
	void Start () {
		switch (STATE_BGM_) {
		case State_BGM.TOGAME:
			PlayerPrefs.SetInt ("bgm", 1);
			BGM_MANAGER.instance.SetBgm ();
			break;
		case State_BGM.TOLOBBY:
			PlayerPrefs.SetInt ("bgm", 0);
			BGM_MANAGER.instance.SetBgm ();
			break;
		}
	}
}
