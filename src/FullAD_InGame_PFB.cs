using UnityEngine;
using System.Collections;

/// <summary>
/// Kept across scenes: the AdMob banner and the interstitial, none of them when "ad" is 1.
/// </summary>
public class FullAD_InGame_PFB : MonoBehaviour {
	public static FullAD_InGame_PFB instance;

	public string BannerAdmob;
	public string InterstitalADMOB;
	public int PersentAds;
	public bool ActiveAds;

	void Awake () {
		instance = this;
		DontDestroyOnLoad (this);
	}

	public void OutBanner () {
		if (PlayerPrefs.GetInt ("ad") == 0) {
			Prime31.AdMobAndroid.createBanner (BannerAdmob, Prime31.AdMobAndroidAd.smartBanner, Prime31.AdMobAdPlacement.BottomCenter);
		}
	}

	public void HideBanner () {
		if (PlayerPrefs.GetInt ("ad") == 0) {
			Prime31.AdMobAndroid.destroyBanner ();
		}
	}

	/// <summary>
	/// As FullAD: never the first time, then PersentAds+1 percent of the time.
	/// </summary>
	public void View_Ads () {
		if (PlayerPrefs.GetInt ("ad") == 1) {
			return;
		}
		if (PlayerPrefs.GetInt ("FIRSTADMOB") == 0) {
			ActiveAds = false;
			PlayerPrefs.SetInt ("FIRSTADMOB", 1);
		} else {
			int num = Random.Range (0, 100);
			ActiveAds = num <= PersentAds;
		}
		if (ActiveAds) {
			Prime31.AdMobAndroid.requestInterstitial (InterstitalADMOB);
			StartCoroutine ("ReceiveAD");
		}
	}

	IEnumerator ReceiveAD () {
		// Polls every frame until the ad has loaded.
		while (!Prime31.AdMobAndroid.isInterstitialReady ()) {
			yield return null;
		}
		Prime31.AdMobAndroid.displayInterstitial ();
	}
}
