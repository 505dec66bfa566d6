/*
 * Plays indexed sound effects through this object's AudioSource unless the effectoff preference is
 * nonzero; an unset preference reads 0, so sound plays.
 */
using UnityEngine;

public class IngameEffectManager : MonoBehaviour {
	public AudioClip[] SFX_EF;
	public GameObject[] OB_EF;
	public GameObject[] DAMAGETEXT_EF;
	public GameObject[] EF_SLASH;
	public static IngameEffectManager instance;
	void Start () {
		instance = this;
	}

	public void PlayAudioEffect(int SFXNUM)
	{
		if (PlayerPrefs.GetInt ("effectoff") == 0) {
			GetComponent<AudioSource> ().PlayOneShot (SFX_EF [SFXNUM]);
		}
	}
}
