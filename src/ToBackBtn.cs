using UnityEngine;

public class ToBackBtn : MonoBehaviour {
	public string BackScene;
	// Update is called once per frame
	void Update () {
		// The Android back button arrives as KeyCode.Escape.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			EffectManager.instance.AudioPlay (0);
			Application.LoadLevel(BackScene);
		}
	}
}
