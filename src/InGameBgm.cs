using UnityEngine;

/// <summary>
/// The battle music: starts with the battle unless "bgmoff" is 1, stops at its end.
/// </summary>
public class InGameBgm : MonoBehaviour {
	public static InGameBgm instance;

	public AudioClip BGM;

	void Awake () {
		instance = this;
	}

	void Start () {
		if (PlayerPrefs.GetInt ("bgmoff") != 1) {
			AudioSource source_ = GetComponent<AudioSource> ();
			source_.clip = BGM;
			source_.Play ();
		}
	}

	public void OFFBGM () {
		GetComponent<AudioSource> ().Stop ();
	}
}
