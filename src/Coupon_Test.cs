/*
 * Receives coupon redemption results from the plugin's callbacks and turns them into rewards.
 * Start registers both handlers on static delegate fields. On success, the quantity decides
 * whether the reward goes through the shop's purchase path or is added directly as gems. tocou
 * opens the coupon dialog.
 */
using UnityEngine;

public class Coupon_Test : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// Assigning rather than adding replaces any handler set before, so only the most recently
		// started instance receives coupon results.
		IgaworksUnityAOS.IgaworksUnityPluginAOS.OnSendCouponSucceed = new IgaworksUnityAOS.IgaworksUnityPluginAOS.onSendCouponSucceed (mOnSendCouponSucceed);
		IgaworksUnityAOS.IgaworksUnityPluginAOS.OnSendCouponFailed = new IgaworksUnityAOS.IgaworksUnityPluginAOS.onSendCouponFailed (mOnSendCouponFailed);
	}
	
	private void mOnSendCouponSucceed (string msg, int itemKey, string itemName, long quantity)
	{
		// The comparisons and the message use this int copy, while the gem credit below adds the
		// full long quantity.
		int _num = (int)quantity;
		
		// Ten fixed quantities, 150 to 1050 in steps of 100, map to shop indices 0 to 9. For
		// example, 450 gives (450 - 150) / 100 = BuySuccess(3).
		if (_num == 150) {
			Shop_Script.instance.BuySuccess (0);
		} else if (_num == 250) {
			Shop_Script.instance.BuySuccess (1);
		} else if (_num == 350) {
			Shop_Script.instance.BuySuccess (2);
		} else if (_num == 450) {
			Shop_Script.instance.BuySuccess (3);
		} else if (_num == 550) {
			Shop_Script.instance.BuySuccess (4);
		} else if (_num == 650) {
			Shop_Script.instance.BuySuccess (5);
		} else if (_num == 750) {
			Shop_Script.instance.BuySuccess (6);
		} else if (_num == 850) {
			Shop_Script.instance.BuySuccess (7);
		} else if (_num == 950) {
			Shop_Script.instance.BuySuccess (8);
		} else if (_num == 1050) {
			Shop_Script.instance.BuySuccess (9);
		} else {
			// Any other quantity is credited as gems and saved at once. For example, 300 shows
			// "+300 " followed by the item name.
			Singleton<DataManager>.Instance.gameData.gem += quantity;
			Singleton<DataManager>.Instance.SaveData ();
			
			EffectManager.instance.SystemMessage ("+" + _num + " " + itemName, 8);
		}
	}

	private void mOnSendCouponFailed (string msg)
	{
		EffectManager.instance.SystemMessage ("FAIL : " + msg, 8);
	}

	void tocou ()
	{
		IgaworksUnityAOS.IgaworksUnityPluginAOS.Coupon.showCouponDialog (true);
	}
}
