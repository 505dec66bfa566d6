/*
 * Runs the weapon draw shop: draws paid with gold, gems or star boxes, free draws rewarded by
 * video, and raid tickets bought with gems or earned by video. Each draw finds the first empty
 * inventory slot, rolls a weapon id, spawns a result popup, records the weapon and saves. While a
 * popup is open, State_WeaponDraw is 1 and Update hides the shop UI until the popup's
 * Weapon_Draw_Item resets it to 0. Video rewards arm DataStream_PFB entries 1, 2 and 4, which
 * drive the buttons and countdown labels.
 */
using UnityEngine;
using System.Collections;

public class Weapon_Draw : MonoBehaviour {
	/// <summary>
	/// Set in Awake, so other objects can use it from their own Start.
	/// </summary>
	public static Weapon_Draw instance;
	public int Price_Normal;
	public int Price_Primium;
	public int Price_Primium_10x;
	public UILabel Label_Price_Primium;
	public GameObject WeaponDrawOb;
	public GameObject WeaponDrawOb_10x;

	public GameObject SHOPUI;
	/// <summary>
	/// A value of 0 shows SHOPUI and 1 hides it; any other value leaves it as it is.
	/// </summary>
	public int State_WeaponDraw;

	public GameObject BTN_VIDEO_WEAPON;
	public GameObject BTN_VIDEO_WEAPON_END;
	public UILabel Label_VIDEO_WEAPON_Time;

	public GameObject BTN_VIDEO_WEAPON_2;
	public GameObject BTN_VIDEO_WEAPON_END_2;
	public UILabel Label_VIDEO_WEAPON_Time_2;
	
	public GameObject BTN_VIDEO_TICKET;
	public GameObject BTN_VIDEO_TICKET_END;
	public UILabel Label_VIDEO_TICKET_Time; 

	void Awake(){
		instance = this;
	}

	// Use this for initialization
	void Start () {
		Label_Price_Primium.text = "" + Price_Primium;

		SetUI_Video ();
	}

	/// <summary>
	/// For each of entries 1, 2 and 4, Stream_On true shows the usable video button and hides its
	/// END counterpart, and false does the reverse. It must be called again after Stream_On
	/// changes, because Update does not call it.
	/// </summary>
	public void SetUI_Video(){
		//Weapon Video//
		if(DataStream_PFB.instance.Stream_On[1]){
			BTN_VIDEO_WEAPON.SetActive(true);
			BTN_VIDEO_WEAPON_END.SetActive(false);
		} else{
			BTN_VIDEO_WEAPON.SetActive(false);
			BTN_VIDEO_WEAPON_END.SetActive(true);
		}

		//Weapon Video 2//
		if(DataStream_PFB.instance.Stream_On[2]){
			BTN_VIDEO_WEAPON_2.SetActive(true);
			BTN_VIDEO_WEAPON_END_2.SetActive(false);
		} else{
			BTN_VIDEO_WEAPON_2.SetActive(false);
			BTN_VIDEO_WEAPON_END_2.SetActive(true);
		}
	
		//Raid Video Ticket//
		if(DataStream_PFB.instance.Stream_On[4]){
			BTN_VIDEO_TICKET.SetActive(true);
			BTN_VIDEO_TICKET_END.SetActive(false);
		} else{
			BTN_VIDEO_TICKET.SetActive(false);
			BTN_VIDEO_TICKET_END.SetActive(true);
		}
	}

	/// <summary>
	/// Writes a countdown label only while that entry's Stream_On is false, passing Stream_Time
	/// through SecondToTime.
	/// </summary>
	void SetUI_Stream(){
		if(!DataStream_PFB.instance.Stream_On[1]){
			Label_VIDEO_WEAPON_Time.text = "" + DataBaseScript.instance.SecondToTime((int)DataStream_PFB.instance.Stream_Time[1]);
		} 

		if(!DataStream_PFB.instance.Stream_On[2]){
			Label_VIDEO_WEAPON_Time_2.text = "" + DataBaseScript.instance.SecondToTime((int)DataStream_PFB.instance.Stream_Time[2]);
		}

		if(!DataStream_PFB.instance.Stream_On[4]){
			Label_VIDEO_TICKET_Time.text = "" + DataBaseScript.instance.SecondToTime((int)DataStream_PFB.instance.Stream_Time[4]);
		}
	}

	// Update is called once per frame
	void Update () {
		switch(State_WeaponDraw){
		case 0 :
			SHOPUI.SetActive(true);
			break;
		case 1 :
			SHOPUI.SetActive(false);
			break;
		}
		SetUI_Stream ();
	}

	IEnumerator Drawing(){
		// Makes the next Update hide the shop UI, which stays hidden until the popup resets the
		// state.
		State_WeaponDraw = 1;
		yield return new WaitForSeconds(7);
	}

	/// <summary>
	/// Returns the index of the first zero in WeaponHave; later zeros are ignored because boolarray
	/// latches. For example, {3,7,0,0,…} gives 2. With no zero it returns 1, but every caller first
	/// requires WeaponHave[99] or [90] to be zero, so from them a zero is always found.
	/// </summary>
	int CheckArray_Weapon(){
		int now_array = 1;
		bool boolarray = false;
		for (int i=0; i<Singleton<DataManager>.Instance.gameData.WeaponHave.Length; i++) {
			if(Singleton<DataManager>.Instance.gameData.WeaponHave[i] == 0 && boolarray==false ){
				now_array = i;
				boolarray = true;
			}
		}
		return now_array;
	}

	/// <summary>
	/// Free draw used by the video rewards. It takes the same steps as todraw_n with no cost and
	/// saves only locally, with no cloud save. If slot 99 is taken, it does nothing and shows no
	/// message.
	/// </summary>
	public void todraw_unityads(){
		if(Singleton<DataManager>.Instance.gameData.WeaponHave[99]==0){
			int now_array = CheckArray_Weapon ();
			int i = DataBaseScript.instance.DrawNormal();
			GameObject so = Instantiate (WeaponDrawOb)as GameObject;
			// Goes to every component on the spawned popup, where Weapon_Draw_Item.SetUI_Weapon
			// fills in the number, stars, sprite and glow; if there is no receiver, nothing fails.
			so.SendMessage ("SetUI_Weapon",i,SendMessageOptions.DontRequireReceiver);
			StartCoroutine("Drawing");
			Singleton<DataManager>.Instance.gameData.WeaponHave[now_array] = i;
			Singleton<DataManager>.Instance.gameData.Book_Weapon[i] = true;
			Singleton<DataManager>.Instance.SaveData();
		}
	}

	/// <summary>
	/// Gold draw: requires slot 99 to be empty and at least Price_Normal gold, otherwise it shows
	/// message 173 or 159. On success it deducts the price, stores the id in the first empty slot,
	/// marks it in Book_Weapon, then saves locally and to the cloud.
	/// </summary>
	void todraw_n(){
		if(Singleton<DataManager>.Instance.gameData.WeaponHave[99]==0){
			if(Singleton<DataManager>.Instance.gameData.gold >= Price_Normal){
				int now_array = CheckArray_Weapon ();
				int i = DataBaseScript.instance.DrawNormal();
				GameObject so = Instantiate (WeaponDrawOb)as GameObject;
				so.SendMessage ("SetUI_Weapon",i,SendMessageOptions.DontRequireReceiver);
				StartCoroutine("Drawing");
				Singleton<DataManager>.Instance.gameData.gold -= Price_Normal;
				Singleton<DataManager>.Instance.gameData.WeaponHave[now_array] = i;
				Singleton<DataManager>.Instance.gameData.Book_Weapon[i] = true;
				Singleton<DataManager>.Instance.SaveData();
				Singleton<DataManager>.Instance.SaveData_Cloud();
			}else{
				string message = DataTableManager.Instance.GetLanguageData(159);
				EffectManager.instance.SystemMessage(message, 2);
			}
		}else{
			string message = DataTableManager.Instance.GetLanguageData(173);
			EffectManager.instance.SystemMessage(message, 2);
		}
	}
	/// <summary>
	/// Works like todraw_n but uses gems, Price_Primium and DrawPremium, and shows message 160 when
	/// gems are short.
	/// </summary>
	void todraw_p(){
		if(Singleton<DataManager>.Instance.gameData.WeaponHave[99]==0){
			if(Singleton<DataManager>.Instance.gameData.gem >= Price_Primium){
				int now_array = CheckArray_Weapon ();
				int i = DataBaseScript.instance.DrawPremium();
				GameObject so = Instantiate (WeaponDrawOb)as GameObject;
				so.SendMessage ("SetUI_Weapon",i,SendMessageOptions.DontRequireReceiver);
				StartCoroutine("Drawing");
					Singleton<DataManager>.Instance.gameData.gem -= Price_Primium;
					Singleton<DataManager>.Instance.gameData.WeaponHave[now_array] = i;
					Singleton<DataManager>.Instance.gameData.Book_Weapon[i] = true;
					Singleton<DataManager>.Instance.SaveData();
					Singleton<DataManager>.Instance.SaveData_Cloud();
			}else{
				string message = DataTableManager.Instance.GetLanguageData(160);
				EffectManager.instance.SystemMessage(message, 2);
			}
		}else{
			string message = DataTableManager.Instance.GetLanguageData(173);
			EffectManager.instance.SystemMessage(message, 2);
		}
	}

	void todraw_p_10x(){
		// Checks slot 90 instead of 99; the ten results fill consecutive slots from the first
		// empty one, so a first empty slot of 40 fills slots 40 to 49.
		if(Singleton<DataManager>.Instance.gameData.WeaponHave[90]==0){
			if(Singleton<DataManager>.Instance.gameData.gem >= Price_Primium_10x){
				int now_array = CheckArray_Weapon ();
				// All ten ids are rolled before the popup is spawned, so the whole array goes to
				// SetWeapon_10x in a single message.
				int[] i = new int[10];

					for(int a=0; a<10; a++){
						i[a]= DataBaseScript.instance.DrawPremium();
					}


				GameObject so = Instantiate (WeaponDrawOb_10x)as GameObject;
				so.SendMessage ("SetWeapon_10x",i,SendMessageOptions.DontRequireReceiver);
				StartCoroutine("Drawing");
					Singleton<DataManager>.Instance.gameData.gem -= Price_Primium_10x;
					for (int j=0; j<10; j++){
						Singleton<DataManager>.Instance.gameData.WeaponHave[j+now_array] = i[j];
						Singleton<DataManager>.Instance.gameData.Book_Weapon[i[j]] = true;
					}
					Singleton<DataManager>.Instance.SaveData();
					Singleton<DataManager>.Instance.SaveData_Cloud();
			}else{
				string message = DataTableManager.Instance.GetLanguageData(160);
				EffectManager.instance.SystemMessage(message, 2);
			}
		}else{
			string message = DataTableManager.Instance.GetLanguageData(173);
			EffectManager.instance.SystemMessage(message, 2);
		}
	}

	void todraw_star(int star_){
		if(Singleton<DataManager>.Instance.gameData.WeaponHave[99]==0){
			// Spends one box of the given star from ITEM_BOX; with none left, nothing happens and
			// no message is shown.
			if(Singleton<DataManager>.Instance.gameData.ITEM_BOX[star_] >= 1){
				int now_array = CheckArray_Weapon ();
				int i = DataBaseScript.instance.Draw_With_Star(star_);
				GameObject so = Instantiate (WeaponDrawOb)as GameObject;
				so.SendMessage ("SetUI_Weapon",i,SendMessageOptions.DontRequireReceiver);
				StartCoroutine("Drawing");
					Singleton<DataManager>.Instance.gameData.ITEM_BOX[star_] --;
					Singleton<DataManager>.Instance.gameData.WeaponHave[now_array] = i;
					Singleton<DataManager>.Instance.gameData.Book_Weapon[i] = true;
					Singleton<DataManager>.Instance.SaveData();
					Singleton<DataManager>.Instance.SaveData_Cloud();

				Upgrade_Script.instance.Check_Red_Icon();
			}
		}else{
			string message = DataTableManager.Instance.GetLanguageData(173);
			EffectManager.instance.SystemMessage(message, 2);
		}
	}

	void ViewViedeo_weapon(){
		if(Singleton<DataManager>.Instance.gameData.WeaponHave[99]==0){
			// When INAPP[4] is nonzero, the video is skipped and the reward is granted directly.
			if(Singleton<DataManager>.Instance.gameData.INAPP[4]==0){
				UnityAds_Cymelix_game.instance.ViewViedeo_Weapon();
			}else{
				view_end_weapon();
			}
		}else{
			string message = DataTableManager.Instance.GetLanguageData(173);
			EffectManager.instance.SystemMessage(message, 2);
		}
	}

	/// <summary>
	/// Grants a free draw, then arms entry 1 with Stream_Time 600 and Stream_On false, saves the
	/// timers, and swaps the buttons so the countdown label shows.
	/// </summary>
	public void view_end_weapon(){
		instance.todraw_unityads();

		DataStream_PFB.instance.Stream_Time[1] = 600;
		DataStream_PFB.instance.Stream_On[1] = false;
		DataStream_PFB.instance.Save_Data_Time_With_Save();

		SetUI_Video();
	}

	void ViewViedeo_weapon_2(){
		if(Singleton<DataManager>.Instance.gameData.WeaponHave[99]==0){
			// Unlike the first video button, this one grants the reward directly without playing a
			// video.
			view_end_weapon_2();
		}else{
			string message = DataTableManager.Instance.GetLanguageData(173);
			EffectManager.instance.SystemMessage(message, 2);
		}
	}

	/// <summary>
	/// Does the same as view_end_weapon for entry 2 and then also runs Check_Red_Icon.
	/// </summary>
	public void view_end_weapon_2(){
		instance.todraw_unityads();
		
		DataStream_PFB.instance.Stream_Time[2] = 600;
		DataStream_PFB.instance.Stream_On[2] = false;
		DataStream_PFB.instance.Save_Data_Time_With_Save();
		
		SetUI_Video();
	
		Upgrade_Script.instance.Check_Red_Icon();
	}
	
	void ViewViedeo_ticket(){
		if(Singleton<DataManager>.Instance.gameData.INAPP[4]==0){
			UnityAds_Cymelix_game.instance.ViewViedeo_Ticket();
		}else{
			view_end_ticket();
		}
	}

	/// <summary>
	/// Adds one raid ticket, saves locally, plays sound 1, shows message 171 and effect box 0, then
	/// arms entry 4 with Stream_Time 1500.
	/// </summary>
	public void view_end_ticket(){
		Singleton<DataManager>.Instance.gameData.RaidTicket ++;
		Singleton<DataManager>.Instance.SaveData ();
		EffectManager.instance.AudioPlay (1);
		string message =""+ DataTableManager.Instance.GetLanguageData(171);
		EffectManager.instance.SystemMessage(message, 1);
		
		UIEF_P_Script.instance.Make_EF_Box(0);
		
		DataStream_PFB.instance.Stream_Time[4] = 1500;
		DataStream_PFB.instance.Stream_On[4] = false;
		DataStream_PFB.instance.Save_Data_Time_With_Save();
		
		SetUI_Video();
	}

	void buy_ticket(){
		// Charges a fixed 100 gems per ticket; with fewer gems, nothing happens and no message
		// appears.
		if(Singleton<DataManager>.Instance.gameData.gem >= 100){
			Singleton<DataManager>.Instance.gameData.gem -= 100;
			Singleton<DataManager>.Instance.gameData.RaidTicket ++;
			Singleton<DataManager>.Instance.SaveData ();
			EffectManager.instance.AudioPlay (1);
			string message =""+ DataTableManager.Instance.GetLanguageData(171);
			EffectManager.instance.SystemMessage(message, 1);
			
		UIEF_P_Script.instance.Make_EF_Box(0);
		}
	}
}
