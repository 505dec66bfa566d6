/*
 * Creates a bottom-centered smart AdMob banner at scene start, using the Android unit id, unless
 * the saved "ad" preference is nonzero.
 */
using UnityEngine;

public class Admob_Main : MonoBehaviour {
	public string BannerAdmob;
	public string BannerAdmob_IOS;

	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("ad") == 0) {
			Prime31.AdMobAndroid.createBanner (BannerAdmob, Prime31.AdMobAndroidAd.smartBanner, Prime31.AdMobAdPlacement.BottomCenter);
		}
	} 
}
