// Stand-in for the Prime31 AdMob plug-in: no ad network here; it logs and remembers what is shown.
// An interstitial is ready once requested, and not again after it is displayed until requested again.
using UnityEngine;

namespace Prime31
{
	public enum AdMobAndroidAd { phone320x50, tablet300x250, tablet468x60, tablet728x90, smartBanner }

	public enum AdMobAdPlacement { TopLeft, TopCenter, TopRight, Centered, BottomLeft, BottomCenter, BottomRight }

	public static class AdMobAndroid
	{
		public static bool bannerShown;
		public static int interstitialsShown;
		static bool bannerMade;
		static bool interstitialReady;

		public static void createBanner (string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement)
		{
			Debug.Log ("AdMob: banner " + adUnitId + " (" + type + ", " + placement + ")");
			bannerMade = true;
			bannerShown = true;
		}

		public static void destroyBanner ()
		{
			Debug.Log ("AdMob: banner destroyed");
			bannerMade = false;
			bannerShown = false;
		}

		public static void hideBanner (bool hide)
		{
			Debug.Log ("AdMob: banner " + (hide ? "hidden" : "shown"));
			bannerShown = bannerMade && !hide;
		}

		public static void requestInterstitial (string adUnitId)
		{
			Debug.Log ("AdMob: interstitial requested " + adUnitId);
			interstitialReady = true;
		}

		public static bool isInterstitialReady ()
		{
			return interstitialReady;
		}

		public static void displayInterstitial ()
		{
			if (!interstitialReady) {
				Debug.Log ("AdMob: no interstitial to display");
				return;
			}
			interstitialReady = false;
			interstitialsShown++;
			Debug.Log ("AdMob: interstitial displayed");
		}
	}
}
