/*
 * Requests an AdMob interstitial at scene start and waits until it is loaded. It then shows the ad
 * only if the "ad" preference is 0 and the chance roll allowed it, and the very first run never
 * shows one.
 */
using UnityEngine;
using System.Collections;

public class FullAD : MonoBehaviour {
	public bool ActiveAds;
	public int PersentAds;
	public string InterstitalADMOB;
	public string InterstitalADMOB_ios;

	void CheckFirstAdmob(){
		if (PlayerPrefs.GetInt ("FIRSTADMOB") == 0) {
			ActiveAds = false;
			PlayerPrefs.SetInt("FIRSTADMOB",1);
		} else {
			// Random.Range with int arguments excludes 100, so num is 0 to 99 and the check passes
			// for PersentAds+1 of 100 values; for example, PersentAds 30 gives a 31% chance.
			int num = Random.Range(0,100);
			if(num <= PersentAds){
				ActiveAds = true;
			}else{
				ActiveAds = false;
			}
		}
	}

	// Use this for initialization
	void Start () {
		ActiveAds = true;
		// Overrides the true set just above; on the first launch it flips FIRSTADMOB to 1 and
		// disables the ad.
		CheckFirstAdmob ();
		Prime31.AdMobAndroid.requestInterstitial (InterstitalADMOB);
		StartCoroutine ("ReceiveAD");
	}

	IEnumerator ReceiveAD(){
		// Polls once per frame with no timeout, so the coroutine keeps waiting for as long as the
		// ad is not ready.
		while (!Prime31.AdMobAndroid.isInterstitialReady()) {
			yield return null;
		}
		
		if (PlayerPrefs.GetInt ("ad") == 0 && ActiveAds) {
			Prime31.AdMobAndroid.displayInterstitial();
		}
	}
}
