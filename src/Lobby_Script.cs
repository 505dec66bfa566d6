/*
 * Drives the lobby scene. Lobby_State selects which single panel is active; buttons change it or
 * load other scenes, and option buttons store settings in PlayerPrefs. Start runs one-time checks
 * for frame rate, option sprites, the first-visit camera, achievement array size, language
 * buttons, review URL and VIP button. Update handles Escape and reapplies the panel layout every
 * frame. Cloud save and load switch to the loading panel (state 5) and rely on the saveend,
 * loadend and error or cancel callbacks to return to state 0.
 */
using UnityEngine;
using System.Collections;

public class Lobby_Script : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so the last awakened lobby wins. Other scripts, such as PlayerInfor, write
	/// Lobby_State through it.
	/// </summary>
	public static Lobby_Script instance;

	public string URL_FACEBOOK;
	public string URL_COMMU;
	/// <summary>
	/// Hidden in the inspector because Check_URL_VIP overwrites it from Main_Vip on Start.
	/// </summary>
	[HideInInspector]public string URL_REVIEW;
	public string URL_NAVER;

	public GameObject PLAYER3DOB;

	public GameObject UI_NORMAL;
	public GameObject UI_OPTION;
	public GameObject UI_GPC;
	public GameObject UI_REVIEW;
	public GameObject UI_EXIT;
	public GameObject UI_Loading;

	public GameObject UI_R_SAVE;
	public GameObject UI_R_LOAD;
	public GameObject UI_NULL;





	public UISprite SPRITE_BGM;
	public UISprite SPRITE_EFFECT;
	public GameObject[] UI_Select_Language;
	public UISprite[] SPRITE_FPS;

	/// <summary>
	/// Panel index read by SetUI each frame: 0 normal, 1 option, 2 GPC, 3 review, 4 exit, 5
	/// loading, 6 save, 7 load, 8 null. Any other value matches no case, so the panels stay as they
	/// were.
	/// </summary>
	[HideInInspector]public int Lobby_State;

	public Animation Ani_Cam;
	
	/// <summary>
	/// Two entries: [0] is shown while the VIP item is unclaimed, [1] once it has been claimed.
	/// </summary>
	public GameObject[] BTN_VIP;

	public void toget_vip()
	{
		// The flag is set before the gems are added, so the single SaveData stores both the claim
		// and the 500 gems.
		Singleton<DataManager>.Instance.gameData.GET_VIP_ITEM = true;
		
		Singleton<DataManager>.Instance.gameData.gem += 500;
		Singleton<DataManager>.Instance .SaveData ();
		SetUI_Vip ();
		EffectManager.instance.SystemMessage_Gem("+500");
		EffectManager.instance.AudioPlay(1);
	}
	
	/// <summary>
	/// Toggles the two VIP buttons from the saved flag, so exactly one of them is visible.
	/// </summary>
	private void SetUI_Vip(){
		if (Singleton<DataManager>.Instance.gameData.GET_VIP_ITEM) {
			BTN_VIP[0].SetActive (false);
			BTN_VIP[1].SetActive (true);
		} else {
			BTN_VIP[0].SetActive (true);
			BTN_VIP[1].SetActive (false);
		}
	}

	void Awake () {

		// Assigned in Awake so that other scripts can use it from their own Start.
		instance = this;

	}

	// Use this for initialization
	void Start () {
		FrameManager.instance.SetFrame ();
		
		
		
		
		Check_UI_SPRITE ();
		
		CamFirst ();
		CheckUpdate ();
		CheckKorean ();
		CheckFBLike ();
		
		Check_Language_Btn ();
		
		// Needs Main_Vip.instance to exist when the lobby starts.
		Check_URL_VIP();
		SetUI_Vip();
	}

	private void Check_URL_VIP(){
		URL_REVIEW = Main_Vip.instance.URL_REVIEW_END;
	}
	
	private void Check_Language_Btn(){

		for (int i = 0; i < UI_Select_Language.Length; i++) {
			UI_Select_Language [i].SetActive (false);
		}

		// The stored language is used directly as an index, defaulting to 0 when unset, so it must
		// stay below the array length.
		UI_Select_Language [PlayerPrefs.GetInt ("Language")].SetActive (true);
	}
	
	private void CheckKorean(){
	}
	
	private void CheckFBLike(){
	}

	private void CheckUpdate(){
		// Any length other than 100 replaces the array with 100 false entries, dropping earlier
		// flags, and saves at once.
		if(Singleton<DataManager>.Instance.gameData.Achivement_Clear.Length != 100){
			Singleton<DataManager>.Instance.gameData.Achivement_Clear = new bool[100];
			Singleton<DataManager>.Instance .SaveData ();
		}else{
			
		}
	}

	private void CamFirst(){
		// FIRSTCAM stays 0 until this runs. Main_DataReset sets it back to 0, so the camera
		// animation plays only on the first lobby visit after that.
		if (PlayerPrefs.GetInt ("FIRSTCAM") == 0) {
			Ani_Cam.enabled = true;
		} else {
			Ani_Cam.enabled = false;
		}
		PlayerPrefs.SetInt ("FIRSTCAM", 1);
	}
	
	private void Check_UI_SPRITE(){
		//배경음
		if (PlayerPrefs.GetInt ("bgmoff") == 0) {
			SPRITE_BGM.spriteName = "BTN_ON";
		} else {
			SPRITE_BGM.spriteName = "BTN_OFF";
		}
		//효과음
		if (PlayerPrefs.GetInt ("effectoff") == 0) {
			SPRITE_EFFECT.spriteName = "BTN_ON";
		} else {
			SPRITE_EFFECT.spriteName = "BTN_OFF";
		}

		// Greys every FPS button, then colours the stored choice green. The fps value must be a
		// valid index.
		for (int i = 0; i < SPRITE_FPS.Length; i++) {
			SPRITE_FPS [i].color = Color.gray;
		}

		SPRITE_FPS [PlayerPrefs.GetInt ("fps")].color = Color.green;


	}
	// Update is called once per frame
	

	void Update () {
		// Escape toggles between normal (0) and exit (4), and returns from option (1) or GPC (2)
		// to 0. Other states ignore it. The banner comes out on entering exit and is hidden on
		// leaving.
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(Lobby_State == 0){
				Lobby_State = 4;
				
				FullAD_InGame_PFB.instance.OutBanner();
			}else if(Lobby_State == 4){
				Lobby_State = 0;
				
				FullAD_InGame_PFB.instance.HideBanner();
			}else if(Lobby_State == 1){
				Lobby_State = 0;
				
				FullAD_InGame_PFB.instance.HideBanner();
			}else if(Lobby_State == 2){
				Lobby_State = 0;
				
				FullAD_InGame_PFB.instance.HideBanner();
			}
		}
		
		// Runs every frame, so a Lobby_State change from a button or another script shows on the
		// next frame.
		SetUI();
	}

	void SetUI(){
		switch(Lobby_State){
		case 0:
			UI_NORMAL.SetActive(true);
			
			UI_OPTION.SetActive(false);
			UI_GPC.SetActive(false);
			UI_REVIEW.SetActive(false);
			UI_EXIT.SetActive(false);
			UI_Loading.SetActive(false);
			
			
			UI_R_SAVE.SetActive(false);
			UI_R_LOAD.SetActive(false);
			UI_NULL.SetActive(false);
			break;
		case 1:
			UI_OPTION.SetActive(true);
			
			UI_NORMAL.SetActive(false);
			UI_GPC.SetActive(false);
			UI_REVIEW.SetActive(false);
			UI_EXIT.SetActive(false);
			UI_Loading.SetActive(false);
			
			
			UI_R_SAVE.SetActive(false);
			UI_R_LOAD.SetActive(false);
			UI_NULL.SetActive(false);
			break;
		case 2:
			UI_GPC.SetActive(true);
			
			UI_NORMAL.SetActive(false);
			UI_OPTION.SetActive(false);
			UI_REVIEW.SetActive(false);
			UI_EXIT.SetActive(false);
			UI_Loading.SetActive(false);
			
			
			UI_R_SAVE.SetActive(false);
			UI_R_LOAD.SetActive(false);
			UI_NULL.SetActive(false);
			break;
		case 3:
			UI_REVIEW.SetActive(true);
			
			UI_NORMAL.SetActive(false);
			UI_OPTION.SetActive(false);
			UI_GPC.SetActive(false);
			UI_EXIT.SetActive(false);
			UI_Loading.SetActive(false);
			
			
			
			UI_NULL.SetActive(false);
			break;
		case 4:
			UI_EXIT.SetActive(true);
			
			UI_NORMAL.SetActive(false);
			UI_OPTION.SetActive(false);
			UI_GPC.SetActive(false);
			UI_REVIEW.SetActive(false);
			UI_Loading.SetActive(false);
			
			
			UI_R_SAVE.SetActive(false);
			UI_R_LOAD.SetActive(false);
			UI_NULL.SetActive(false);
			break;
		case 5:
			UI_Loading.SetActive(true);
			
			
			UI_NORMAL.SetActive(false);
			UI_OPTION.SetActive(false);
			UI_GPC.SetActive(false);
			UI_REVIEW.SetActive(false);
			UI_EXIT.SetActive(false);
			
			UI_R_SAVE.SetActive(false);
			UI_R_LOAD.SetActive(false);
			UI_NULL.SetActive(false);
			break;
		case 6:
			UI_R_SAVE.SetActive(true);
			
			UI_NORMAL.SetActive(false);
			UI_OPTION.SetActive(false);
			UI_GPC.SetActive(false);
			UI_REVIEW.SetActive(false);
			UI_EXIT.SetActive(false);
			UI_Loading.SetActive(false);
			
			UI_R_LOAD.SetActive(false);
			UI_NULL.SetActive(false);
			break;
		case 7:
			UI_R_LOAD.SetActive(true);
			
			UI_NORMAL.SetActive(false);
			UI_OPTION.SetActive(false);
			UI_GPC.SetActive(false);
			UI_REVIEW.SetActive(false);
			UI_EXIT.SetActive(false);
			UI_Loading.SetActive(false);
			
			UI_R_SAVE.SetActive(false);
			UI_NULL.SetActive(false);
			break;
		case 8:
			UI_NULL.SetActive(true);
			
			UI_NORMAL.SetActive(false);
			UI_OPTION.SetActive(false);
			UI_GPC.SetActive(false);
			UI_REVIEW.SetActive(false);
			UI_EXIT.SetActive(false);
			UI_Loading.SetActive(false);
			
			UI_R_SAVE.SetActive(false);
			UI_R_LOAD.SetActive(false);
			break;
		}
	}

	//---------------------------
	//-----버튼판단하기------
	//---------------------------
	void Btn_Lobby_(int i){
		EffectManager.instance.AudioPlay (0);
		
		// The index is stored as given; SetUI ignores values outside 0 to 8.
		Lobby_State = i;
	}

	void toweapon(){
		EffectManager.instance.AudioPlay (0);

		Application.LoadLevel ("5_Weapon");
	}
	void tochar(){
		EffectManager.instance.AudioPlay (0);

		Application.LoadLevel ("6_Character");
	}
	void toplay(){
		EffectManager.instance.AudioPlay (0);

		Application.LoadLevel ("15_Select");
	}

	void tofacebook(){
		EffectManager.instance.AudioPlay (0);
		
		Application.OpenURL(URL_FACEBOOK);
	}
	
	void tocommu(){
		EffectManager.instance.AudioPlay (0);
		
        // Language 1 opens URL_NAVER; every other language opens URL_COMMU.
        if (PlayerPrefs.GetInt("Language") == 1)
        {
            Application.OpenURL(URL_NAVER);
        }
        else
        {
            Application.OpenURL(URL_COMMU);
        }
	}
	
	void toreview(){
		EffectManager.instance.AudioPlay (0);
		
		Application.OpenURL(URL_REVIEW);
	}

	void tox(){
		EffectManager.instance.AudioPlay (0);
		
		Lobby_State = 0;
		
		FullAD_InGame_PFB.instance.HideBanner();
	}
	
	void toexit(){
		IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.endSession();
		//이륵 때 광고들을 다꺼주고 나감으로서 튕기진않는다.

		StartCoroutine ("EXITAPP");
	}

	//버튼클릭시  나가면 못나가는 경우가 발생하여 사운드가 넘기고 0.1초뒤 종료를 명령한다.
	IEnumerator EXITAPP(){
		yield return new WaitForSeconds(0.1f);
		
		Application.Quit();
	}

	
	void toachieve(){
		SocialManager.instance.ShowAchieves();
		
		EffectManager.instance.AudioPlay (0);
	}
	void toleader(){
		SocialManager.instance.ShowRanks();
		
		EffectManager.instance.AudioPlay (0);
	}
	//------------------------------
	//-----------옵션에 관련된 버튼---------
	//------------------------------
	void BTN_BGM(){
		// Flips the stored value between 0 and 1, refreshes the sprite, then asks the BGM manager
		// to apply it.
		if (PlayerPrefs.GetInt ("bgmoff") == 0) {
			PlayerPrefs.SetInt ("bgmoff", 1);
		} else {
			PlayerPrefs.SetInt ("bgmoff", 0);
		}

		Check_UI_SPRITE ();

		BGM_MANAGER.instance.SetBgm();
		
		EffectManager.instance.AudioPlay (0);

	}
	void BTN_EFFECT(){
		if (PlayerPrefs.GetInt ("effectoff") == 0) {
			PlayerPrefs.SetInt ("effectoff", 1);
		} else {
			PlayerPrefs.SetInt ("effectoff", 0);
		}

		Check_UI_SPRITE ();

		EffectManager.instance.AudioPlay (0);
	}
	void tofps(int i){
		EffectManager.instance.AudioPlay (0);
		
		// Stored before Check_UI_SPRITE, which reads this key to pick the green button.
		PlayerPrefs.SetInt ("fps", i);
		
		Check_UI_SPRITE ();
		
		FrameManager.instance.SetFrame();
	}


	void tocoupon(){
		EffectManager.instance.AudioPlay (0);

		// Stored before the scene load so the value is in place when the shop scene starts.
		PlayerPrefs.SetInt ("SHOP",5);
		Application.LoadLevel ("4_Shop");
	}

	void BTN_LANGUAGE(int i){
		EffectManager.instance.AudioPlay (0);
		
		PlayerPrefs.SetInt("Language",i);
		
		// Reloading the lobby runs Start again, so every language-dependent element is rebuilt.
		Application.LoadLevel("3_Lobby");
	}


	void tomine(){
		EffectManager.instance.AudioPlay (0);
		
		Application.LoadLevel("10_Mine");
	}
	void toupgrade(){
		EffectManager.instance.AudioPlay (0);
		
		Application.LoadLevel("11_Upgrade");
	}
	void toarmor(){
		EffectManager.instance.AudioPlay (0);
		
		Application.LoadLevel("12_Armor");
	}
	void toskill(){
		EffectManager.instance.AudioPlay (0);
		
		Application.LoadLevel("13_Skill");
	}
	void tocraft(){
		EffectManager.instance.AudioPlay (0);
		
		Application.LoadLevel("14_Craft");
	}

	void tobook(){
		EffectManager.instance.AudioPlay (0);
		
		Application.LoadLevel("16_Book");
	}

	void tolike(){
		EffectManager.instance.AudioPlay (0);

		Application.OpenURL (URL_FACEBOOK);

		// After 3.5 seconds WaitGetGem grants 15 gems only if FBLike is still 0. It then sets the
		// flag, so repeated taps give nothing more.
		StartCoroutine ("WaitGetGem");
	}

	IEnumerator WaitGetGem(){
		yield return new WaitForSeconds(3.5f);

		if (PlayerPrefs.GetInt ("FBLike") == 0) {
			PlayerPrefs.SetInt ("FBLike", 1);
			//넣어준다~
			Singleton<DataManager>.Instance.gameData.gem += 15;
			Singleton<DataManager>.Instance .SaveData ();
			EffectManager.instance.SystemMessage ("GET 15 GEM", 1);
			//보석넣어주고 저장, 팝업띄우고 ui바꾼됀다.

			EffectManager.instance.AudioPlay (1);
			CheckFBLike();

		}
	}

	//구글에 저장하고 불러오기
	void to_s_save()
	{
		EffectManager.instance .AudioPlay (0);
		Lobby_State = 6;
	}
	void to_s_load()
	{
		EffectManager.instance .AudioPlay (0);
		Lobby_State = 7;
	}
	void tosave(){
		// When not signed in, only authentication starts and the state stays put, so the player
		// must press save again. Otherwise the loading panel stays until saveend or saveend_error
		// returns to state 0.
		if (Prime31.PlayGameServices.isSignedIn ()) {
			
			Singleton<DataManager>.Instance.SaveData_Cloud();
			Lobby_State = 5;
		} else {
			Prime31.PlayGameServices.authenticate ();
		}
	}
	
	void saveend(){
		EffectManager.instance.SystemMessage ("Data Save(Complete)", 1);
		Lobby_State = 0;
	}
	void saveend_error(){
		EffectManager.instance.SystemMessage ("Save_Error", 2);
		Lobby_State = 0;
	}
	
	void toload_new(){
		// Shows the snapshot picker and holds the loading panel until loadend, an error callback
		// or load_cancel_new resets it. When not signed in, only authentication is attempted.
		if (Prime31.PlayGameServices.isSignedIn ()) {//로그인이 되어있다면
			
			Prime31.PlayGameServices.showSnapshotList (5, "Your Saved Games!", false, false);
			
			Lobby_State = 5;
		} else {//로그인 아직 안되어있니?
			
			Prime31.PlayGameServices.authenticate ();
		}
	}
	
	void load_data_new(){
		Prime31.PlayGameServices.loadSnapshot ("USERDATA_PFB");
		
	}
	void loadend(string getdata_){
		EffectManager.instance.SystemMessage ("Data Load(Complete)", 1);
		
		// The loaded string goes to LoadData_Cloud, then the lobby reloads so every panel is
		// rebuilt from the new data.
		Singleton<DataManager>.Instance.LoadData_Cloud (getdata_);

		Application.LoadLevel ("3_Lobby");
	}

	IEnumerator LoadWaitScene(){
		yield return new WaitForSeconds(1.5f);

		Application.LoadLevel ("3_Lobby");
	}

	void loadend_error(){
		EffectManager.instance.SystemMessage ("None_Data_Error", 2);
		Lobby_State = 0;
	}
	void loadend_error_2(){
		EffectManager.instance.SystemMessage ("Load_Error", 2);
		Lobby_State = 0;
	}
	
	void load_cancel_new(){
		Lobby_State = 0;
	}


	public void Open_New_Lv (int lv_ins_){
		// Thresholds are checked in this order and the first match wins, so two equal unlock
		// levels show only the earlier tutorial. A level matching none shows nothing.
		if (lv_ins_ == Unlock_Lv_Manager.instance.LV_BTN_SKILL_2) {
			EffectManager.instance.SystemMessage_Tuto_View(1);
		}else if (lv_ins_ == Unlock_Lv_Manager.instance.LV_BTN_SKILL_3) {
			EffectManager.instance.SystemMessage_Tuto_View(2);
		}else if (lv_ins_ == Unlock_Lv_Manager.instance.LV_0_ARMOR) {
			EffectManager.instance.SystemMessage_Tuto_View(3);
		}else if (lv_ins_ == Unlock_Lv_Manager.instance.LV_BTN_ULT) {
			EffectManager.instance.SystemMessage_Tuto_View(4);
		}else if (lv_ins_ == Unlock_Lv_Manager.instance.LV_BOSSRAID) {
			EffectManager.instance.SystemMessage_Tuto_View(5);
		}else if (lv_ins_ == Unlock_Lv_Manager.instance.LV_3_MINE) {
			EffectManager.instance.SystemMessage_Tuto_View(6);
		}else if (lv_ins_ == Unlock_Lv_Manager.instance.LV_1_CRAFT) {
			EffectManager.instance.SystemMessage_Tuto_View(7);
		}
	}



}
