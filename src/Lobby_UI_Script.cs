/*
 * Sets the lobby's bottom-button locks and red notice icons from the player's level and saved
 * data. Start fills the lock labels with unlock levels, computes the icons, then locks or unlocks
 * the buttons. Check_Red_Icon and Check_Btn_Unlock are public so other code can re-run them after
 * data changes. All thresholds come from Unlock_Lv_Manager.
 */
using UnityEngine;

public class Lobby_UI_Script : MonoBehaviour {

	public static Lobby_UI_Script instance;

	public BoxCollider BTN_BOT_COLLIDER_ARMOR;
	public GameObject BTN_BOT_LOCKIMG_ARMOR;
	
	public BoxCollider BTN_BOT_COLLIDER_CRAFT;
	public GameObject BTN_BOT_LOCKIMG_CRAFT;
	
	public BoxCollider BTN_BOT_COLLIDER_SKILL;
	public GameObject BTN_BOT_LOCKIMG_SKILL;
	
	public BoxCollider BTN_BOT_COLLIDER_MINE;
	public GameObject BTN_BOT_LOCKIMG_MINE;
	
	//--------------------------------------
	//-----------레드 아이콘------------
	//--------------------------------------
	
	public GameObject RedIcon_Shop;
	/// <summary>
	/// Each of these flags collects one icon's conditions during a single Check_Red_Icon pass, and
	/// the pass resets them at its start.
	/// </summary>
	private bool Bool_RI_Shop;
	
	public GameObject RedIcon_mShop;
	private bool Bool_RI_mShop;

	public GameObject RedIcon_Mine;
	private bool Bool_RI_Mine;
	
	//--------------------------------------
	//-----------레벨 라벨------------
	//--------------------------------------
	
	public UILabel Label_Lock_Lv_Armor;
	
	public UILabel Label_Lock_Lv_Craft;
	
	public UILabel Label_Lock_Lv_Skill;
	
	public UILabel Label_Lock_Lv_Mine;
	
	

	void Awake () {
	
		instance = this;
	
	}
	
	void Start () {
		Check_Label_Lv();
		
		Check_Red_Icon ();
		
		Check_Btn_Unlock ();
	}

	private void Check_Label_Lv(){
		int _Lv = Singleton<DataManager>.Instance.gameData.playerLevel;
		
		Label_Lock_Lv_Armor.text = "Lv." + Unlock_Lv_Manager.instance.LV_0_ARMOR;
		
		Label_Lock_Lv_Craft.text = "Lv." + Unlock_Lv_Manager.instance.LV_1_CRAFT;
		
		Label_Lock_Lv_Skill.text = "Lv." + Unlock_Lv_Manager.instance.LV_2_SKILL;

		Label_Lock_Lv_Mine.text = "Lv." + Unlock_Lv_Manager.instance.LV_3_MINE;
	}
	
	public void Check_Red_Icon(){
		
		int _Lv = Singleton<DataManager>.Instance.gameData.playerLevel;
		
		//레드 아이콘 : R_I
		Bool_RI_Shop = false;
		// Clears every icon first so an icon from an earlier call does not stay when its condition
		// no longer holds.
		RedIcon_Shop.SetActive (false);
		
		Bool_RI_mShop = false;
		RedIcon_mShop.SetActive (false);

		Bool_RI_Mine = false;
		RedIcon_Mine.SetActive (false);
		
		//광산이 풀렸는데 캐지 않은 골드가 일정 조건 이상이면 레드 아이콘 활성화
		if(_Lv >= Unlock_Lv_Manager.instance.LV_3_MINE){
			// The mine icon turns on once the unclaimed amount reaches or passes the maximum, and
			// only after the mine level is reached.
			if(MineManager.Instance.GetGem >= MineManager.Instance.MaxGetGem){
				Bool_RI_Mine = true;
			}else{
				Bool_RI_Mine = false;
			}
		}
		
		//레벨에 도달하고 유료 상품이 한활일 시 활성화
		//Shop_New_Item
		//--------------------Shop---------------------------
		if (_Lv >= Unlock_Lv_Manager.instance.LV_4_SHOP) {
			// Stream flag 3 drives the shop icon and flag 2 drives the mShop icon.
			if(DataStream_PFB.instance.Stream_On [3]){
				Bool_RI_Shop = true;
			}
		}

		//유료 상품을 구매하여 새로 출시된 물품이 판매중일 시 활성화
		if(Singleton<DataManager>.Instance.gameData.INAPP[7] > 0){
			for(int i = 0 ; i <4 ; i++){
				int _goallv = DataBaseScript.instance.Get_GoalPack_Lv(i);

				if(_Lv >= _goallv){
					if(!Singleton<DataManager>.Instance.gameData.GOALPACK_END[i]){
						Bool_RI_Shop = true;
					}
				}
			}
		}

		
		//--------------------mShop---------------------------
		if(_Lv >= Unlock_Lv_Manager.instance.LV_4_SHOP){
			if(DataStream_PFB.instance.Stream_On [2]){
				Bool_RI_mShop = true;
			}

			//강화가능할때
			for(int i = 20 ; i <23 ; i++){
				int _up_lv = Singleton<DataManager>.Instance.gameData.Upgrade_Ability_Lv [ i ];
				
				//강화 가격
				int _ins_need = DataBaseScript.instance.GetData_Price_Upgrade_Pupple(i,_up_lv);
				
				//소지한 퍼플젬
				double _ins_have = Singleton<DataManager>.Instance.gameData.b_coin ;
				
				//강화가격보다 소자가 퍼플젬 많고 , 현재강화레벨이 최대강화레벨보다 낮을때 강화버튼 On
				if(_ins_need <= _ins_have && _up_lv < DataBaseScript.instance.GetData_MaxLv_Upgrade_Pupple (i)) {
					Bool_RI_mShop = true;
				}
			}
			
			// Item box slots 1 to 5 are checked; index 0 is skipped.
			for(int i = 1 ; i < 6 ; i ++){
				if(Singleton<DataManager>.Instance.gameData.ITEM_BOX[i] > 0){
					Bool_RI_mShop = true;
				}
			}
		}
		
		
		
		
		//---------------------선별적용--------------------------
		if(Bool_RI_Shop){
			// The level is checked again here because the goal-pack path can set the flag below
			// LV_4_SHOP, and the icon must still stay hidden then.
			if(_Lv >= Unlock_Lv_Manager.instance.LV_4_SHOP){
				RedIcon_Shop.SetActive(true);
			}else{
				RedIcon_Shop.SetActive(false);
			}
		}else{
			RedIcon_Shop.SetActive(false);
		}

		if(Bool_RI_mShop){
			if(_Lv >= Unlock_Lv_Manager.instance.LV_4_SHOP){
				RedIcon_mShop.SetActive(true);
			}else{
				RedIcon_mShop.SetActive(false);
			}
		}else{
			RedIcon_mShop.SetActive(false);
		}

		if(Bool_RI_Mine){
			if(_Lv >= Unlock_Lv_Manager.instance.LV_3_MINE){
				RedIcon_Mine.SetActive(true);
			}else{
				RedIcon_Mine.SetActive(false);
			}
		}else{
			RedIcon_Mine.SetActive(false);
		}
	}

	public void Check_Btn_Unlock(){
		
		int _Lv = Singleton<DataManager>.Instance.gameData.playerLevel;

		// Locks every button first, then unlocks each one whose threshold is met. The four checks
		// are independent, so any mix of locked and open buttons can result.
		BTN_BOT_LOCKIMG_ARMOR.SetActive (true);
		BTN_BOT_COLLIDER_ARMOR.enabled = false;

		BTN_BOT_LOCKIMG_CRAFT.SetActive (true);
		BTN_BOT_COLLIDER_CRAFT.enabled = false;

		BTN_BOT_LOCKIMG_SKILL.SetActive (true);
		BTN_BOT_COLLIDER_SKILL.enabled = false;

		BTN_BOT_LOCKIMG_MINE.SetActive (true);
		BTN_BOT_COLLIDER_MINE.enabled = false;

		if (_Lv >= Unlock_Lv_Manager.instance.LV_0_ARMOR) {
			BTN_BOT_LOCKIMG_ARMOR.SetActive (false);
			BTN_BOT_COLLIDER_ARMOR.enabled = true;
		}
		
		if (_Lv >= Unlock_Lv_Manager.instance.LV_1_CRAFT) {
			BTN_BOT_LOCKIMG_CRAFT.SetActive (false);
			BTN_BOT_COLLIDER_CRAFT.enabled = true;
		}
		
		if (_Lv >= Unlock_Lv_Manager.instance.LV_2_SKILL) {
			BTN_BOT_LOCKIMG_SKILL.SetActive (false);
			BTN_BOT_COLLIDER_SKILL.enabled = true;
		}
		
		if (_Lv >= Unlock_Lv_Manager.instance.LV_3_MINE) {
			BTN_BOT_LOCKIMG_MINE.SetActive (false);
			BTN_BOT_COLLIDER_MINE.enabled = true;
		}
	}
}
