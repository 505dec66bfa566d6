/*
 * Runs one in-game session. Awake builds the player's combat stats from the saved weapon, armor
 * and costume data, sends them to the player objects with SendMessage, and zeroes the run's reward
 * counters. Update then drives SETUI every frame, which switches the UI panels by GameState and
 * adds play time while playing. On the first frame of the clear (10) or over (9) state, SETUI runs
 * a one-time end sequence guarded by gameend. On clear, CheckItemGet fills the result item slots
 * from GETITEM_, and SetClear adds the rewards and stage progress to DataManager, saves, and may
 * restart automatically while the "play10x" counter is above zero. The navigation methods set
 * Time.timeScale back to 1 before loading another scene, because pausing sets it to 0.
 */
using UnityEngine;
using System;
using System.Collections;


public class GameScript : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so it points at the most recently awakened GameScript.
	/// </summary>
	public static GameScript instance;
    /// <summary>
    /// Becomes true once the clear or over sequence has run. SETUI runs every frame, so without
    /// this flag rewards would be saved again on every frame.
    /// </summary>
    bool        gameend;

    //PlayerData Get && Player_Use_For_Skill
    public static int        HP;
    /// <summary>
    /// Set equal to HP at the end of GETUSERDATA, after every bonus is added, so the HP label
    /// starts at full.
    /// </summary>
    public static int        MAX_HP;
    public static int        DAMAGE;
    public static int       DEFENSE;
    /// <summary>
    /// Taken directly from index 1 of the weapon data, with no bonuses.
    /// </summary>
    public static float     AT_SPEED;
    /// <summary>
    /// Index 4 of the weapon data, truncated to int.
    /// </summary>
    public static int        EF_TYPE;
    /// <summary>
    /// Armor data index 3 plus costume value index 3.
    /// </summary>
    public static int        MAGIC_CHANCE;

    /// <summary>
    /// A base of 6 raised by the armor and costume percentages; see GETUSERDATA for a worked
    /// example.
    /// </summary>
    public static float      MOVE_SPEED;

    //Play End Data
    public static int    GetGold;
    public static int    GetExp;

    /// <summary>
    /// Filled from DataGet_Ult_Coldtime in GETUSERDATA.
    /// </summary>
    public static int Ult_Max;
    [HideInInspector]
    public float Ult_Stream;
    [HideInInspector]
    public float FloatTime;

	public GameObject UI_GAME;
	public GameObject UI_PAUSE;
	public GameObject UI_CLEAR;
	public GameObject UI_OVER;
	public GameObject UI_JOYSTICK;

	public GameObject UI_CLEAR_1;
	public GameObject UI_OVER_1;

    public GameObject UI_JOYSTICK_BACK;
    public GameObject UI_ATTACKBTN;

	/// <summary>
	/// SetClear uses these four slots in order: normal book, rare book, weapon, b_coin. Each slot
	/// is hidden when its reward is zero.
	/// </summary>
	public GameObject[] UI_OB_GET_ITEMS_UP = new GameObject[4];

	/// <summary>
	/// Public so other objects can change it. SETUI and Update read it each frame, and DEATH sets
	/// it to 9.
	/// </summary>
	public int GameState;
    
    public GameObject Active_Ob_Enemy_Hp;
    public UISlider Bar_Enemy_Hp;
    public UILabel Label_Enemy_Hp;
    public UILabel Label_Enemy_Name;
    /// <summary>
    /// Current HP divided by max HP, in the 0 to 1 range used by the slider.
    /// </summary>
    float Float_Enemy_Hp;
    public GameObject Enemy_Ins_In;
    int int_enemy_hp_now;
    int int_enemy_hp_max;
    /// <summary>
    /// Seconds the enemy HP bar stays visible after the last SET_ENEMY_HP_BAR call.
    /// </summary>
    float Enemy_Bar_View_Time = 5f;
    /// <summary>
    /// Countdown that SETUI_BAR_ENEMY_HP lowers each frame. The bar is shown while this is above 0.
    /// </summary>
    float Stream_Enemy_Bar_View_Time;

    public UILabel 	Label_Hp;
	public UILabel 	Label_GetGold;
	public UILabel	Label_C_StageNum;
	public UILabel	Label_C_EXP;
	public UILabel	Label_C_GOLD;
	public UILabel 	Label_C_TIME;
    public UILabel  Label_C_B_COIN;

    public UILabel  Label_C_B_EXP;
    public UILabel  Label_C_B_GOLD;
    public GameObject Ob_Bonus;

    public GameObject Ob_Event;

    public UILabel Label_C_E_EXP;
    public UILabel Label_C_E_GOLD;

	/// <summary>
	/// Ten result slots for materials. Label, object and sprite share the slot index filled by
	/// CheckItemGet.
	/// </summary>
	public UILabel[] 		Label_C_GETITEM 	= new UILabel[10];
	public GameObject[] 	OB_C_GETITEM 		= new GameObject[10];
	public UISprite[] 		Sprite_C_GETITEM 	= new UISprite[10];
 
	/// <summary>
	/// SetClear writes indices 0 to 2, so it needs at least three entries.
	/// </summary>
	public UISprite[] 	Flame_Get_Wp;
    public UI2DSprite   Flame_Get_Wp_Glow;
    public UILabel		Label_Get_Wp;
	public GameObject 	Star_Ob_Get_Wp;
	public UISprite 	Sprite_Get_Wp;
	/// <summary>
	/// Moved by CheckItemGet so the row of item slots shifts with how many slots are used.
	/// </summary>
	public Transform 	GetItemPos;

    public UILabel      Label_Book_Normal;
    public UILabel      Label_Book_Rare;

	/// <summary>
	/// Count of each material collected this run, indexed by material id 0 to 99. The id also names
	/// the sprite "m_" + id.
	/// </summary>
	public int[] 	GETITEM_ 	= new int[100];
    /// <summary>
    /// Index 0 is the normal book count and index 1 is the rare book count, as read in SetClear and
    /// GET2XREWARD.
    /// </summary>
    public int[] GETITEM_2 = new int[100];
	/// <summary>
	/// Parallel arrays: the material id and its count for each of up to ten result slots.
	/// </summary>
	int[] 	getitem_i_get 		= new int[10];
	int[] 	getitem_i_number 	= new int[10];

    //ResultData
    public int GETITEM_WEAPON;  // 습등 아이템 종류
    public int GETITEM_WEAPON_STAR; // 습등 아이템 별 숫자
    public int GETITEM_B_COIN; //획득한 양

    public bool VIEW_DROP_ITEM;
    /// <summary>
    /// Number of result slots filled so far, capped at 10 by CheckItemGet.
    /// </summary>
    int getitem_type_all;

    //Btn
    public GameObject  NextBtn;

    /// <summary>
    /// Only the set matching Mode is switched on in Set_Start_Mode_Once.
    /// </summary>
    public GameObject[]	BTN_ON_MODE_0;
    public GameObject[]   BTN_ON_MODE_1;

    //play_System
    public GameObject   JS_Object;
    /// <summary>
    /// Receives the speed, attack-prefab and SetHp messages. Its position and rotation are also
    /// where hit-triggered skill objects are spawned.
    /// </summary>
    public GameObject   JS_PlayerOb;

    /// <summary>
    /// Spawn point for attack-triggered skill objects.
    /// </summary>
    public GameObject JS_Player_SkillPos;

    public GameObject JS_Player_SkillEfPos;

    //UI CHANGE CODE
    public UISprite Sprite_Auto;
    public UISprite Sprite_Auto_Potion;
    public UISlider Bar_Potion_Auto;
    public UISprite Sprite_OnOff_DT;
    public UISprite Sprite_OnOff_AutoPotion;
    public UILabel Label_Persent_AutoPotion;
    public UISprite Sprite_Cam_Btn;
    public UILabel Label_Cam_Numb;

    //DEBUFF2
    int ap1_per;
    int ap1_num;

    int ap2_per;
    int ap2_num;

    int hp1_per;
    int hp1_num;

    int hp2_per;
    int hp2_num;

    //system
    public int      NowStage;
    /// <summary>
    /// 0 labels the run as a stage and 1 as a boss raid, going by the text in SetClear.
    /// </summary>
    public int      Mode;
    public UILabel  Label_10x;

    private void Set10x_UI()
    {
        // Shows how many auto-repeat runs remain, e.g. a pref value of 7 gives "(7 / 10)". A value
        // of zero or below hides the label.
        if (PlayerPrefs.GetInt("play10x") > 0)
        {
            Label_10x.gameObject.SetActive(true);
            Label_10x.text = "(" + PlayerPrefs.GetInt("play10x") + " / 10)";
        }
        else
        {
            Label_10x.text = string.Empty;
            Label_10x.gameObject.SetActive(false);
        }
    }
    
    //결과창 오픈 후 아이템 리스트
    void CheckItemGet()
    {
        // Scans material ids from 99 down to 0, so higher ids take the earlier slots. After ten
        // kinds are found, later ids are skipped. Example: GETITEM_[40]=5 and GETITEM_[3]=2 give
        // slot 0 = id 40 ×5, slot 1 = id 3 ×2, and getitem_type_all = 2.
        for (int i = 99; i >= 0; i--)
            {
                if (getitem_type_all < 10 && GETITEM_[i] > 0)
                {
                    getitem_i_get[getitem_type_all] = i;                    
                    getitem_i_number[getitem_type_all] = GETITEM_[i];
                    getitem_type_all++;
                }
            }

            // All ten slots are written and hidden first. Unused slots still hold zeros, so they
            // stay off.
            for (int i = 0; i < 10; i++)
            {
                Sprite_C_GETITEM[i].spriteName = "m_" + getitem_i_get[i];
                Label_C_GETITEM[i].text = "" + getitem_i_number[i];

                OB_C_GETITEM[i].SetActive(false);
            }

            for (int i = 0; i < getitem_type_all; i++)
            {
                OB_C_GETITEM[i].SetActive(true);
            }

            // The row's x is 540 − 60 × count, so 2 items give 420 and 10 items give −60.
            GetItemPos.localPosition = new Vector3(getitem_type_all*-60 + 540,0,0);
    }
    
    void BannerOut()
    {
        FullAD_InGame_PFB.instance.OutBanner();
    }

    void BannerHide()
    {
        FullAD_InGame_PFB.instance.HideBanner();
    }

    void SetOver()
    {
       
    }

    /// <summary>
    /// Runs once on the first clear frame, after CheckItemGet. It fills the result labels, works
    /// out the upgrade and event bonuses, adds every reward to gameData, raises the best cleared
    /// stage, reports rank and achievements, and saves. Running it twice would add the rewards
    /// twice.
    /// </summary>
    void SetClear()
    {
        // Next is offered only when a higher stage exists than the one just cleared.
        if (Map_Manager.instance.MaxStageNumber > InGame_MapManager.instance.NowStage)
        {
            NextBtn.SetActive(true);
        }else
        {
            NextBtn.SetActive(false);
        }
      

        // A Mode other than 0 or 1 leaves the stage label text unchanged.
        switch (Mode)
        {
            case 0:
                Label_C_StageNum.text = "STAGE " + InGame_MapManager.instance.NowStage + " CLEAR";
                break;
            case 1:
                Label_C_StageNum.text = "BOSS RAID " + InGame_MapManager.instance.NowStage + " CLEAR";
                break;
        }

        Label_C_EXP.text     = "" + GetExp;
        Label_C_GOLD.text    = "" + GetGold;
        Label_C_TIME.text    = "" + (int)FloatTime;
        Label_C_B_COIN.text  = "" + GETITEM_B_COIN;

        Label_Book_Normal.text  = "" + GETITEM_2[0];
        Label_Book_Rare.text    = "" + GETITEM_2[1];

        // All four reward slots are switched on first, and the checks below hide the empty ones.
        UI_OB_GET_ITEMS_UP[0].SetActive(true);
		UI_OB_GET_ITEMS_UP[1].SetActive(true);
		UI_OB_GET_ITEMS_UP[2].SetActive(true);
        UI_OB_GET_ITEMS_UP[3].SetActive(true);

        // Check Null
        if (GETITEM_2[0] <= 0)
        {
            UI_OB_GET_ITEMS_UP[0].SetActive(false);
        }

        if (GETITEM_2[1] <= 0)
        {
            UI_OB_GET_ITEMS_UP[1].SetActive(false);
        }

        // A weapon id of 0 means no weapon dropped. Otherwise its rarity sets the star count and
        // the frame colors.
        if (GETITEM_WEAPON == 0)
        {
            UI_OB_GET_ITEMS_UP[2].SetActive(false);
        }else
        {
            int rarity = DataTableManager.Instance.refWeapon[GETITEM_WEAPON].ITEM_RARITY;
           
            Label_Get_Wp.text = "no." + GETITEM_WEAPON;
			Star_Ob_Get_Wp.SendMessage("SetStar", rarity, SendMessageOptions.DontRequireReceiver);
			Sprite_Get_Wp.spriteName = "S" + GETITEM_WEAPON;

			Flame_Get_Wp[0].color = DataBaseScript.instance.Get_Color_Star(rarity);
            Flame_Get_Wp[1].color = DataBaseScript.instance.Get_Color_Star(rarity);
            Flame_Get_Wp[2].color = DataBaseScript.instance.Get_Color_Star(rarity);
            // The third frame uses the same color at 30% alpha.
            Flame_Get_Wp[2].alpha = 0.3f;

            Flame_Get_Wp_Glow.color = DataBaseScript.instance.Get_Color_Star(rarity);
        }

        //b_coin
        if (GETITEM_B_COIN == 0)
        {
            UI_OB_GET_ITEMS_UP[3].SetActive(false);
        }

        //Profit Bonus For Upgrade
        int a_bonus_gold        = GetGold * DataBaseScript.instance.DataGet_Upgrade_Data(4) / 100;
        int a_bonus_exp         = GetExp  * DataBaseScript.instance.DataGet_Upgrade_Data(5) / 100;

        //Special Profit
        int special1            = PlayerPrefs.GetInt("EVENT1");
        int event_gold          = 0;
        int event_exp           = 0;
        switch (special1)
        {
            case 0:
            Ob_Event.SetActive(false);

            event_gold    = 0;
            event_exp     = 0;

            Label_C_E_GOLD.text = "";
            Label_C_E_EXP.text = "";
            break;

            case 1:
            Ob_Event.SetActive(true);

            event_gold    = GetGold;
            event_exp     = 0;

            Label_C_E_GOLD.text = "+" + event_gold;
            Label_C_E_EXP.text = "";
            break;

            case 2:
            Ob_Event.SetActive(true);

            event_gold    = 0;
            event_exp     = GetExp;
            
            Label_C_E_GOLD.text = "";
            Label_C_E_EXP.text = "+" + event_exp;
            break;
        }
        
        // Data Save
        for (int i = 0; i < 100; i++ )
        {
            Singleton<DataManager>.Instance.gameData.material[i] += 
                GETITEM_[i];
        }

        Singleton<DataManager>.Instance.gameData.Normal_Book += GETITEM_2[0];
        Singleton<DataManager>.Instance.gameData.Rare_Book += GETITEM_2[1];

        // Experience is summed from base, upgrade bonus and event bonus, then passed through
        // Get_Exp_by_PlayerLv before it is added. Gold gets the three parts added with no
        // conversion.
        double exp_add_t                        = GetExp + a_bonus_exp + event_exp;
        int exp_add                             = DataBaseScript.instance.Get_Exp_by_PlayerLv((int)exp_add_t);
        Singleton<DataManager>.Instance.gameData.playerExp += exp_add;
        Singleton<DataManager>.Instance.gameData.gold += GetGold;
		Singleton<DataManager>.Instance.gameData.gold += a_bonus_gold;
        Singleton<DataManager>.Instance.gameData.gold += event_gold;

        if (GETITEM_B_COIN != 0)
        {
            Singleton<DataManager>.Instance.gameData.b_coin += GETITEM_B_COIN;
        }
        
        //Save_Data_Weapon
        if (GETITEM_WEAPON != 0)
        {
            // The new weapon goes into the inventory slot returned by CheckArray_Weapon, and its
            // collection-book flag is set the first time it is obtained.
            int k                                               = DataBaseScript.instance.CheckArray_Weapon();
            Singleton<DataManager>.Instance.gameData.WeaponHave[k] = GETITEM_WEAPON;
            if (Singleton<DataManager>.Instance.gameData.Book_Weapon[GETITEM_WEAPON] == false)
            {
                Singleton<DataManager>.Instance.gameData.Book_Weapon[GETITEM_WEAPON] = true;
            }
            
        }
        
        //Stage Data Save
        switch (Mode)
        {
        case 0:
            switch (InGame_MapManager.instance.Difficult_Int)
            {
                case 0:
                    if (Singleton<DataManager>.Instance.gameData.Maxstageclear <
                        InGame_MapManager.instance.NowStage)
                    {
                        Singleton<DataManager>.Instance.gameData.Maxstageclear =
                            InGame_MapManager.instance.NowStage;

                    }
                    SocialManager.instance.RankEnd(
                        0, InGame_MapManager.instance.NowStage);
                    break;

                case 1:
                    if (Singleton<DataManager>.Instance.gameData.Maxstageclear_normal <
                        InGame_MapManager.instance.NowStage)
                    {
                        Singleton<DataManager>.Instance.gameData.Maxstageclear_normal =
                            InGame_MapManager.instance.NowStage;

                    }
                    SocialManager.instance.RankEnd(
                        1, InGame_MapManager.instance.NowStage);
                    break;

                case 2:
                    if (Singleton<DataManager>.Instance.gameData.Maxstageclear_hard <
                         InGame_MapManager.instance.NowStage)
                    {
                        Singleton<DataManager>.Instance.gameData.Maxstageclear_hard =
                            InGame_MapManager.instance.NowStage;

                    }
                    SocialManager.instance.RankEnd(
                        2, InGame_MapManager.instance.NowStage);
                    break;

                case 3:
                     if (Singleton<DataManager>.Instance.gameData.Maxstageclear_hell <
                         InGame_MapManager.instance.NowStage)
                    {
                        Singleton<DataManager>.Instance.gameData.Maxstageclear_hell =
                              InGame_MapManager.instance.NowStage;

                    }
                    SocialManager.instance.RankEnd(
                        5, InGame_MapManager.instance.NowStage);
                    break;

                case 4:
                     if (Singleton<DataManager>.Instance.gameData.Maxstageclear_firehell <
                         InGame_MapManager.instance.NowStage)
                    {
                        Singleton<DataManager>.Instance.gameData.Maxstageclear_firehell =
                             InGame_MapManager.instance.NowStage;

                    }
                    SocialManager.instance.RankEnd(
                        6, InGame_MapManager.instance.NowStage);
                    break;
            }
            break;

        case 1:
            if ( Singleton<DataManager>.Instance.gameData.Maxstageclear_BossRaid
                 < InGame_MapManager.instance.NowStage)
            {
                Singleton<DataManager>.Instance.gameData.Maxstageclear_BossRaid = InGame_MapManager.instance.NowStage;
            }
            SocialManager.instance.RankEnd(
                7, InGame_MapManager.instance.NowStage);
            break;
        }

        // Saves once after all the rewards above are added. GET2XREWARD saves again if it runs.
        Singleton<DataManager>.Instance.SaveData();

        //Add_To_Label
        Label_C_B_EXP.text = "+" + a_bonus_exp;
        Label_C_B_GOLD.text = "+" + a_bonus_gold;
        if (a_bonus_exp == 0)
        {
            Label_C_B_EXP.text = "";
        }
        if (a_bonus_gold == 0)
        {
            Label_C_B_GOLD.text = "";
        }
        
        if (a_bonus_gold == 0 && a_bonus_exp == 0)
        {
            Ob_Bonus.SetActive(false);
        }

        // Hands off to a separate Game_Script singleton to update the player result UI.
        Game_Script.instance.Result_Player_UI();
        
        // Clear achieve
        int i_stage = InGame_MapManager.instance.NowStage;
        if (Mode == 0)
        {
            if (i_stage == 1)
            {
                SocialManager.instance.AchieveEnd(5);
            }
            else if (i_stage == 10)
            {
                SocialManager.instance.AchieveEnd(6);
            }
            else if (i_stage == 20)
            {
                SocialManager.instance.AchieveEnd(7);
            }
            else if (i_stage == 30)
            {
                SocialManager.instance.AchieveEnd(8);
            }
            else if (i_stage == 40)
            {
                SocialManager.instance.AchieveEnd(9);
            }
            else if (i_stage == 50)
            {
                SocialManager.instance.AchieveEnd(10);
            }
        }

        //Remote Time
        DataStream_PFB.instance.Save_Data_Time();

        // 2X
        if (Singleton<DataManager>.Instance.gameData.INAPP[4] > 0)
        {
            GET2XREWARD();
        }

        // 10X
        tostart_auto_10x();
    }

    void Awake()
    {
        // Set first so the calls below can see this instance.
        instance = this;
        FrameManager.instance.SetFrame();
        
        // Runs before the counters are reset. It computes the stats and sends them to JS_Object
        // and JS_PlayerOb.
        GETUSERDATA();

        GameState = 0 ;

        GetGold = 0;
        GetExp = 0;
        GETITEM_B_COIN = 0;

        FloatTime = 0;

        gameend = false;

        // Only the material counts are cleared here.
        for (int i = 0 ; i < 100 ; ++i) 
        {
            GETITEM_[i] = 0;
        }
       
        // Mode and stage come from prefs set before this scene loads, e.g. by tonext.
        Mode = PlayerPrefs.GetInt("MODE");
        NowStage = PlayerPrefs.GetInt("STAGE");

        // Loads the slider value before Set_UI_Auto builds the percent label from the same pref.
        Set_UI_Auto_Once();

        Set_UI_Auto();

        // Sends the saved autoplay flag to JS_Object at start.
        SetAlphago();

        Set10x_UI();
        
    }

    void Start()
    {
        Set_Start_Mode_Once();
    }

    void Set_Start_Mode_Once()
    {
        // Both button sets are hidden first, then only the set for the current Mode is shown. Any
        // other Mode leaves all of them off.
        for (int i = 0; i < BTN_ON_MODE_0.Length; i++)
        {
            BTN_ON_MODE_0[i].SetActive(false);
        }
        for (int i = 0; i < BTN_ON_MODE_1.Length; i++)
        {
            BTN_ON_MODE_1[i].SetActive(false);
        }
        switch (Mode)
        {
            case 0:
                GETITEM_B_COIN = 0;
                for (int i = 0; i < BTN_ON_MODE_0.Length; i++)
                {
                    BTN_ON_MODE_0[i].SetActive(true);
                }
                break;
            case 1:
                // In boss raid the coin reward is fixed when the run starts, from
                // Get_Drop_Boss_Coin(NowStage). Stage mode clears it to 0.
                GETITEM_B_COIN = DataBaseScript.instance.Get_Drop_Boss_Coin(NowStage);
                for (int i = 0; i < BTN_ON_MODE_1.Length; i++)
                {
                    BTN_ON_MODE_1[i].SetActive(true);
                }
                break;
        }
    }

    void Set_UI_Auto_Once()
    {
        // The slider is restored from the "potion_float" pref; Set_AutoPotion_Float writes it
        // back.
        Bar_Potion_Auto.value = PlayerPrefs.GetFloat("potion_float");
    }

    void GETUSERDATA()
    {
        // 플레이어 의 데이터 값에서 불러오고 계산하기
        // 게임스크립트의 가변 값인 hp damage defense씀

        //load player_weapon Data
		int         userweapon_id       = Singleton<DataManager>.Instance.gameData.WeaponHave[0];
		int         userweapon_lv       = Singleton<DataManager>.Instance.gameData.WeaponLv[0];
		float[]     wpinforeturn        = DataBaseScript.instance.DataGet_Weapon(userweapon_id,userweapon_lv);

        //load player_armor Data
        float[]     amrinforeturn       = DataBaseScript.instance.DataGet_Armor_InforData();

        //load player_custume_data
		int[]		custumedatat 	    = DataBaseScript.instance.DataGet_Custume_All(PlayerPrefs.GetInt("Skin"),PlayerPrefs.GetInt("Skin_1"),PlayerPrefs.GetInt("Skin_2"),PlayerPrefs.GetInt("Skin_3"));

        // Move Speed Auto Set
        MOVE_SPEED          = 6f + 6f * amrinforeturn[2] / 100f + 6f * custumedatat[0] / 100f;

        // Magic Chance Auto Set
        MAGIC_CHANCE		= (int) amrinforeturn[3] + custumedatat[3];

        // Damage 
        DAMAGE              = (int)wpinforeturn[0];
        int dam_bonus       = DAMAGE * DataBaseScript.instance.GetData_Added_Dam_Charm() / 100; // Upgrade Bonus Damgae
        int hp_bonus        = ((int)wpinforeturn[5]) * DataBaseScript.instance.GetData_Added_Hp_Charm()/ 100; // Upgrade Hp Bonus
        int def_bonus       = DataBaseScript.instance.GetData_Added_Def_Charm();                
        // Both the charm bonus and the costume percentage are taken from the base weapon damage.
        // Example: base 100, charm 20, costume 10 give 100 + 10 + 20 = 130.
        DAMAGE              = (DAMAGE) + (DAMAGE *custumedatat[4]/100) + dam_bonus;
        AT_SPEED            = wpinforeturn[1];

        // HP
        HP                  = (int) wpinforeturn[5] + (int) amrinforeturn[0] + hp_bonus;
        HP                  += (HP*custumedatat[1])/100;

        // DEFENSE
        DEFENSE             = (int) wpinforeturn[6] + (int) amrinforeturn[1] + def_bonus;
        DEFENSE             += (DEFENSE*custumedatat[2])/100;

        // Ultimate
        Ult_Max             = DataBaseScript.instance.DataGet_Ult_Coldtime();
        Ult_Stream          = 0;
        
        // WP BUFF    
        EF_TYPE = (int) wpinforeturn[4];
        
        MAX_HP = HP;

        // System

        //Data_Array
        float[] data_ability_    = new float[5];
        data_ability_[0]        = DAMAGE;
        data_ability_[1]        = AT_SPEED;
        data_ability_[2]        = HP;
        data_ability_[3]        = DEFENSE;
        data_ability_[4]        = EF_TYPE;

        // criticalpersent combines upgrade value 6 with MAGIC_CHANCE and is sent as GetDataMC. The
        // critical rate and damage are sent as separate values.
        int criticalpersent     = DataBaseScript.instance.DataGet_Upgrade_Data(6) + MAGIC_CHANCE;
        int critical_bonus      = 50 + custumedatat[6];
        int critical_per        = 10 + custumedatat[5];
        
        Debug.Log("크리티컬 확률 : " + critical_per);
        Debug.Log("크리티컬 데미지 : " + critical_bonus);
        JS_Object.SendMessage("GetDataCritical"             ,critical_bonus     , SendMessageOptions.DontRequireReceiver);
        JS_Object.SendMessage("GetDataCritical_Per"         ,critical_per       , SendMessageOptions.DontRequireReceiver);
        JS_Object.SendMessage("GetDataAbility"              ,data_ability_      , SendMessageOptions.DontRequireReceiver);
        JS_Object.SendMessage("GetDataMC"                   ,criticalpersent    , SendMessageOptions.DontRequireReceiver);

        // INSTANCEING !!
        //Player_Speed
        JS_PlayerOb.SendMessage("GETSPEED"                  , MOVE_SPEED        , SendMessageOptions.DontRequireReceiver);

        //Player_Attack_Ef_Num
        int attack_ef_num          = DataTableManager.Instance.refWeapon[userweapon_id].ITEM_SP_NUM;        
        JS_PlayerOb.SendMessage("GetAttackPrefabNum"        , attack_ef_num     , SendMessageOptions.DontRequireReceiver);    

        // DEBUFF
        int shield_row      = PlayerPrefs.GetInt("Skin_1") + 1;
        int helmet_row      = PlayerPrefs.GetInt("Skin_2") + 1;
        int wing_row        = PlayerPrefs.GetInt("Skin_3") + 1;

        // Debuff Get        

        // Attack
        int weapon_id           = Singleton<DataManager>.Instance.gameData.WeaponHave[0]; 
        // The two attack procs come from the weapon and helmet tables, and the two hit procs come
        // from the shield and wing tables.
        ap1_per                 = DataTableManager.Instance.refWeapon[weapon_id].ITEM_SP_VALUE;
        ap1_num                 = DataTableManager.Instance.refWeapon[weapon_id].ITEM_SP_NUM;

        ap2_per                 = DataTableManager.Instance.refHelmet[helmet_row].SHIELD_SPVAL;
        ap2_num                 = DataTableManager.Instance.refHelmet[helmet_row].SHIELD_SPNUM;

        // hit
        hp1_per                 = DataTableManager.Instance.refShield[shield_row].SHIELD_SPVAL;
        hp1_num                 = DataTableManager.Instance.refShield[shield_row].SHIELD_SPNUM;

        hp2_per                 =  DataTableManager.Instance.refWing[wing_row].WING_SPVAL;
        hp2_num                 = DataTableManager.Instance.refWing[wing_row].WING_SPNUM;
    }

    void GETHP(int instance_hp)
    {
        // Forwards an HP value to the player object.
        JS_PlayerOb.SendMessage("SetHp",instance_hp, SendMessageOptions.DontRequireReceiver);
    }

    void SETHP(int instance_hp)
    {
        // Overwrites the shared HP. The HP label shows the new value on the next frame.
        HP = instance_hp;
    }

	void SETUI()
	{
        // GameState = 0 ; Play Game
        // GameState = 1 ; Pause
        // GameState = 4 ; Game End
        // GameState = 5 ; Tutorial

        // GameState = 10 ; Clear
        
        // GameState = 9 ; Over

		switch (GameState)
		{
		case 0:
			UI_GAME.SetActive(true);
			UI_PAUSE.SetActive(false);
			UI_CLEAR.SetActive(false);
			UI_OVER.SetActive(false);
			UI_JOYSTICK.SetActive(true);

            // In state 0 the panels are reset and the HP and gold labels refreshed on every frame.
            Label_Hp.text = "" + HP + " / " + MAX_HP;
            Label_GetGold.text = "" + GetGold;
            FloatTime += Time.deltaTime;
            break;
		
        case 1:
			UI_GAME.SetActive(false);
			UI_PAUSE.SetActive(true);
			UI_CLEAR.SetActive(false);
			UI_OVER.SetActive(false);
			UI_JOYSTICK.SetActive(false);
		    break;

        case 4:
            UI_GAME.SetActive(false);
            UI_PAUSE.SetActive(false);
            UI_CLEAR.SetActive(false);
            UI_OVER.SetActive(false);
            UI_JOYSTICK.SetActive(false);
            break; 

        case 5:
            UI_GAME.SetActive(false);
            UI_PAUSE.SetActive(false);
            UI_CLEAR.SetActive(false);
            UI_OVER.SetActive(false);
            UI_JOYSTICK.SetActive(false);
            break;

        case 9:
			UI_GAME.SetActive(false);
			UI_PAUSE.SetActive(false);
			UI_CLEAR.SetActive(false);

			// State 9 leaves UI_OVER to WaitOverUI. The gameend flag keeps the coroutine, banner
			// and music-off from running again.
			if(!gameend)
			{
				StartCoroutine("WaitOverUI");

                BannerOut();

				SetOver();
				InGameBgm.instance.OFFBGM();
				gameend = true;
			}

			break;	

    case 10:
			UI_GAME.SetActive(false);
			UI_PAUSE.SetActive(false);
			UI_CLEAR.SetActive(true);
			UI_OVER.SetActive(false);
            UI_ATTACKBTN.SetActive(false);

			// CheckItemGet runs first because GET2X_UI, reached through SetClear, multiplies the
			// slot counts it fills.
			if(!gameend)
			{
				InGameBgm.instance.OFFBGM();
				CheckItemGet();
				SetClear();
				gameend = true;
			}

			break;
     }
    }
    /// <summary>
    /// Shows UI_OVER_1 for three seconds through toover, then shows UI_OVER. WaitForSeconds uses
    /// scaled time, so both waits stall while timeScale is 0.
    /// </summary>
    IEnumerator WaitOverUI()
    {
		UI_OVER.SetActive(false);
        toover();
		yield return new WaitForSeconds(3);
        UI_OVER.SetActive(true);
    }
    
    public void toclear()
    {
        // Started by name, so the coroutine method's name has to match this string.
        StartCoroutine("Waittoclear");
    }

    IEnumerator Waittoclear()
    {
		UI_CLEAR_1.SetActive(true);
        yield return new WaitForSeconds(3);
		UI_CLEAR_1.SetActive(false);
    }
	public void toover()
    {
        StartCoroutine("Waittoover");
    }

    IEnumerator Waittoover()
    {
		UI_OVER_1.SetActive(true);
        yield return new WaitForSeconds(3);
		UI_OVER_1.SetActive(false);

    }
    

	void Update()
	{
		SETUI();

        SETUI_BAR_ENEMY_HP();

		// Escape toggles only between playing (0) and paused (1). It does nothing in the other
		// states.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(GameState == 0)
			{
				topause();
			}else if(GameState == 1)
			{
				toresume();
			}
		}
	}

    void SETUI_BAR_ENEMY_HP()
    {
        // Time.deltaTime is scaled, so the countdown stops while the game is paused.
        if (Stream_Enemy_Bar_View_Time > 0)
        {
            Stream_Enemy_Bar_View_Time -= Time.deltaTime;

            Active_Ob_Enemy_Hp.SetActive(true);
        }else
        {
            Active_Ob_Enemy_Hp.SetActive(false);
        }
    }

    // call function
    void SET_ENEMY_HP_BAR(int[] getdata_)
    {
        // Expects [current, max] and restarts the visibility timer. A negative current is clamped
        // to 0. Example: [50, 200] sets the bar to 0.25, and [−30, 200] sets it to 0.
        Stream_Enemy_Bar_View_Time = Enemy_Bar_View_Time;

        int_enemy_hp_now = getdata_[0];
        int_enemy_hp_max = getdata_[1];

        if (int_enemy_hp_now < 0)
        {
            int_enemy_hp_now = 0;
        }

        Float_Enemy_Hp = (float) int_enemy_hp_now / int_enemy_hp_max;

        Bar_Enemy_Hp.value = Float_Enemy_Hp;
        Label_Enemy_Hp.text = DataBaseScript.instance.Get_String_Number_Gold(int_enemy_hp_now) + " / " + DataBaseScript.instance.Get_String_Number_Gold(int_enemy_hp_max);
    }
    // call function
    void SET_ENEMY_NAME(string data_string_)
    {
        Label_Enemy_Name.text = "" + data_string_;
    }
	void DEATH()
	{
		// Only changes state. SETUI runs the game-over sequence on the next frame.
		GameState = 9;
	}

	
	void topause()
	{
        BannerOut();

		GameState = 1;
		// A timeScale of 0 stops every Time.deltaTime counter in this class.
		Time.timeScale = 0;
	}

	void toresume()
	{
		Time.timeScale = 1;
		GameState = 0;

        BannerHide();
    }

	void torestart()
	{
		Time.timeScale = 1;
        // Any manual exit or restart cancels the auto-repeat series.
        PlayerPrefs.SetInt("play10x", 0);

        // When the inventory check fails, a message from language entry 173 is shown and the scene
        // stays loaded.
        if (DataBaseScript.instance.Check_Inven_Possible())
        {
            FullAD_InGame_PFB.instance.View_Ads();
            Application.LoadLevel("8_Loading_togame");
        }
        else
        {
            string System_Text = DataTableManager.Instance.GetLanguageData(173);
            EffectManager.instance.SystemMessage(System_Text, 2);
        }
    }

	void toweapon()
	{
		Time.timeScale = 1;
        PlayerPrefs.SetInt("play10x", 0);

        FullAD_InGame_PFB.instance.View_Ads();

        // The "bgm" pref is set to 0 before SetBgm is called.
        PlayerPrefs.SetInt("bgm", 0);
        BGM_MANAGER.instance.SetBgm();
        Application.LoadLevel("5_Weapon");
    }
    
    void topotion()
    {
        Time.timeScale = 1;
        PlayerPrefs.SetInt("play10x", 0);

        FullAD_InGame_PFB.instance.View_Ads();

        PlayerPrefs.SetInt("bgm", 0);
        BGM_MANAGER.instance.SetBgm();
        // Sets the "UPGRADE" pref to 2 before loading the upgrade scene.
        PlayerPrefs.SetInt("UPGRADE", 2);
        Application.LoadLevel("11_Upgrade");
    }

	void tolobby()
	{
		Time.timeScale = 1;

        PlayerPrefs.SetInt("play10x", 0);

        FullAD_InGame_PFB.instance.View_Ads();

        PlayerPrefs.SetInt("bgm", 0);
        BGM_MANAGER.instance.SetBgm();
        Application.LoadLevel("3_Lobby");
    }

    void toexit()
    {
        Time.timeScale = 1;

        PlayerPrefs.SetInt("play10x", 0);

        FullAD_InGame_PFB.instance.View_Ads();

        Application.LoadLevel("9_Loading_tolobby");
    }

	void tonext()
	{
        Time.timeScale = 1;
        
        if (DataBaseScript.instance.Check_Inven_Possible())
        {
            FullAD_InGame_PFB.instance.View_Ads();

            // Moves the stage pref up by one before reloading the game scene, for example from 4
            // to 5. The 10x counter is not touched.
            int nextstagenum = PlayerPrefs.GetInt("STAGE");
            
            PlayerPrefs.SetInt("STAGE",nextstagenum+1);            
            Application.LoadLevel("8_Loading_togame");
        }
        else
        {
            string System_Text = DataTableManager.Instance.GetLanguageData(173);
            EffectManager.instance.SystemMessage(System_Text, 2);
        }   
	}

    void torestart_10x()
    {
        Time.timeScale = 1;

        if (DataBaseScript.instance.Check_Inven_Possible())
        {
            FullAD_InGame_PFB.instance.View_Ads();

            // Starts a series of ten: each clear then lowers the counter through tostart_auto_10x.
            PlayerPrefs.SetInt("play10x", 10);

            Application.LoadLevel("8_Loading_togame");
        }
        else
        {
            string System_Text = DataTableManager.Instance.GetLanguageData(173);
            EffectManager.instance.SystemMessage(System_Text, 2);
        }
    }

    void tostart_auto_10x()
    {
        Time.timeScale = 1;

        // Example: a counter of 3 at a clear becomes 2 and the game scene reloads. At 0 the result
        // screen stays.
        if (PlayerPrefs.GetInt("play10x") > 0)
        {
            if (DataBaseScript.instance.Check_Inven_Possible())
            {
                PlayerPrefs.SetInt("play10x", PlayerPrefs.GetInt("play10x") -1);

                EffectManager.instance.AudioPlay(0);
                Application.LoadLevel("8_Loading_togame");
            }
            else
            {
                // A full inventory ends the series and zeroes the counter.
                PlayerPrefs.SetInt("play10x", 0);

                string System_Text = DataTableManager.Instance.GetLanguageData(173);
                EffectManager.instance.SystemMessage(System_Text, 2);
            }
        }
    }


    void Button_DamageText()
    {
        // Toggles between 0 and 1. Set_UI_Auto shows the ON sprite for 0.
        if (PlayerPrefs.GetInt("DAMTEXT") == 0)
        {
            PlayerPrefs.SetInt("DAMTEXT", 1);
        }else
        {
            PlayerPrefs.SetInt("DAMTEXT", 0);   
        }

        Set_UI_Auto();
    }

    public void Set_AutoPotion_Float()
    {
        // The slider value, from 0 to 1, is saved and then shown as a percentage. For example 0.35
        // shows "35%"; the cast truncates, so 0.349 shows "34%".
        float float_auto = Bar_Potion_Auto.value;

        PlayerPrefs.SetFloat("potion_float", float_auto);

        Set_UI_Auto();
    }

    void Button_Autopotion()
    {
        if (PlayerPrefs.GetInt("AUTOPOTION") == 0)
        {
            PlayerPrefs.SetInt("AUTOPOTION", 1);
        }
        else
        {
            PlayerPrefs.SetInt("AUTOPOTION", 0);
        }

        Set_UI_Auto();
    }

    void Button_CamChange()
    {
        // Cycles 0 → 1 → 2 → 0, and any other stored value goes back to 0. The label shows the
        // value plus one.
        if (PlayerPrefs.GetInt("CAM_VIEW") == 0)
        {
            PlayerPrefs.SetInt("CAM_VIEW", 1);
        }
        else if (PlayerPrefs.GetInt("CAM_VIEW") == 1)
        {
            PlayerPrefs.SetInt("CAM_VIEW", 2);
        }
        else
        {
            PlayerPrefs.SetInt("CAM_VIEW", 0);
        }

        Set_UI_Auto();
        Cam_Player.instance.SetCam_View();
    }

    void Set_UI_Auto()
    {
        // AUTOPLAY 0 shows white and nonzero shows green. AUTOPOTION 0 shows green with the ON
        // sprite.
        if (PlayerPrefs.GetInt("AUTOPLAY") == 0)
        {
            Sprite_Auto.color = Color.white;
        }else
        {
            Sprite_Auto.color = Color.green;
        }

        if (PlayerPrefs.GetInt("AUTOPOTION") == 0)
        {
            Sprite_Auto_Potion.color = Color.green;
            Sprite_OnOff_AutoPotion.spriteName = "BTN_ON";
            
        }else
        {
            Sprite_Auto_Potion.color = Color.white;
            Sprite_OnOff_AutoPotion.spriteName = "BTN_OFF";
        }

        // auto_potion_persent
        int auto_potion_persent         = (int) (PlayerPrefs.GetFloat("potion_float")*100);
        Label_Persent_AutoPotion.text   = "" + auto_potion_persent + "%";

        // dt
        if (PlayerPrefs.GetInt("DAMTEXT") == 0)
        {
            Sprite_OnOff_DT.spriteName  = "BTN_ON";
        }else
        {
            Sprite_OnOff_DT.spriteName  = "BTN_OFF";
        }

        // CLI_VIEW
        int i_cam_view = PlayerPrefs.GetInt("CAM_VIEW");

        // Any camera value other than 0, 1 or 2 leaves the label unchanged.
        switch (i_cam_view)
        {
            
            case 0 :
            Label_Cam_Numb.text = "1";
            break;

            case 1:
            Label_Cam_Numb.text = "2";
            break;

            case 2:
            Label_Cam_Numb.text = "3";
            break;
        }
    }

    void Button_Autoplay()
    {
        if (PlayerPrefs.GetInt("AUTOPLAY") == 0)
        {
            PlayerPrefs.SetInt("AUTOPLAY", 1);  
        }else
        {
            PlayerPrefs.SetInt("AUTOPLAY", 0);
        }

        // Refreshes the button look, then sends the new flag to JS_Object.
        Set_UI_Auto();

        SetAlphago();
    }

    void SetAlphago()
    {
        int i_num_alphago = PlayerPrefs.GetInt("AUTOPLAY");
        
        toalphago(i_num_alphago);
    }

    void toalphago(int a_num)
    {
        JS_Object.SendMessage("GOALPHAGO", a_num, SendMessageOptions.DontRequireReceiver);
    }

    void torank()
    {
        SocialManager.instance.ShowRanks();

        EffectManager.instance.AudioPlay(0);
    }

    //Call Function
    public void GET2XREWARD()
    {
        // Adds twice the base amounts on top of what SetClear already added, for three times the
        // base in total. Experience, the upgrade bonuses and the event bonuses are not multiplied.
        for (int i = 0; i < 100; i++)
        {
            Singleton<DataManager>.Instance.gameData.material[i] += GETITEM_[i]*2;
        }

        Singleton<DataManager>.Instance.gameData.gold += GetGold*2;
        Singleton<DataManager>.Instance.gameData.Normal_Book += GETITEM_2[0]*2;
        Singleton<DataManager>.Instance.gameData.Rare_Book += GETITEM_2[1]*2;
        Singleton<DataManager>.Instance.gameData.b_coin += GETITEM_B_COIN*2;
        Singleton<DataManager>.Instance.SaveData();

        EffectManager.instance.AudioPlay(1);
        GET2X_UI();
    }

    //Call Get2x
    public void GET2X_UI()
    {
        // Shows three times the base to match the total paid. Example: GetGold 100 shows "300".
        Label_C_GOLD.text = "" + GetGold*3;
        Label_Book_Normal.text = "" + GETITEM_2[0]*3;
        Label_Book_Rare.text = "" + GETITEM_2[1]*3;
        Label_C_B_COIN.text = "" + GETITEM_B_COIN*3;

        for (int i = 0; i < 10; i++)
        {
            Label_C_GETITEM[i].text = "" + getitem_i_number[i]*3;
        }

        // Turning the row off and on makes its components go through disable and enable again.
        GetItemPos.gameObject.SetActive(false);
        GetItemPos.gameObject.SetActive(true);
    }
    
    //call in / 
    public void hittedPlayer()
    {
        // hit
        if (hp1_num != 0)
        {
            int random_hit_per_be = UnityEngine.Random.Range(0, 100);

            if (random_hit_per_be <= hp1_per)
            {
                Instantiate(InGame_ItemManager.instance.SkillObject_Hitted[hp1_num],
                                JS_PlayerOb.transform.position,
                                JS_PlayerOb.transform.rotation);

                // The effect spawns at the effect point using this object's rotation, not the
                // player's.
                Instantiate(IngameEffectManager.instance.OB_EF[7],
                JS_Player_SkillEfPos.transform.position,
                transform.rotation);
            }
        }
        
        if (hp2_num != 0)
        {
            int random_hit_per_be_ = UnityEngine.Random.Range(0, 100);

            if (random_hit_per_be_ <= hp2_per)
            {
                Instantiate(InGame_ItemManager.instance.SkillObject_Hitted[hp2_num],
                                JS_PlayerOb.transform.position,
                                JS_PlayerOb.transform.rotation);

                Instantiate(IngameEffectManager.instance.OB_EF[7],
                JS_Player_SkillEfPos.transform.position,
                transform.rotation);
            }

        }
    }

    //call in / player script
    public void AttackedPlayer()
    {
        // attack
        if (ap1_num != 0 && ap1_per != 0)
        {
            int random_atack_per1 = UnityEngine.Random.Range(0, 100);

            if (random_atack_per1 <= ap1_per)
            {
                Instantiate(InGame_ItemManager.instance.SkillObject_Attacked[ap1_num],
                                JS_Player_SkillPos.transform.position,
                                JS_Player_SkillPos.transform.rotation);

                Instantiate(IngameEffectManager.instance.OB_EF[8],
                JS_Player_SkillEfPos.transform.position,
                transform.rotation);
            }
        }
        
        if (ap2_num != 0 && ap2_per != 0)
        {
            int random_atack_per1 = UnityEngine.Random.Range(0, 100);

            if (random_atack_per1 <= ap2_per)
            {
                Instantiate(InGame_ItemManager.instance.SkillObject_Attacked[ap2_num],
                                JS_Player_SkillPos.transform.position,
                                JS_Player_SkillPos.transform.rotation);

                Instantiate(IngameEffectManager.instance.OB_EF[8],
                JS_Player_SkillEfPos.transform.position,
                transform.rotation);
            }
        }
    }

    //frame
    void OnApplicationPause(bool pauseStatus)
    {
        // The game pauses itself only when the app is suspended during play. Coming back does not
        // resume it.
        if (pauseStatus)
        {
            if(GameState == 0)
            {
				topause();
			}
        }
        else
        {
         
        }
    }
}
