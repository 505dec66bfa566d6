/*
 * At scene start, reports a first-time-experience event to the tracking plugin, labeled with the
 * selected store.
 */
using UnityEngine;


public class Store_Tracking : MonoBehaviour {
	public enum STORE_{
		GOOGLE_APPSTORE = 0,
		NAVER_APPSTORE = 1,
		AMAZON_APPSTORE = 2,
		ONE_STROE = 3,
		CHINA_STORE = 4,
		MOOBANGO_STORE = 5,
	}
	public STORE_ Store_Infor;
	// Use this for initialization
	void Start(){
		// Concatenating with "" turns the enum into its name; for example, GOOGLE_APPSTORE becomes
		// the string "GOOGLE_APPSTORE".
		IgaworksUnityAOS.IgaworksUnityPluginAOS.Adbrix.firstTimeExperience (Store_Infor+"");
	}
}
