using UnityEngine;

/// <summary>
/// Kept across scenes: plays music clip "bgm" (0 lobby, 1 battle) unless "bgmoff" is 1.
/// </summary>
public class BGM_MANAGER : MonoBehaviour {
	public static BGM_MANAGER instance;

	public AudioClip[] BGM;

	void Awake () {
		instance = this;
		DontDestroyOnLoad (this);
	}

	public void SetBgm () {
		AudioSource source_ = GetComponent<AudioSource> ();
		if (PlayerPrefs.GetInt ("bgmoff") == 1) {
			source_.Stop ();
		} else {
			source_.clip = BGM [PlayerPrefs.GetInt ("bgm")];
			source_.Play ();
		}
	}
}
