// Stand-in for the IGAWorks Android plug-in (analytics and coupons): analytics calls only log. The coupon
// server grants paid items, so here it always answers OnSendCouponFailed; only a test may call the other.
using UnityEngine;

namespace IgaworksUnityAOS
{
	public class IgaworksUnityPluginAOS
	{
		public delegate void onSendCouponSucceed (string msg, int itemKey, string itemName, long quantity);
		public delegate void onSendCouponFailed (string msg);

		public static onSendCouponSucceed OnSendCouponSucceed;
		public static onSendCouponFailed OnSendCouponFailed;

		public static void InitPlugin ()
		{
			Debug.Log ("Igaworks: InitPlugin");
		}

		public static class Common
		{
			public static void startSession ()
			{
				Debug.Log ("Igaworks: startSession");
			}

			public static void setUserId (string userId)
			{
				Debug.Log ("Igaworks: setUserId " + userId);
			}

			public static void endSession ()
			{
				Debug.Log ("Igaworks: endSession");
			}
		}

		public static class Adbrix
		{
			public static void firstTimeExperience (string name)
			{
				Debug.Log ("Igaworks: firstTimeExperience " + name);
			}
		}

		public static class Coupon
		{
			public static void showCouponDialog (bool isMessageShowing)
			{
				Debug.Log ("Igaworks: coupon dialog");
				OnSendCouponFailed?.Invoke ("coupon service is not available here");
			}
		}
	}
}
