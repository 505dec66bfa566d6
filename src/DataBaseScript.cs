/*
 * Holds the game's balance formulas, random weapon draws, localized label lookups and display
 * formatting in one persistent MonoBehaviour, reached through the static instance field. Most
 * methods read saved progress from Singleton<DataManager>.Instance.gameData and fixed rows from
 * DataTableManager.Instance. They compute a value with integer or float arithmetic and return it
 * without writing any state. The draw and drop methods roll a rarity (star) with Unity's Random
 * and pass it to WeaponDraw, which samples weapon table rows until one has that rarity and then
 * calls SocialManager with an achievement index. Several methods call through instance, so this
 * object's Start must have run before them.
 */
using UnityEngine;

public class DataBaseScript : MonoBehaviour {

	/// <summary>
	/// Set in Start, so it stays null until then; if another copy runs Start later, that copy
	/// replaces it.
	/// </summary>
	public static DataBaseScript instance;
	/// <summary>
	/// Upper bound passed to WeaponDraw. The int overload of Random.Range excludes its maximum, so
	/// the candidates are weapon rows 1 to MaxWeaponNumber-1.
	/// </summary>
	public int MaxWeaponNumber;
	public int  Weapon_UpgradeMaxLv;
	public int  Equipment_UpgradeMaxLv;
	public int  Shield_UpgradeMaxLv;
	public int  Helmet_UpgradeMaxLv;
	public int  Wing_UpgradeMaxLv;
	public int  Mine_UpgradeMaxLv;
	public int  Speacial_UpgradeMaxLv;
	public int  Potion_UpgradeMaxLv;
	public int  Price_Potion;
	public int Skill_MaxLv;
	/// <summary>
	/// These initializers are only defaults. As public fields of a MonoBehaviour they are
	/// serialized, so values saved in the scene or prefab take their place.
	/// </summary>
	public int Max_Level=50;
	public int MaxStage_Mission = 150;
	public int MaxStage_BossRaid = 30;

	// Use this for initialization
	void Start () {
		// DontDestroyOnLoad keeps the object across scene loads, so instance stays valid after a
		// scene change. It is assigned in Start rather than Awake, so a script whose Start runs
		// earlier in the same frame still sees null.
		DontDestroyOnLoad (this);
		instance = this;
	}

	void OnGUI()
	{
	}

	/// <summary>
	/// Scans WeaponHave for the first slot holding 0. Once search_ latches, later zeros do not move
	/// now_, although the loop still runs to the end. Example: {5,7,0,0} gives 2.
	/// </summary>
	public int CheckArray_Weapon()
	{
		int now_ = 1;
		bool search_ = false;
		for (int i = 0; i < Singleton<DataManager>.Instance.gameData.WeaponHave.Length; i++) {
			//ARRAY SEARCH 1ST 0
			if (Singleton<DataManager>.Instance.gameData.WeaponHave[i] == 0 && !search_) {
				now_ = i;
				search_ = true;
			}
		}

		return now_;
	}

	/// <summary>
	/// Returns a two-element cost for advancing a weapon of the given star; star 3 gives {1000,
	/// 10}. A star outside 1..5 returns {0, 0}, because a new int array starts zeroed.
	/// </summary>
	public int[] Get_Advance_Weapon_Need(int star_)
	{
		int[] get_weapon_need_ = new int[2];
		switch (star_) {
		case 1:
			get_weapon_need_ [0] = 20;
			get_weapon_need_ [1] = 0;
			break;
		case 2:
			get_weapon_need_ [0] = 200;
			get_weapon_need_ [1] = 0;
			break;
		case 3:
			get_weapon_need_ [0] = 1000;
			get_weapon_need_ [1] = 10;
			break;
		case 4:
			get_weapon_need_ [0] = 5000;
			get_weapon_need_ [1] = 200;
			break;
		case 5:
			get_weapon_need_ [0] = 5000;
			get_weapon_need_ [1] = 100;
			break;
		}
		return get_weapon_need_;
	}

	/// <summary>
	/// The sell price depends only on the rarity in the weapon's table row: 50, 100, 500, 1000 or
	/// 2500 for stars 1 to 5, and 0 for any other rarity.
	/// </summary>
	public int Get_Price_Weapon_Sell(int w_index_)
	{
		int sell_weapon_price_ = 0;
		int star_ = DataTableManager.Instance.refWeapon [w_index_].ITEM_RARITY;
		switch (star_) {
		case 1:
			sell_weapon_price_ = 50;
			break;
		case 2:
			sell_weapon_price_ = 100;
			break;
		case 3:
			sell_weapon_price_ = 500;
			break;
		case 4:
			sell_weapon_price_ = 1000;
			break;
		case 5:
			sell_weapon_price_ = 2500;
			break;
		}
		return sell_weapon_price_;
	}

	/// <summary>
	/// Rolls a weapon drop for a stage. The player level picks a base tier: 0 up to 50, 1 up to
	/// 100, 2 up to 150, 3 up to 200 and 4 above. Stages divisible by 10 or by 5 raise the tier,
	/// capped at 4. A roll is then compared with thresholds that each shift up by s_lv_, so a
	/// higher level widens every band. Star 0 means nothing drops and 0 is returned; any other star
	/// goes to WeaponDraw.
	/// </summary>
	public int Get_Drop_Weapon_By_Lv(int s_lv_, int stage_numb_)
	{
		int set_weapon_numb_ = 0;
		int set_weapon_star_ = 1;
		int charm_lv_ = s_lv_;
		// The int overload excludes its maximum, so rand_ runs from 1 to 10000 and each threshold
		// reads as hundredths of a percent.
		int rand_ = Random.Range (1, 10001);
		int temp_ = 0;
		if (s_lv_ <= 50) {
			temp_ = 0;
			// The %10 test comes before %5 because every multiple of 10 is also a multiple of 5;
			// in the other order the larger bonus would never be reached. Example: level 40 gives
			// tier 2 at stage 20, tier 1 at stage 15 and tier 0 at stage 7.
			if(stage_numb_ % 10 == 0)
			{
				temp_ = 2;
			}
			else if(stage_numb_ % 5 == 0)
			{
				temp_ = 1;
			}
		} else if (50 < s_lv_ && s_lv_ <= 100) {
			temp_ = 1;
			if(stage_numb_ % 10 == 0)
			{
				temp_ = 3;
			}
			else if(stage_numb_ % 5 == 0)
			{
				temp_ = 2;
			}
		} else if (100 < s_lv_ && s_lv_ <= 150) {
			temp_ = 2;
			if(stage_numb_ % 10 == 0)
			{
				temp_ = 4;
			}
			else if(stage_numb_ % 5 == 0)
			{
				temp_ = 3;
			}
		} else if (150 < s_lv_ && s_lv_ <= 200) {
			temp_ = 3;
			if(stage_numb_ % 10 == 0)
			{
				temp_ = 4;
			}
			else if(stage_numb_ % 5 == 0)
			{
				temp_ = 4;
			}
		} else{
			temp_ = 4;
			if(stage_numb_ % 10 == 0)
			{
				temp_ = 4;
			}
			else if(stage_numb_ % 5 == 0)
			{
				temp_ = 4;
			}
		}

		// Worked case for tier 1 with s_lv_ 60: rolls 1..360 give star 3, 361..1060 star 2,
		// 1061..4060 star 1, and any roll above 4060 drops nothing. Tier 0 never yields star 3.
		switch (temp_) {
		case 0:
			if (rand_ <= 500+charm_lv_) {
				set_weapon_star_ = 2;
			} else if (500+charm_lv_ < rand_ && rand_ <= 2500+charm_lv_) {
				set_weapon_star_ = 1;
			} else {
				set_weapon_star_ = 0;
			}
			break;
		case 1:
			if (rand_ <= 300+charm_lv_) {
				set_weapon_star_ = 3;
			} else if (300+charm_lv_ < rand_ && rand_ <= 1000+charm_lv_) {
				set_weapon_star_ = 2;
			} else if (1000+charm_lv_< rand_ && rand_ <= 4000+charm_lv_) {
				set_weapon_star_ = 1;
			} else {
				set_weapon_star_ = 0;
			}
			break;
		case 2:
			if (rand_ <= 400+charm_lv_) {
				set_weapon_star_ = 3;
			} else if (400+charm_lv_ < rand_ && rand_ <= 1000+charm_lv_) {
				set_weapon_star_ = 2;
			} else if (1000+charm_lv_ < rand_ && rand_ <= 4000+charm_lv_) {
				set_weapon_star_ = 1;
			} else {
				set_weapon_star_ = 0;
			}
			break;
		case 3:
			if (rand_ <= 500+charm_lv_) {
				set_weapon_star_ = 3;
			} else if (500+charm_lv_ < rand_ && rand_ <= 1000+charm_lv_) {
				set_weapon_star_ = 2;
			} else if (1000+charm_lv_ < rand_ && rand_ <= 4000+charm_lv_) {
				set_weapon_star_ = 1;
			} else {
				set_weapon_star_ = 0;
			}
			break;
		case 4:
			if (rand_ <= 600+charm_lv_) {
				set_weapon_star_ = 3;
			} else if (600+charm_lv_ < rand_ && rand_ <= 1000+charm_lv_) {
				set_weapon_star_ = 2;
			} else if (1000+charm_lv_ < rand_ && rand_ <= 4000+charm_lv_) {
				set_weapon_star_ = 1;
			} else {
				set_weapon_star_ = 0;
			}
			break;
		}

		Debug.Log ("GET STAR : " + set_weapon_star_);
		Debug.Log ("Rand numb : " + rand_);
		// Only a nonzero star reaches WeaponDraw, which also calls the achievement report for
		// stars 2 and above.
		if (set_weapon_star_ != 0) {
			set_weapon_numb_ = instance.WeaponDraw (set_weapon_star_, MaxWeaponNumber);
		}
		if (set_weapon_star_ == 0) {
			set_weapon_numb_ = 0;
		}
		return set_weapon_numb_;
	}

	/// <summary>
	/// The skill value grows by a tenth of its table base per level, with integer division after
	/// the multiply. Base 30 at level 7 gives 30 + 210/10 = 51. The level comes from PetLv at the
	/// same index as the skill table row.
	/// </summary>
	public int DataGet_Skill_Value(int skillnumb_)
	{
		int skill_lv_temp = Singleton<DataManager>.Instance.gameData.PetLv[skillnumb_];
		int skill_value_min_ = DataTableManager.Instance.refSkill [skillnumb_].SKILL_VALUE;
		int skill_value_ = skill_value_min_ + skill_value_min_ * skill_lv_temp / 10;

		return skill_value_;
	}

	/// <summary>
	/// The upgrade price is the table base plus half the base per level, truncated. Base 100 at
	/// level 3 gives 3*100/2 + 100 = 250.
	/// </summary>
	public int DataGet_Skill_UpgradePrice(int skillnumb_)
	{
		int digit_lv = Singleton<DataManager>.Instance.gameData.PetLv [skillnumb_];
		int digit_price_min = DataTableManager.Instance.refSkill [skillnumb_].SKILL_PRICE_UPGRADE;
		int digit_price = (digit_lv * digit_price_min / 2) + digit_price_min;

		return digit_price;
	}

	/// <summary>
	/// Divides 25 by the given attack speed and truncates to int: 0.24 gives 104 and 1.5 gives 16.
	/// </summary>
	public int Data_Attack_Speed_Change(float get_as_)
	{
		int add_as_ = 0;
		add_as_ = (int)(25 / get_as_);


		return add_as_;
	}

	/// <summary>
	/// Returns a fixed value; no saved upgrade or table row changes it.
	/// </summary>
	public int DataGet_Ult_Coldtime()
	{
		//기본 시간 60 초
		int cold_time_def_ = 60;

		return cold_time_def_;
	}

	/// <summary>
	/// Checks a single slot for room in the inventory: true only when WeaponHave[99] is 0, the same
	/// empty marker that CheckArray_Weapon searches for.
	/// </summary>
	public bool Check_Inven_Possible()
	{
		bool inven_state_ = false;
		if (Singleton<DataManager>.Instance.gameData.WeaponHave [99] == 0) {
			inven_state_ = true;
		}

		return inven_state_;
	}

	/// <summary>
	/// Maps map numbers 0..20 to language entries 300..320 in order. Any other number returns an
	/// empty string, because maptext starts as string.Empty and nothing is appended.
	/// </summary>
	public string DataGet_Text_MapName(int MapNumb)
	{
		string maptext = string.Empty;
		switch(MapNumb)
		{
		case 0:
			maptext += DataTableManager.Instance.GetLanguageData(300);
			break;
		case 1:
			maptext += DataTableManager.Instance.GetLanguageData(301);
			break;
		case 2:
			maptext += DataTableManager.Instance.GetLanguageData(302);
			break;
		case 3:
			maptext += DataTableManager.Instance.GetLanguageData(303);
			break;
		case 4:
			maptext += DataTableManager.Instance.GetLanguageData(304);
			break;
		case 5:
			maptext += DataTableManager.Instance.GetLanguageData(305);
			break;
		case 6:
			maptext += DataTableManager.Instance.GetLanguageData(306);
			break;
		case 7:
			maptext += DataTableManager.Instance.GetLanguageData(307);
			break;
		case 8:
			maptext += DataTableManager.Instance.GetLanguageData(308);
			break;
		case 9:
			maptext += DataTableManager.Instance.GetLanguageData(309);
			break;
		case 10:
			maptext += DataTableManager.Instance.GetLanguageData(310);
			break;
		case 11:
			maptext += DataTableManager.Instance.GetLanguageData(311);
			break;
		case 12:
			maptext += DataTableManager.Instance.GetLanguageData(312);
			break;
		case 13:
			maptext += DataTableManager.Instance.GetLanguageData(313);
			break;
		case 14:
			maptext += DataTableManager.Instance.GetLanguageData(314);
			break;
		case 15:
			maptext += DataTableManager.Instance.GetLanguageData(315);
			break;
		case 16:
			maptext += DataTableManager.Instance.GetLanguageData(316);
			break;
		case 17:
			maptext += DataTableManager.Instance.GetLanguageData(317);
			break;
		case 18:
			maptext += DataTableManager.Instance.GetLanguageData(318);
			break;
		case 19:
			maptext += DataTableManager.Instance.GetLanguageData(319);
			break;
		case 20:
			maptext += DataTableManager.Instance.GetLanguageData(320);
			break;
		}
		return maptext;
	}

	/// <summary>
	/// Maps weapon skill numbers to language entries that do not form one run: 0 uses 43, 1..3 use
	/// 40..42, 4..11 use 44..51, and 12..51 use 210..249. Any other number gives an empty string.
	/// </summary>
	public string DataGet_Text_WeaponSkill(int SkillNumb)
	{
		string skilltext = string.Empty;
		switch (SkillNumb) {
		case 0:
			skilltext += DataTableManager.Instance.GetLanguageData(43);
			break;
		case 1:
			skilltext += DataTableManager.Instance.GetLanguageData(40);
			break;
		case 2:
			skilltext += DataTableManager.Instance.GetLanguageData(41);
			break;
		case 3:
			skilltext += DataTableManager.Instance.GetLanguageData(42);
			break;
		case 4:
			skilltext += DataTableManager.Instance.GetLanguageData(44);
			break;
		case 5:
			skilltext += DataTableManager.Instance.GetLanguageData(45);
			break;
		case 6:
			skilltext += DataTableManager.Instance.GetLanguageData(46);
			break;
		case 7:
			skilltext += DataTableManager.Instance.GetLanguageData(47);
			break;
		case 8:
			skilltext += DataTableManager.Instance.GetLanguageData(48);
			break;
		case 9:
			skilltext += DataTableManager.Instance.GetLanguageData(49);
			break;
		case 10:
			skilltext += DataTableManager.Instance.GetLanguageData(50);
			break;
		case 11:
			skilltext += DataTableManager.Instance.GetLanguageData(51);
			break;
		case 12:
			skilltext += DataTableManager.Instance.GetLanguageData(210);
			break;
		case 13:
			skilltext += DataTableManager.Instance.GetLanguageData(211);
			break;
		case 14:
			skilltext += DataTableManager.Instance.GetLanguageData(212);
			break;
		case 15:
			skilltext += DataTableManager.Instance.GetLanguageData(213);
			break;
		case 16:
			skilltext += DataTableManager.Instance.GetLanguageData(214);
			break;
		case 17:
			skilltext += DataTableManager.Instance.GetLanguageData(215);
			//FireBall
			break;
		case 18:
			skilltext += DataTableManager.Instance.GetLanguageData(216);
			//Thunder
			break;
		case 19:
			skilltext += DataTableManager.Instance.GetLanguageData(217);
			//Ice Bomb
			break;
		case 20:
			skilltext += DataTableManager.Instance.GetLanguageData(218);
			//Fever Time
			break;
		case 21:
			skilltext += DataTableManager.Instance.GetLanguageData(219);
			//CRI_DAM_VALUE
			break;
		case 22:
			skilltext += DataTableManager.Instance.GetLanguageData(220);
			//Crit_Dam%
			break;
		case 23:
			skilltext += DataTableManager.Instance.GetLanguageData(221);
			//Crit Increse Lv
			break;
		case 24:
			skilltext += DataTableManager.Instance.GetLanguageData(222);
			//Reward * 0.5 %
			break;
		case 25:
			skilltext += DataTableManager.Instance.GetLanguageData(223);
			//AE
			break;
		case 26:
			skilltext += DataTableManager.Instance.GetLanguageData(224);
			//Spare Weapon S
			break;
		case 27:
			skilltext += DataTableManager.Instance.GetLanguageData(225);
			//Spare Weapon Ch
			break;
		case 28:
			skilltext += DataTableManager.Instance.GetLanguageData(226);
			//Weapon * 1
			break;
		case 29:
			skilltext += DataTableManager.Instance.GetLanguageData(227);
			//Weapon * 2
			break;
		case 30:
			skilltext += DataTableManager.Instance.GetLanguageData(228);
			//Weapon * 3
			break;
		case 31:
			skilltext += DataTableManager.Instance.GetLanguageData(229);
			//Boss Exp * 50%
			break;
		case 32:
			skilltext += DataTableManager.Instance.GetLanguageData(230);
			//Critical Onset %
			break;
		case 33:
			skilltext += DataTableManager.Instance.GetLanguageData(231);
			//Hypno
			break;
		case 34:
			skilltext += DataTableManager.Instance.GetLanguageData(232);
			//Bomb
			break;
		case 35:
			skilltext += DataTableManager.Instance.GetLanguageData(233);
			//HP_HEAL_VALUE
			break;
		case 36:
			skilltext += DataTableManager.Instance.GetLanguageData(234);
			//Power Potion s
			break;
		case 37:
			skilltext += DataTableManager.Instance.GetLanguageData(235);
			//MEDAL ADD %
			break;
		case 38:
			skilltext += DataTableManager.Instance.GetLanguageData(236);
			//G_Sword_Potion_S
			break;
		case 39:
			skilltext += DataTableManager.Instance.GetLanguageData(237);
			//G_Sword_Potion_Ch
			break;
		case 40:
			skilltext += DataTableManager.Instance.GetLanguageData(238);
			//Poi_Shield_S
			break;
		case 41:
			skilltext += DataTableManager.Instance.GetLanguageData(239);
			//Poi_Shield_Ch
			break;
		case 42:
			skilltext += DataTableManager.Instance.GetLanguageData(240);
			//Mine Max Level
			break;
		case 43:
			skilltext += DataTableManager.Instance.GetLanguageData(241);
			//HP_POTION_RANGE
			break;
		case 44:
			skilltext += DataTableManager.Instance.GetLanguageData(242);
			//Power Potion ch
			break;
		case 45:
			skilltext += DataTableManager.Instance.GetLanguageData(243);
			//Aether
			break;
		case 46:
			skilltext += DataTableManager.Instance.GetLanguageData(244);
			//Total
			break;
		case 47:
			skilltext += DataTableManager.Instance.GetLanguageData(245);
			//Coin_potion_S
			break;
		case 48:
			skilltext += DataTableManager.Instance.GetLanguageData(246);
			//Coin_potion_Ch
			break;
		case 49:
			skilltext += DataTableManager.Instance.GetLanguageData(247);
			//Hp_Potion_S
			break;
		case 50:
			skilltext += DataTableManager.Instance.GetLanguageData(248);
			//Hp_Potion_Ch
			break;
		case 51:
			skilltext += DataTableManager.Instance.GetLanguageData(249);
			// +100% Brave Power.
			break;

		}
		return skilltext;
	}

	/// <summary>
	/// Armor skill numbers 1..35 map to language entries 250..284 in order, while 0 shares entry 43
	/// with case 0 of DataGet_Text_WeaponSkill. Any other number gives an empty string.
	/// </summary>
	public string DataGet_Text_ArmorSkill(int SkillNumb)
	{
		string skilltext = string.Empty;
		switch (SkillNumb) {
		case 0:
			skilltext += DataTableManager.Instance.GetLanguageData(43);
			break;
		case 1:
			skilltext += DataTableManager.Instance.GetLanguageData(250);
			break;
		case 2:
			skilltext += DataTableManager.Instance.GetLanguageData(251);
			break;
		case 3:
			skilltext += DataTableManager.Instance.GetLanguageData(252);
			break;
		case 4:
			skilltext += DataTableManager.Instance.GetLanguageData(253);
			break;
		case 5:
			skilltext += DataTableManager.Instance.GetLanguageData(254);
			break;
		case 6:
			skilltext += DataTableManager.Instance.GetLanguageData(255);
			break;
		case 7:
			skilltext += DataTableManager.Instance.GetLanguageData(256);
			break;
		case 8:
			skilltext += DataTableManager.Instance.GetLanguageData(257);
			break;
		case 9:
			skilltext += DataTableManager.Instance.GetLanguageData(258);
			break;
		case 10:
			skilltext += DataTableManager.Instance.GetLanguageData(259);
			break;
		case 11:
			skilltext += DataTableManager.Instance.GetLanguageData(260);
			break;
		case 12:
			skilltext += DataTableManager.Instance.GetLanguageData(261);
			break;
		case 13:
			skilltext += DataTableManager.Instance.GetLanguageData(262);
			break;
		case 14:
			skilltext += DataTableManager.Instance.GetLanguageData(263);
			break;
		case 15:
			//"고모리공포"
			skilltext += DataTableManager.Instance.GetLanguageData(264);
			break;
		case 16:
			//+기력
			skilltext += DataTableManager.Instance.GetLanguageData(265);
			break;
		case 17:
			// +방어구
			skilltext += DataTableManager.Instance.GetLanguageData(266);
			break;
		case 18:
			//"DEF+탈출"
			skilltext += DataTableManager.Instance.GetLanguageData(267);
			break;
		case 19:
			//DEF+Exc
			skilltext += DataTableManager.Instance.GetLanguageData(268);
			break;
		case 20:
			//+파이어볼
			skilltext += DataTableManager.Instance.GetLanguageData(269);
			break;
		case 21:
			//+썬더
			skilltext += DataTableManager.Instance.GetLanguageData(270);
			break;
		case 22:
			//+아이스
			skilltext += DataTableManager.Instance.GetLanguageData(271);
			break;
		case 23:
			//+카악
			skilltext += DataTableManager.Instance.GetLanguageData(272);
			break;
		case 24:
			//{ "ATTACK", "Patience" , "AIR", "Gatling"} 
			skilltext += DataTableManager.Instance.GetLanguageData(273);
			break;
		case 25:
			//무기상자 버튼생김
			skilltext += DataTableManager.Instance.GetLanguageData(274);
			break;
		case 26:
			//appear barrier
			skilltext += DataTableManager.Instance.GetLanguageData(275);
			break;
		case 27:
			//빛나는 갑옷
			skilltext += DataTableManager.Instance.GetLanguageData(276);
			break;
		case 28:
			//{ "RESURRECTION", "HUMAN", "ATK+", "Hutril"} 
			skilltext += DataTableManager.Instance.GetLanguageData(277);
			break;
		case 29:
			//{ "HURT!", "PDFUS", "AGI+", "Limerus"} 
			skilltext += DataTableManager.Instance.GetLanguageData(278);
			break;
		case 30:
			//{"HEAT!", "PRLAN", "DET+", "Slucre"} 
			skilltext += DataTableManager.Instance.GetLanguageData(279);
			break;
		case 31:
			//{ "SHIVER", "MAXUS", "CRT+", "Ensco"} 
			skilltext += DataTableManager.Instance.GetLanguageData(280);
			break;
		case 32:
			//30% 크리티컬 확율 200%
			skilltext += DataTableManager.Instance.GetLanguageData(281);
			break;
		case 33:
			//Invisibility + CRI_DAMAGE_VALUE% ex) Invisibility + 70%
			skilltext += DataTableManager.Instance.GetLanguageData(282);
			break;
		case 34:
			//Meteor * 2
			skilltext += DataTableManager.Instance.GetLanguageData(283);
			break;
		case 35:
			skilltext += DataTableManager.Instance.GetLanguageData(284);
			//사냥터1
			break;
		}
		return skilltext;
	}

	/// <summary>
	/// Builds a seven-slot costume total. Slot 0 is the skin's first ability value, slots 1..3 add
	/// the shield and helmet values position by position, and slots 4..6 copy the wing's three
	/// values. The skin's second and third values are not carried into the result.
	/// </summary>
	public int[] DataGet_Custume_All(int skinnum_, int sdnum_, int helmetnum_, int wingnum_)
	{
		int[] now_ = new int[7];

		//Get Skin_Abil
		int[] temp = DataGet_Skin_Abil (skinnum_);
		//Get_Shield_Abil
		int[] temp2 = DataGet_Shd_Abil (sdnum_);
		//Get_HElmet
		int[] temp3 = DataGet_Helmet_Abil (helmetnum_);
		//Get_Wing
		int[] temp4 = DataGet_Wing_Abil (wingnum_);

		now_ [0] = temp [0];
		now_ [1] = temp2 [0] + temp3 [0];
		now_ [2] = temp2 [1] + temp3 [1];
		now_ [3] = temp2 [2] + temp3 [2];
		now_ [4] = temp4 [0];
		now_ [5] = temp4 [1];
		now_ [6] = temp4 [2];

		return now_;
	}

	/// <summary>
	/// The upgrade price rises linearly with the saved helmet level, scaled by rarity: temp =
	/// rarity*20 and price = level*temp + temp/2. Rarity 3 at level 4 gives 60*4 + 30 = 270. The
	/// saved level is read at index ShdNum_ but the table row at ShdNum_ + 1, so saved slot n pairs
	/// with table row n+1. The shield, wing and skin lookups below use the same offset.
	/// </summary>
	public int DataGet_Helmet_Upgrade_Price(int ShdNum_)
	{
		int price_ = 0;
		int temp = 0;
		int helmetlv_ = Singleton<DataManager>.Instance.gameData.HelmetLv[ShdNum_];
		int helmetrare_ = DataTableManager.Instance.refHelmet[ShdNum_ + 1].SHIELD_RARE;
		temp = helmetrare_ * 20;

		price_ = helmetlv_ * temp + temp / 2;

		return price_;
	}

	/// <summary>
	/// Each of the three helmet stats gains 10% of its base per saved level, truncated per stat. An
	/// HP base of 50 at level 3 gives 50 + 15 = 65, while a base of 7 gives 7 + (int)2.1 = 9. The
	/// slot order is HP, defense, magic chance, matching the shield slots that DataGet_Custume_All
	/// adds to it.
	/// </summary>
	public int[] DataGet_Helmet_Abil(int intn_)
	{
		int[] num_ = new int[3];
		int Helmet_lv = Singleton<DataManager>.Instance.gameData.HelmetLv [intn_];
		int Helmet_Hp = DataTableManager.Instance.refHelmet [intn_ + 1].SHIELD_HP;
		int Helmet_Def = DataTableManager.Instance.refHelmet [intn_ + 1].SHIELD_DEF; ;
		int Helmet_Mgc = DataTableManager.Instance.refHelmet [intn_ + 1].SHIELD_MAGICCHANCE;

		num_[0] = Helmet_Hp + (int)(Helmet_Hp * Helmet_lv * 0.1f);
		num_[1] = Helmet_Def + (int)(Helmet_Def * Helmet_lv * 0.1f);
		num_[2] = Helmet_Mgc + (int)(Helmet_Mgc * Helmet_lv * 0.1f);

		return num_;
	}

	/// <summary>
	/// The purchase price is read directly from helmet row ShdNum_ + 1; the level plays no part.
	/// </summary>
	public int DataGet_HelmetPrice(int ShdNum_)
	{
		int price_ = 0;
		price_ = DataTableManager.Instance.refHelmet [ShdNum_ + 1].SHIELD_PRICE;

		return price_;
	}

	/// <summary>
	/// Uses the same price curve as DataGet_Helmet_Upgrade_Price, fed by the saved wing level and
	/// WING_RARE. The helmet-named locals hold wing values here.
	/// </summary>
	public int DataGet_Wing_Upgrade_Price(int ShdNum_)
	{
		int price_ = 0;
		int temp = 0;
		int helmetlv_ = Singleton<DataManager>.Instance.gameData.WingLv [ShdNum_];
		int helmetrare_ = DataTableManager.Instance.refWing [ShdNum_ + 1].WING_RARE;
		temp = helmetrare_ * 20;

		price_ =helmetlv_ * temp + temp / 2;

		return price_;
	}

	/// <summary>
	/// The purchase price comes from wing row ShdNum_ + 1 and does not depend on level.
	/// </summary>
	public int DataGet_WingPrice(int ShdNum_)
	{
		int price_ = 0;
		price_ = DataTableManager.Instance.refWing [ShdNum_ + 1].WING_PRICE;
		return price_;
	}

	/// <summary>
	/// Returns wing damage, critical chance and critical damage, each raised by 10% of its base per
	/// level with truncation. A base of 40 at level 5 gives 40 + 20 = 60.
	/// </summary>
	public int[] DataGet_Wing_Abil(int intn_)
	{
		int[] num_ = new int[3];
		int Wing_lv = Singleton<DataManager>.Instance.gameData.WingLv [intn_];
		int Wing_Dam = DataTableManager.Instance.refWing [intn_ + 1].WING_DAMAGE;
		int Wing_Cri = DataTableManager.Instance.refWing [intn_ + 1].WING_CRITICAL;
		int Wing_Crd = DataTableManager.Instance.refWing [intn_ + 1].WING_CRI_DAMAGE;;


		num_ [0] = Wing_Dam + (int)(Wing_Dam * Wing_lv * 0.1f);
		num_ [1] = Wing_Cri + (int)(Wing_Cri * Wing_lv * 0.1f);
		num_ [2] = Wing_Crd + (int)(Wing_Crd * Wing_lv * 0.1f);

		return num_;
	}

	/// <summary>
	/// The shield upgrade price uses the same rarity*20 curve: rarity 2 at level 0 costs 0 + 20 =
	/// 20, and each level adds 40.
	/// </summary>
	public int DataGet_Shd_Upgrade_Price(int ShdNum_)
	{
		int price_ = 0;
		int temp = 0;
		int shieldlv_ = Singleton<DataManager>.Instance.gameData.ShieldLv [ShdNum_];
		int shieldrare_ = DataTableManager.Instance.refShield [ShdNum_ + 1].SHIELD_RARE;
		temp = shieldrare_ * 20;

		price_ = shieldlv_ * temp + temp / 2;

		return price_;
	}

	/// <summary>
	/// The shield purchase price comes straight from table row ShdNum_ + 1.
	/// </summary>
	public int DataGet_ShdPrice(int ShdNum_)
	{
		int price_ = 0;
		price_ = DataTableManager.Instance.refShield [ShdNum_ + 1].SHIELD_PRICE;
		return price_;
	}

	/// <summary>
	/// Shield HP, defense and magic chance scale like the helmet stats. Indices 0..2 line up with
	/// the helmet indices, so DataGet_Custume_All can sum the two slot by slot.
	/// </summary>
	public int[] DataGet_Shd_Abil(int intn_)
	{
		int[] num_ = new int[3];
		int Shd_lv = Singleton<DataManager>.Instance.gameData.ShieldLv [intn_];
		int Shd_Hp = DataTableManager.Instance.refShield [intn_ + 1].SHIELD_HP;
		int Shd_Def = DataTableManager.Instance.refShield [intn_ + 1].SHIELD_DEF; ;
		int Shd_Mgc = DataTableManager.Instance.refShield [intn_ + 1].SHIELD_MAGICCHANCE;;


		num_ [0] = Shd_Hp + (int)(Shd_Hp * Shd_lv * 0.1f);
		num_ [1] = Shd_Def + (int)(Shd_Def * Shd_lv * 0.1f);
		num_ [2] = Shd_Mgc + (int)(Shd_Mgc * Shd_lv * 0.1f);


		return num_;
	}

	/// <summary>
	/// Skin prices come from row SkinNum_ + 1 with no level term.
	/// </summary>
	public int DataGet_SkinPrice(int SkinNum_)
	{
		int Skinnum = SkinNum_ + 1;
		int price_ = DataTableManager.Instance.refSkin [Skinnum].SKIN_PRICE;

		return price_;
	}

	/// <summary>
	/// Returns the skin row's three values in field order with no level scaling;
	/// DataGet_Custume_All uses only element 0.
	/// </summary>
	public int[] DataGet_Skin_Abil(int intn_)
	{
		int[] num_ = new int[3];
		int skin_ = intn_ + 1;

		num_ [0] = DataTableManager.Instance.refSkin [skin_].SKIN_MSPEED;
		num_ [1] = DataTableManager.Instance.refSkin [skin_].SKIN_SPNUM;
		num_ [2] = DataTableManager.Instance.refSkin [skin_].SKIN_SPVAL;


		return num_;
	}

	//일반무기상자입니다.
	public int DrawNormal()
	{
		int WeaponNumb = 0;
		int WeaponStar = 1;
		// Rolls 1..10000: the first 200 rolls (2%) give star 3, the next 1000 (10%) give star 2,
		// and the rest give star 1. WeaponDraw then picks a row of that rarity.
		int rand_ = Random.Range (1, 10001);
		if (rand_ <= 200) {
			WeaponStar = 3;
		} else if (200 < rand_ && rand_ <= 1200) {
			WeaponStar = 2;
		} else {
			WeaponStar = 1;
		}
		WeaponNumb = instance.WeaponDraw (WeaponStar, instance.MaxWeaponNumber);

		return WeaponNumb;
	}

	/// <summary>
	/// This draw never yields below star 2: rolls 1..50 (0.5%) give star 4, 51..1550 (15%) give
	/// star 3, and the remaining 84.5% give star 2.
	/// </summary>
	public int DrawPremium()
	{
		int WeaponNumb = 0;
		int WeaponStar = 2;
		int rand_ = Random.Range (1, 10001);
		if (rand_ <= 50) {
			WeaponStar = 4;
		} else if (50 < rand_ && rand_ <= 1550) {
			WeaponStar = 3;
		} else {
			WeaponStar = 2;
		}
		WeaponNumb = instance.WeaponDraw (WeaponStar, instance.MaxWeaponNumber);

		return WeaponNumb;
	}

	/// <summary>
	/// Skips the rarity roll and draws a row of exactly star_; WeaponDraw still reports the
	/// matching achievement.
	/// </summary>
	public int Draw_With_Star(int star_)
	{
		int WeaponNumb = 1;
		WeaponNumb = instance.WeaponDraw (star_, instance.MaxWeaponNumber);

		return WeaponNumb;
	}

	/// <summary>
	/// Picks random rows until one's ITEM_RARITY equals WeaponRare. The switch first sets the row
	/// to return if the miss budget runs out: a fixed row for stars 1..5 and row 1 for any other
	/// rarity. After the loop, stars 2..5 call SocialManager.instance.AchieveEnd with 1..4, whether
	/// or not a match was found.
	/// </summary>
	public int WeaponDraw(int WeaponRare, int maxweaponnum)
	{
		int WeaponNumb = 1;

		switch(WeaponRare)
		{
		case 1: WeaponNumb = 1;
			break;
		case 2: WeaponNumb = 2;
			break;
		case 3: WeaponNumb = 16;
			break;
		case 4: WeaponNumb = 26;
			break;
		case 5: WeaponNumb = 50;
			break;

		}

		bool set = true;
		// safe_ counts misses, and the loop ends once it drops below zero, after 100001 misses.
		int safe_ = 100000;
		while(set)
		{
			// Row 0 is never drawn, and since the int overload excludes its maximum, row
			// maxweaponnum is never drawn either.
			int rand_ = Random.Range(1,maxweaponnum);
			if(DataTableManager.Instance.refWeapon[rand_].ITEM_RARITY == WeaponRare)
			{
				WeaponNumb = rand_;
				set = false;
			}
			else
			{
				safe_--;
				if(safe_ < 0)
				{
					Debug.Log("ERROR:DRAW 10000");
					set = false;
				}
			}
		}

		switch(WeaponRare)
		{
		case 2:
			SocialManager.instance.AchieveEnd (1);
			break;
		case 3:
			SocialManager.instance.AchieveEnd (2);
			break;
		case 4:
			SocialManager.instance.AchieveEnd (3);
			break;
		case 5:
			SocialManager.instance.AchieveEnd (4);
			break;
		}

		return WeaponNumb;
	}

	/// <summary>
	/// Runs the same search as WeaponDraw, but a row must match both the rarity and ITEM_W_TYPE ==
	/// w_type_. A rarity match with the wrong type spends one unit of the same miss budget, so a
	/// rare combination can end on the preset row.
	/// </summary>
	public int WeaponDraw_with_Type(int WeaponRare, int maxweaponnum, int w_type_)
	{
		int WeaponNumb = 1;

		switch(WeaponRare)
		{
		case 1: WeaponNumb = 1;
			break;
		case 2: WeaponNumb = 2;
			break;
		case 3: WeaponNumb = 16;
			break;
		case 4: WeaponNumb = 26;
			break;
		case 5: WeaponNumb = 50;
			break;
		}

		bool set = true;
		int safe_ = 100000;
		while(set)
		{
			int rand_ = Random.Range(1,maxweaponnum);
			if(DataTableManager.Instance.refWeapon[rand_].ITEM_RARITY == WeaponRare)
			{
				int check_type = DataTableManager.Instance.refWeapon [rand_].ITEM_W_TYPE;
				if(w_type_ == check_type)
				{
					WeaponNumb = rand_;
					set = false;
				}
				else
				{
					safe_--;
					if(safe_ < 0)
					{
						Debug.Log("ERROR:DRAW 10000");
						set = false;
					}
				}
			}
			else
			{
				safe_--;
				if(safe_ < 0)
				{
					Debug.Log("ERROR:DRAW 10000");
					set = false;
				}
			}
		}

		switch(WeaponRare)
		{
		case 2:
			SocialManager.instance.AchieveEnd (1);
			break;
		case 3:
			SocialManager.instance.AchieveEnd (2);
			break;
		case 4:
			SocialManager.instance.AchieveEnd (3);
			break;
		case 5:
			SocialManager.instance.AchieveEnd (4);
			break;
		}

		return WeaponNumb;
	}

	/// <summary>
	/// Decides one upgrade attempt and returns 1 on success or 0 on failure. set_per_ runs from 0
	/// to 100. The base chance upper_ is 100 for star 1 and 100 - level*star otherwise, clamped to
	/// at least 1. It is then raised by plus_per_ percent of itself. Success means set_per_ &lt;=
	/// upper_, so star 1 always succeeds. Example: star 3 at level 10 with plus 15 gives base 70 +
	/// 70*15/100 = 80, a success on 81 of 101 rolls. A rarity outside 1..5 returns 0.
	/// </summary>
	public int WeaponUpgrade_(int wea_num_, int wea_lv_)
	{
		int wea_grade_ = 0;
		int set_per_ = Random.Range (0, 101);
		int upper_ = 0;
		int star_ = DataTableManager.Instance.refWeapon [wea_num_].ITEM_RARITY;

		// Slot 7 of DataGet_Upgrade_Data gives three per upgrade level. It is applied as a percent
		// of the base chance, not as added points, and the integer multiply then divide truncates
		// it.
		int plus_per_ = instance.DataGet_Upgrade_Data (7);
		int temp = 0;
		Debug.Log ("PLUS UPGRADE PER " + plus_per_);

		switch (star_)
		{
		case 1:
			upper_ = 100;
			if (upper_ < 1) {upper_ = 1;}
			temp = upper_ * plus_per_ / 100;
			upper_ = upper_ + temp;
			if(set_per_ <= upper_)
			{
				wea_grade_ = 1;
			}
			else
			{
				wea_grade_ = 0;
			}
			break;
		case 2:
			upper_ = 100 - (wea_lv_ * 2);
			if (upper_ < 1) {upper_ = 1;}
			temp = upper_ * plus_per_ / 100;
			upper_ = upper_ + temp;
			if(set_per_ <= upper_)
			{
				wea_grade_ = 1;
			}
			else
			{
				wea_grade_ = 0;
			}
			break;
		case 3:
			upper_ = 100 - (wea_lv_ * 3);
			if (upper_ < 1) {upper_ = 1;}
			temp = upper_ * plus_per_ / 100;
			upper_ = upper_ + temp;
			if(set_per_ <= upper_)
			{
				wea_grade_ = 1;
			}
			else
			{
				wea_grade_ = 0;
			}
			break;
		case 4:
			upper_ = 100 - (wea_lv_ * 4);
			if (upper_ < 1) {upper_ = 1;}
			temp = upper_ * plus_per_ / 100;
			upper_ = upper_ + temp;
			if(set_per_ <= upper_)
			{
				wea_grade_ = 1;
			}
			else
			{
				wea_grade_ = 0;
			}
			break;
		case 5:
			upper_ = 100 - (wea_lv_ * 5);
			// The floor of 1 keeps a small chance at high levels. Star 5 at level 25 would give
			// -25, which clamps to 1, so only rolls 0 and 1 succeed unless plus_per_ is at least
			// 100.
			if (upper_ < 1) {upper_ = 1;}
			temp = upper_ * plus_per_ / 100;
			upper_ = upper_ + temp;
			if(set_per_ <= upper_)
			{
				wea_grade_ = 1;
			}
			else
			{
				wea_grade_ = 0;
			}
			break;
		}
		Debug.Log ("UPGRADE END PER " + upper_);
		return wea_grade_;
	}

	/// <summary>
	/// The gold cost for the next weapon level comes from rarity and current level. The first
	/// formula is only a default for rarities outside 1..5; each listed star overrides it. Star 2
	/// at level 3 gives 80 + 2*40*3 = 320, and star 5 at level 0 gives 200.
	/// </summary>
	public int DataGet_WeaponUpgrade (int weaponnum, int weaponlv)
	{
		int price_ = 0;


		int star_ = DataTableManager.Instance.refWeapon [weaponnum].ITEM_RARITY;
		price_ = 100 + (star_ * 100 * weaponlv);
		switch(star_)
		{
		case 1:
			price_ = 70 + (star_ * 30 * weaponlv);
			break;
		case 2:
			price_ = 80 + (star_ * 40 * weaponlv);
			break;
		case 3:
			price_ = 120 + (star_ * 50 * weaponlv);
			break;
		case 4:
			price_ = 160 + (star_ * 80 * weaponlv);
			break;
		case 5:
			price_ = 200 + (star_ * 100 * weaponlv);
			break;
		}




		return price_;

	}
		
	
	/// <summary>
	/// Returns seven floats. Slot 0 is damage with 20% of the base added per weapon level,
	/// truncated to int before adding. Slots 1..4 are the row's attack speed, special number,
	/// special value and effect type. Slot 5 is HP of 500 + 30 per player level, and slot 6 is
	/// always 0. Example: damage base 50 at level 3 gives 50 + 30 = 80, and player level 10 gives
	/// HP 800.
	/// </summary>
	public float[] DataGet_Weapon (int weaponnum, int weaponlv)
	{

		float damage_ = 0;
		float atkspeed_ = 0;
		float go_num_ = 0;
		float go_value_ = 0;
		float efftype_ = 0;
		float C_Hp = 0;
		float C_HpR =0;
		int level_ = Singleton<DataManager>.Instance.gameData.playerLevel;

		damage_ = DataTableManager.Instance.refWeapon [weaponnum].ITEM_DAMAGE + (int)(DataTableManager.Instance.refWeapon [weaponnum].ITEM_DAMAGE * 0.2f * weaponlv);
		atkspeed_ = DataTableManager.Instance.refWeapon [weaponnum].ITEM_ATSPEED;
		go_num_ = DataTableManager.Instance.refWeapon [weaponnum].ITEM_SP_NUM;
		go_value_ = DataTableManager.Instance.refWeapon [weaponnum].ITEM_SP_VALUE;
		efftype_ = DataTableManager.Instance.refWeapon [weaponnum].ITEM_EF_TYPE;

		C_Hp = 500 + 30 * level_;
		C_HpR = 0;

		float[] num_ = new float[7];
		num_ [0] = damage_;
		num_ [1] = atkspeed_;
		num_ [2] = go_num_;
		num_ [3] = go_value_;
		num_ [4] = efftype_;
		num_ [5] = C_Hp;
		num_ [6] = C_HpR;

		return num_;
	}





	/// <summary>
	/// Maps armor numbers 0..7 to language entries in a fixed order that is not sequential; any
	/// other number gives an empty string.
	/// </summary>
	public string DataGet_Armor_Name(int ArmorNum_)
	{
		string armorname = string.Empty;
		switch (ArmorNum_) {
		case 0:
			armorname += DataTableManager.Instance.GetLanguageData(165);
			break;
		case 1:
			armorname += DataTableManager.Instance.GetLanguageData(162);
			break;
		case 2:
			armorname += DataTableManager.Instance.GetLanguageData(166);
			break;
		case 3:
			armorname += DataTableManager.Instance.GetLanguageData(167);
			break;
		case 4:
			armorname += DataTableManager.Instance.GetLanguageData(92);
			break;
		case 5:
			armorname += DataTableManager.Instance.GetLanguageData(161);
			break;
		case 6:
			armorname += DataTableManager.Instance.GetLanguageData(168);
			break;
		case 7:
			armorname += DataTableManager.Instance.GetLanguageData(169);
			break;
		}
		return armorname;
	}

	/// <summary>
	/// Sums slots 0..3 of each of the 8 armors: HP, attack speed, crit chance and crit damage. Each
	/// DataGet_Armor call is made four times per armor.
	/// </summary>
	public float[] DataGet_Armor_InforData()
	{
		float Info_Hp = 0;
		float Info_AtkS = 0;
		float Info_CrC = 0;
		float Info_CrD = 0;

		int[] infoglv = new int[10];

		// Levels come from saved ArmorLv 0..7 in armor-number order, so each DataGet_Armor call
		// below pairs armor n with its own level.
		infoglv [0] = Singleton<DataManager>.Instance.gameData.ArmorLv [0];
		infoglv [1] = Singleton<DataManager>.Instance.gameData.ArmorLv [1];
		infoglv [2] = Singleton<DataManager>.Instance.gameData.ArmorLv [2];
		infoglv [3] = Singleton<DataManager>.Instance.gameData.ArmorLv [3];
		infoglv [4] = Singleton<DataManager>.Instance.gameData.ArmorLv [4];
		infoglv [5] = Singleton<DataManager>.Instance.gameData.ArmorLv [5];
		infoglv [6] = Singleton<DataManager>.Instance.gameData.ArmorLv [6];
		infoglv [7] = Singleton<DataManager>.Instance.gameData.ArmorLv [7];

		Info_Hp = DataGet_Armor (0,infoglv[0]) [0] + DataGet_Armor (1,infoglv[1]) [0] + DataGet_Armor (2,infoglv[2]) [0]
			+ DataGet_Armor (3,infoglv[3]) [0] + DataGet_Armor (4,infoglv[4]) [0] + DataGet_Armor (5,infoglv[5]) [0]
			+ DataGet_Armor (6,infoglv[6]) [0] + DataGet_Armor (7,infoglv[7]) [0];
		
		Info_AtkS = DataGet_Armor (0,infoglv[0]) [1] + DataGet_Armor (1,infoglv[1]) [1] + DataGet_Armor (2,infoglv[2]) [1]
			+ DataGet_Armor (3,infoglv[3]) [1] + DataGet_Armor (4,infoglv[4]) [1] + DataGet_Armor (5,infoglv[5]) [1]
			+ DataGet_Armor (6,infoglv[6]) [1] + DataGet_Armor (7,infoglv[7]) [1];

		Info_CrC = DataGet_Armor (0,infoglv[0]) [2] + DataGet_Armor (1,infoglv[1]) [2] + DataGet_Armor (2,infoglv[2]) [2]
			+ DataGet_Armor (3,infoglv[3]) [2] + DataGet_Armor (4,infoglv[4]) [2] + DataGet_Armor (5,infoglv[5]) [2]
			+ DataGet_Armor (6,infoglv[6]) [2] + DataGet_Armor (7,infoglv[7]) [2];
		
		Info_CrD = DataGet_Armor (0,infoglv[0]) [3] + DataGet_Armor (1,infoglv[1]) [3] + DataGet_Armor (2,infoglv[2]) [3]
			+ DataGet_Armor (3,infoglv[3]) [3] + DataGet_Armor (4,infoglv[4]) [3] + DataGet_Armor (5,infoglv[5]) [3]
			+ DataGet_Armor (6,infoglv[6]) [3] + DataGet_Armor (7,infoglv[7]) [3];



		float[] num_ = new float[4];
		num_ [0] = Info_Hp;
		num_ [1] = Info_AtkS;
		num_ [2] = Info_CrC;
		num_ [3] = Info_CrD;

		return num_;
	}

	/// <summary>
	/// Computes one armor's stats at a level. HP grows with the square of the level, while attack
	/// speed and crit chance grow linearly. Only armor 7 has crit damage, and armors 0 and 2 have a
	/// skill value instead of speed and crit. Example: armor 0 at level 3 gives HP 150 + 30*9 = 420
	/// and skill 2 + 9 = 11. An armor number outside 0..7 returns five zeros.
	/// </summary>
	public float[] DataGet_Armor(int ArmorNum_, int ArmorLv_)
	{
		float Armor_Skill = 0;
		float C_Hp = 0;
		float C_AtkS = 0;
		float C_CrC = 0;
		float C_CrD = 0;

		switch(ArmorNum_)
		{
		case 0:
			C_Hp = 150 + 30 * ArmorLv_ * ArmorLv_;
			C_AtkS = 0;
			C_CrC = 0;
			C_CrD = 0;

			Armor_Skill = 2 + 3 * ArmorLv_;
			break;
		case 1:
			C_Hp = 100 + 30 * ArmorLv_ * ArmorLv_;
			C_AtkS = 20 + 30 * ArmorLv_;
			C_CrC = 1 + 1 * ArmorLv_;
			C_CrD = 0;

			Armor_Skill = 0;
			break;
		case 2:
			C_Hp = 200 + 40 * ArmorLv_ * ArmorLv_;
			C_AtkS = 0;
			C_CrC = 0;
			C_CrD = 0;

			Armor_Skill = 2 + 3 * ArmorLv_;
			break;
		case 3:
			C_Hp = 120 + 35 * ArmorLv_ * ArmorLv_;
			C_AtkS = 20 + 30 * ArmorLv_;
			C_CrC = 1 + 1 * ArmorLv_;
			C_CrD = 0;

			Armor_Skill = 0;
			break;
		case 4:
			C_Hp = 150 + 50 * ArmorLv_ * ArmorLv_;
			C_AtkS = 30 + 40 * ArmorLv_;
			C_CrC = 1 + 1 * ArmorLv_;
			C_CrD = 0;

			Armor_Skill = 0;
			break;
		case 5:
			C_Hp = 140 + 40 * ArmorLv_ * ArmorLv_;
			C_AtkS = 20 + 30 * ArmorLv_;
			C_CrC = 3 + 2 * ArmorLv_;
			C_CrD = 0;

			Armor_Skill = 0;
			break;
		case 6:
			C_Hp = 120 + 35 * ArmorLv_ * ArmorLv_;
			C_AtkS = 20 + 30 * ArmorLv_;
			C_CrC = 1 + 1 * ArmorLv_;
			C_CrD = 0;

			Armor_Skill = 0;
			break;
		case 7:
			C_Hp = 100 + 30 * ArmorLv_ * ArmorLv_;
			C_AtkS = 20 + 30 * ArmorLv_;
			C_CrC = 1 + 1 * ArmorLv_;
			C_CrD = 3 + 2 * ArmorLv_;

			Armor_Skill = 0;
			break;
		}
		float[] num_ = new float[5];
		num_ [0] = C_Hp;
		num_ [1] = C_AtkS;
		num_ [2] = C_CrC;
		num_ [3] = C_CrD;
		num_ [4] = Armor_Skill;

		return num_;
	}

	/// <summary>
	/// The gold price of each upgrade slot grows with the square of its saved level: level 5 costs
	/// 300 + 80*25 = 2300.
	/// </summary>
	public int DataGet_Upgrade_Price(int UpgradeNumber)
	{
		int price_ = 0;
		int UpgradeLv = Singleton<DataManager>.Instance.gameData.UpgradeLv [UpgradeNumber];
		price_ = 300 + 80 * UpgradeLv * UpgradeLv;
		return price_;
	}

	/// <summary>
	/// The gem price for the same slot grows linearly: level 5 costs 300.
	/// </summary>
	public int DataGet_Upgrade_Price_Gem(int UpgradeNumber)
	{
		int price_ = 0;
		int UpgradeLv = Singleton<DataManager>.Instance.gameData.UpgradeLv [UpgradeNumber];
		price_ = 50 + 50 * UpgradeLv;
		return price_;
	}

	/// <summary>
	/// Gives the effect size of an upgrade slot from its saved level. Slots 0 and 1 return 0, and
	/// slot 2 gives 20 + 2 per level. Slot 3 uses integer division, (20*level + 100)/10, so level 3
	/// gives 16. Slots 4..6 give 5 per level, and slot 7 gives the 3 per level that WeaponUpgrade_
	/// uses as its bonus percent. Any other slot returns 0.
	/// </summary>
	public int DataGet_Upgrade_Data(int UpgradeNum)
	{
		int num_ = 0;
		int upgradelv_ = Singleton<DataManager>.Instance.gameData.UpgradeLv [UpgradeNum];
		//공격력/공격속도/치명확률?/치명데미지/무기+%/방어구+%/장신구+%/추가렙픽
		// 0        1         2         3        4     5        6        7
		switch (UpgradeNum) {
		case 0:
			break;
		case 1:
			break;
		case 2:
			num_ = upgradelv_ * 2 + 20;
			break;
		case 3:
			num_ = (upgradelv_ * 20 + 100) / 10;
			break;
		case 4:
			num_ = upgradelv_ * 5;
			break;
		case 5:
			num_ = upgradelv_ * 5;
			break;
		case 6:
			num_ = upgradelv_ * 5;
			break;
		case 7:
			num_ = upgradelv_ * 3;
			break;
		}
		return num_;
	}

	/// <summary>
	/// A fixed stat table per character number. Damage rises linearly with charlv at a rate set per
	/// character, while speed, count and value are constants. Example: charnum 4 at level 2 gives
	/// damage 235. Any other number returns four zeros.
	/// </summary>
	public float[] DataGet_W1(int charnum, int charlv)
	{
		//set value
		float damage_ = 0.0f;
		float atkspeed_ = 0.0f;
		float go_num_ = 0;
		float go_value_ = 0;
		switch (charnum) {
		case 0:
			damage_ = 10 + charlv * 1;
			atkspeed_ = 0.24f;
			go_num_ = 20;
			go_value_ = 0;
			break;
		case 1:
			damage_ = 15 + charlv * 1;
			atkspeed_ = 0.28f;
			go_num_ = 25;
			go_value_ = 0;
			break;
		case 2:
			damage_ = 15 + charlv * 1;
			atkspeed_ = 1.0f;
			go_num_ = 8;
			go_value_ = 1;
			break;
		case 3:
			damage_ = 20 + charlv * 2;
			atkspeed_ = 0.15f;
			go_num_ = 45;
			go_value_ = 0;
			break;
		case 4:
			damage_ = 195 + charlv * 20;
			atkspeed_ = 1.5f;
			go_num_ = 8;
			go_value_ = 3;
			break;
		case 5:
			damage_ = 30 + charlv * 3;
			atkspeed_ = 0.2f;
			go_num_ = 60;
			go_value_ = 0;
			break;
		case 6:
			damage_ = 225 + charlv * 22;
			atkspeed_ = 1.5f;
			go_num_ = 7;
			go_value_ = 2;
			break;
		}
		float[] num_ = new float[4];
		num_[0] = damage_;
		num_[1] = atkspeed_;
		num_[2] = go_num_;
		num_[3] = go_value_;
		return num_;
	}

	/// <summary>
	/// The maximum weapon level is five per star, so star 3 allows 15. The starting value of 5 is
	/// always overwritten.
	/// </summary>
	public int Get_Weapon_Max_Lv(int star_w_)
	{
		int w_max_ = 5;
		w_max_ = 5 * star_w_;
		return w_max_;
	}
	/// <summary>
	/// Looks up the row's rarity first, then applies the same five-per-star rule.
	/// </summary>
	public int Get_Weapon_Max_Lv_With_W_index(int w_index_)
	{
		int w_max_ = 5;
		int star_w_ = DataTableManager.Instance.refWeapon [w_index_].ITEM_RARITY;
		w_max_ = this.Get_Weapon_Max_Lv (star_w_);
		return w_max_;
	}

	/// <summary>
	/// Rolls the reward for breaking down a weapon of grade w_grade_. Grades 1..5 always grant
	/// element 0 from a range that rises with grade. Element 1 depends on a 10-in-101 roll (temp_2
	/// below 10): on a hit grade 3 gives 1..2, grade 4 gives 2..5 and grade 5 gives 5..19. On a
	/// miss grade 3 gives 0 and grades 4 and 5 give 1. Each range ends one below its second
	/// argument. Grade 0 or any other grade returns {0, 0}.
	/// </summary>
	public int[] DataGet_Key_Break(int w_grade_)
	{
		int[] key_now_ = new int[2];
		key_now_ [0] = 0;
		key_now_ [1] = 0;

		bool dragon_mana1 = false;
		bool dragon_mana2 = false;
		int temp_1 = Random.Range (0, 101);
		int temp_2 = Random.Range (0, 101);
		if (temp_1 < 10) {
			dragon_mana1 = true;
		}
		if (temp_2 < 10) {
			dragon_mana2 = true;
		}

		switch (w_grade_) {
		case 0:
			break;
		case 1:
			key_now_ [0] = Random.Range (2, 10);
			key_now_ [1] = 0;
			break;
		case 2:
			key_now_ [0] = Random.Range (5, 20);
			key_now_ [1] = 0;
			break;
		case 3:
			key_now_ [0] = Random.Range (20, 50);
			if (dragon_mana2) {
				key_now_ [1] = Random.Range (1, 3);
			} else {
				key_now_ [1] = 0;
			}
			break;
		case 4:
			key_now_ [0] = Random.Range (50, 200);
			if (dragon_mana2) {
				key_now_ [1] = Random.Range (2, 6);
			} else {
				key_now_ [1] = 1;
			}
			break;
		case 5:
			key_now_ [0] = Random.Range (100, 500);
			if (dragon_mana2) {
				key_now_ [1] = Random.Range (5, 20);
			} else {
				key_now_ [1] = 1;
			}
			break;
		}

		return key_now_;
	}

	/// <summary>
	/// Boss coins equal the stage number plus a random 0, 1 or 2.
	/// </summary>
	public int Get_Drop_Boss_Coin(int stage_)
	{
		int get_coin_ = 1;
		get_coin_ = stage_ + Random.Range (0, 3);
		return get_coin_;
	}

	/// <summary>
	/// The damage bonus adds the gem upgrade in ability slot 0 (5 per level) to the slot 20 upgrade
	/// (3 per level). Levels 4 and 5 give 20 + 15 = 35. Each float result is truncated to int
	/// before adding.
	/// </summary>
	public int GetData_Added_Dam_Charm()
	{
		int get_val_ = 0;
		int val_tempsg_ = Singleton<DataManager>.Instance.gameData.Upgrade_Ability_Lv [0];
		int val_temppp_ = Singleton<DataManager>.Instance.gameData.Upgrade_Ability_Lv [20];
		int temp_val_ = (int)GetData_Upgrade_Gem (0, val_tempsg_);
		int temp_val2_ = (int)GetData_Upgrade_Pupple (20, val_temppp_);
		get_val_ = temp_val_ + temp_val2_;
		return get_val_;
	}

	/// <summary>
	/// The HP bonus pairs slot 1 with slot 21 in the same way, at 5 and 3 per level.
	/// </summary>
	public int GetData_Added_Hp_Charm()
	{
		int get_val_ = 0;
		int val_tempsg_ = Singleton<DataManager>.Instance.gameData.Upgrade_Ability_Lv [1];
		int val_temppp_ = Singleton<DataManager>.Instance.gameData.Upgrade_Ability_Lv [21];
		int temp_val_ = (int)GetData_Upgrade_Gem (1, val_tempsg_);
		int temp_val2_ = (int)GetData_Upgrade_Pupple (21, val_temppp_);
		get_val_ = temp_val_ + temp_val2_;
		return get_val_;
	}

	/// <summary>
	/// The defense bonus pairs slot 2 with slot 22 at 1 per level each, so levels 10 and 10 give
	/// 20.
	/// </summary>
	public int GetData_Added_Def_Charm()
	{
		int get_val_ = 0;
		int val_tempsg_ = Singleton<DataManager>.Instance.gameData.Upgrade_Ability_Lv [2];
		int val_temppp_ = Singleton<DataManager>.Instance.gameData.Upgrade_Ability_Lv [22];
		int temp_val_ = (int)GetData_Upgrade_Gem (2, val_tempsg_);
		int temp_val2_ = (int)GetData_Upgrade_Pupple (22, val_temppp_);
		get_val_ = temp_val_ + temp_val2_;
		return get_val_;
	}

	/// <summary>
	/// Returns the sign and unit shown with each gem upgrade's value. Index 4 shows a minus and a
	/// percent, and indices 2 and 3 have no unit. For any other index both elements stay null.
	/// </summary>
	public string[] GetString_Upgrade_Gem_FB(int index_)
	{
		string[] get_string_ = new string[2];
		switch (index_) {
		case 0:
			get_string_ [0] = "+";
			get_string_ [1] = "%";
			break;
		case 1:
			get_string_ [0] = "+";
			get_string_ [1] = "%";
			break;
		case 2:
			get_string_ [0] = "+";
			get_string_ [1] = string.Empty;
			break;
		case 3:
			get_string_ [0] = "+";
			get_string_ [1] = string.Empty;
			break;
		case 4:
			get_string_ [0] = "-";
			get_string_ [1] = "%";
			break;
		}
		return get_string_;
	}

	/// <summary>
	/// The per-level effect of each gem upgrade index. Max_Raid_Time reads index 4 as a percent
	/// cut, and Max_Ticket_BR reads index 3 as extra tickets. Any other index gives 0.
	/// </summary>
	public float GetData_Upgrade_Gem(int index_, int lv_)
	{
		float get_val_ = 0;
		switch (index_) {
		case 0:
			get_val_ = lv_ * 5;
			break;
		case 1:
			get_val_ = lv_ * 5;
			break;
		case 2:
			get_val_ = lv_ * 1;
			break;
		case 3:
			get_val_ = lv_ * 1;
			break;
		case 4:
			get_val_ = lv_ * 5;
			break;
		}
		return get_val_;
	}

	/// <summary>
	/// The next-level gem price. Indices 0..2 cost 50 + 25*level², index 3 is much steeper at 500 +
	/// 1500*level², and index 4 is linear. Index 0 at level 4 costs 450, and index 3 at level 1
	/// costs 2000.
	/// </summary>
	public int GetData_Price_Upgrade_Gem(int index_, int lv_)
	{
		int get_val_ = 0;
		switch (index_) {
		case 0:
			get_val_ = (50 + lv_*lv_*25);
			break;
		case 1:
			get_val_ = (50 + lv_*lv_*25);
			break;
		case 2:
			get_val_ = (50 + lv_*lv_*25);
			break;
		case 3:
			get_val_ = (500 + lv_*lv_*1500);
			break;
		case 4:
			get_val_ = (250 + lv_ * 250);
			break;
		}
		return get_val_;
	}

	/// <summary>
	/// The level cap for each gem index; any other index returns 0.
	/// </summary>
	public int GetData_MaxLv_Upgrade_Gem(int index_)
	{
		int get_val_ = 0;
		switch (index_) {
		case 0:
			get_val_ = 100;
			break;
		case 1:
			get_val_ = 100;
			break;
		case 2:
			get_val_ = 100;
			break;
		case 3:
			get_val_ = 2;
			break;
		case 4:
			get_val_ = 10;
			break;
		}
		return get_val_;
	}

	/// <summary>
	/// The sign and unit for indices 20..22. As in GetString_Upgrade_Gem_FB, any other index leaves
	/// both entries null.
	/// </summary>
	public string[] GetString_Upgrade_Pupple_FB(int index_)
	{
		string[] get_string_ = new string[2];
		switch (index_) {
		case 20:
			get_string_ [0] = "+";
			get_string_ [1] = "%";
			break;
		case 21:
			get_string_ [0] = "+";
			get_string_ [1] = "%";
			break;
		case 22:
			get_string_ [0] = "+";
			get_string_ [1] = string.Empty;
			break;
		}
		return get_string_;
	}

	/// <summary>
	/// The per-level effect for indices 20..22: 3 for the first two and 1 for index 22, summed in
	/// by the three GetData_Added_ methods.
	/// </summary>
	public float GetData_Upgrade_Pupple(int index_, int lv_)
	{
		float get_val_ = 0;
		switch (index_) {
		case 20:
			get_val_ = lv_ * 3;
			break;
		case 21:
			get_val_ = lv_ * 3;
			break;
		case 22:
			get_val_ = lv_ * 1;
			break;
		}
		return get_val_;
	}

	/// <summary>
	/// Piecewise price by 10-level bands; the last band before 90 covers 70..89. Levels 90 and above
	/// fall to the last branch (lv*1000-5000). Example: level 25 gives 500-140 = 360, level 75 gives 17500.
	/// </summary>
	public int GetData_Price_Upgrade_Pupple(int index_, int lv_)
	{
		int get_val_ = 0;

		// Indices 20, 21 and 22 share one curve, and any other index costs 0. The step after level
		// 89 is sharp: level 89 costs 21700, while level 90 costs 85000.
		switch (index_) {
		case 20:
			if (lv_ < 10) {
				get_val_ = 2 + lv_ * 4;
			} else if (10 <= lv_ && lv_ < 20) {
				get_val_ = lv_ * 8 - 20;
			} else if (20 <= lv_ && lv_ < 30) {
				get_val_ = lv_ * 20 - 140;
			} else if (30 <= lv_ && lv_ < 40) {
				get_val_ = lv_ * 40 - 440;
			} else if (40 <= lv_ && lv_ < 50) {
				get_val_ = lv_ * 80 - 1240;
			} else if(50 <= lv_ && lv_ < 60) {
				get_val_ = lv_ * 160 - 3240;
			} else if(60 <= lv_ && lv_ < 70) {
				get_val_ = lv_ * 200 - 4440;
			} else if(70 <= lv_ && lv_ < 90) {
				get_val_ = lv_ * 300 - 5000;
			} else {
				get_val_ = lv_ * 1000 - 5000;
			}
			break;
		case 21:
			if (lv_ < 10) {
				get_val_ = 2 + lv_ * 4;
			} else if (10 <= lv_ && lv_ < 20) {
				get_val_ = lv_ * 8 - 20;
			} else if (20 <= lv_ && lv_ < 30) {
				get_val_ = lv_ * 20 - 140;
			} else if (30 <= lv_ && lv_ < 40) {
				get_val_ = lv_ * 40 - 440;
			} else if (40 <= lv_ && lv_ < 50) {
				get_val_ = lv_ * 80 - 1240;
			} else if(50 <= lv_ && lv_ < 60) {
				get_val_ = lv_ * 160 - 3240;
			} else if(60 <= lv_ && lv_ < 70) {
				get_val_ = lv_ * 200 - 4440;
			} else if(70 <= lv_ && lv_ < 90) {
				get_val_ = lv_ * 300 - 5000;
			} else {
				get_val_ = lv_ * 1000 - 5000;
			}
			break;
		case 22:
			if (lv_ < 10) {
				get_val_ = 2 + lv_ * 4;
			} else if (10 <= lv_ && lv_ < 20) {
				get_val_ = lv_ * 8 - 20;
			} else if (20 <= lv_ && lv_ < 30) {
				get_val_ = lv_ * 20 - 140;
			} else if (30 <= lv_ && lv_ < 40) {
				get_val_ = lv_ * 40 - 440;
			} else if (40 <= lv_ && lv_ < 50) {
				get_val_ = lv_ * 80 - 1240;
			} else if(50 <= lv_ && lv_ < 60) {
				get_val_ = lv_ * 160 - 3240;
			} else if(60 <= lv_ && lv_ < 70) {
				get_val_ = lv_ * 200 - 4440;
			} else if(70 <= lv_ && lv_ < 90) {
				get_val_ = lv_ * 300 - 5000;
			} else {
				get_val_ = lv_ * 1000 - 5000;
			}
			break;

		}
		return get_val_;
	}

	/// <summary>
	/// All three indices cap at 100; any other index returns 0.
	/// </summary>
	public int GetData_MaxLv_Upgrade_Pupple(int index_)
	{
		int get_val_ = 0;
		switch (index_) {
		case 20:
			get_val_ = 100;
			break;
		case 21:
			get_val_ = 100;
			break;
		case 22:
			get_val_ = 100;
			break;
		}
		return get_val_;
	}

	public int Max_Ticket_Def()
	{
		int get_val_ = 1;
		return get_val_;
	}

	/// <summary>
	/// Starts at 1 and adds the level of ability slot 3, because gem index 3 gives one per level;
	/// level 2 gives 3.
	/// </summary>
	public int Max_Ticket_BR()
	{
		int get_val_ = 0;
		int temp_ = 1;
		int val_tempsg_ = Singleton<DataManager>.Instance.gameData.Upgrade_Ability_Lv [3];
		int temp_val_ = (int)GetData_Upgrade_Gem (3, val_tempsg_);
		get_val_ = temp_ + temp_val_;
		return get_val_;
	}

	/// <summary>
	/// Starts from 600 and subtracts the percentage from gem index 4, which is 5 per level of
	/// ability slot 4. Level 4 removes 20% and returns 480.
	/// </summary>
	public float Max_Raid_Time()
	{
		//10분
		float get_val_ = 0;
		float temp_ = 600;
		int val_tempsg_ = Singleton<DataManager>.Instance.gameData.Upgrade_Ability_Lv [4];
		float temp_val_ = GetData_Upgrade_Gem (4, val_tempsg_);
		get_val_ = temp_ - (temp_ * temp_val_ / 100);
		return get_val_;
	}

	/// <summary>
	/// Unlike Max_Raid_Time, no upgrade shortens this value.
	/// </summary>
	public int Max_Def_Time()
	{
		//10분
		int get_val_ = 600;
		return get_val_;	
	}

	/// <summary>
	/// Turns a fraction into a percent string. A whole result prints without decimals, so 0.5 gives
	/// "50". Any other result uses the "N2" format, which shows two decimals with the current
	/// culture's separators.
	/// </summary>
	public string View_Persent_Exp_String(float getfloat_)
	{
		string get_string_ = string.Empty;
		float get_val_ = getfloat_ * 100;
		if (get_val_ == (int)get_val_) {
			get_string_ = get_val_.ToString();
		} else {
			get_string_ = get_val_.ToString ("N2");
		}
		return get_string_;
	}

	/// <summary>
	/// Experience needed at a level is 200 + 200*level², so level 3 needs 2000.
	/// </summary>
	public int Need_Exp(int lv_now)
	{
		int get_exp_=100;
		get_exp_ = 200 + 200 * lv_now * lv_now;
		return get_exp_;
	}

	/// <summary>
	/// Normal enemies give 10 + 2 per enemy level.
	/// </summary>
	public int Get_Exp_by_enemy(int lv_enemy_)
	{
		int get_exp_=10;
		get_exp_ = 10 + lv_enemy_ * 2;
		return get_exp_;
	}

	/// <summary>
	/// Bosses give 100 + 20 per level, exactly ten times the normal-enemy amount at the same level.
	/// </summary>
	public int Get_Exp_by_enemy_boss(int lv_enemy_)
	{
		int get_exp_=10;
		get_exp_ = 100 + lv_enemy_ * 20;
		return get_exp_;
	}

	/// <summary>
	/// Scales raw experience by the player's level band: doubled at level 10 or below and unchanged
	/// up to 20. Above that it is divided by 5, 25, 100, 500 and 3000 in turn, and by 15000 above
	/// level 70, using integer division. Results below 1 are raised to 1. Example: 60 at level 35
	/// gives 2, while at level 65 it gives 0, which becomes 1.
	/// </summary>
	public int Get_Exp_by_PlayerLv(int getexp_)
	{
		int get_final_exp_ = 0;

		int mylv_ = Singleton<DataManager>.Instance.gameData.playerLevel;
		if (mylv_ <= 10) {
			get_final_exp_ = (int)(getexp_ * 2f);
		} else if (10 < mylv_ && mylv_ <= 20) {
			get_final_exp_ = getexp_ / 1;
		} else if (20 < mylv_ && mylv_ <= 30) {
			get_final_exp_ = getexp_ / 5;
		} else if (30 < mylv_ && mylv_ <= 40) {
			get_final_exp_ = getexp_ / 25;
		} else if (40 < mylv_ && mylv_ <= 50) {
			get_final_exp_ = getexp_ / 100;
		} else if (50 < mylv_ && mylv_ <= 60) {
			get_final_exp_ = getexp_ / 500;
		} else if (60 < mylv_ && mylv_ <= 70) {
			get_final_exp_ = getexp_ / 3000;
		} else {
			get_final_exp_ = getexp_ / 15000;
		}
		if (get_final_exp_ <= 0) {
			get_final_exp_ = 1;
		}
		return get_final_exp_;
	}

	/// <summary>
	/// Maps goal packs 0..3 to levels 5, 10, 15 and 20; any other number gives 1.
	/// </summary>
	public int Get_GoalPack_Lv(int numb_)
	{
		int goal_lv_ = 1;
		switch (numb_) {
		case 0:
			goal_lv_ = 5;
			break;
		case 1:
			goal_lv_ = 10;
			break;
		case 2:
			goal_lv_ = 15;
			break;
		case 3:
			goal_lv_ = 20;
			break;
		}
		return goal_lv_;
	}

	/// <summary>
	/// Scales a value stored in hundredths down by 100, so 2500 gives 25.
	/// </summary>
	public float Persent_10000_to_100(int getpersent_)
	{
		float getfloat_ = 0;
		getfloat_ = getpersent_ * 0.01f;
		return getfloat_;
	}

	/// <summary>
	/// Splits the seconds into hours, minutes and seconds but shows only minutes and seconds, each
	/// padded to two digits; 125 gives "02:05". Zero or negative input returns "0:00".
	/// </summary>
	public string SecondToTime(int getsec)
	{
		string time_;
		string tempH, tempM, tempS; 
		int hour_ = getsec / 3600;
		int min_ = (getsec - 3600 * hour_) / 60;
		int sec_ = getsec - hour_ * 3600 - min_ * 60;

		if (hour_ < 10)
		{
			tempH = "0" + hour_;
		}
		else
		{
			tempH = hour_.ToString();
		}
		if (min_ < 10)
		{
			tempM = "0" + min_;
		}
		else
		{
			tempM = min_.ToString();
		}
		if (sec_ < 10)
		{
			tempS = "0" + sec_;
		}
		else
		{
			tempS = sec_.ToString();
		}

		if (getsec <= 0) {
			time_ = "0:00";
		} else {
			time_ = tempM + ":" + tempS;
		}
		return time_;
	}

	/// <summary>
	/// Uses the same split with hours shown: 3725 gives "01:02:05". Hours of 10 or more print in
	/// full, so 36000 gives "10:00:00". Zero or negative input still returns "0:00".
	/// </summary>
	public string SecondToTime_3(int getsec)
	{
		string time_;
		string tempH, tempM, tempS; 
		int hour_ = getsec / 3600;
		int min_ = (getsec - 3600 * hour_) / 60;
		int sec_ = getsec - hour_ * 3600 - min_ * 60;

		if (hour_ < 10)
		{
			tempH = "0" + hour_;
		}
		else
		{
			tempH = hour_.ToString();
		}
		if (min_ < 10)
		{
			tempM = "0" + min_;
		}
		else
		{
			tempM = min_.ToString();
		}
		if (sec_ < 10)
		{
			tempS = "0" + sec_;
		}
		else
		{
			tempS = sec_.ToString();
		}

		if (getsec <= 0) {
			time_ = "0:00";
		} else {
			time_ = tempH + ":" + tempM + ":" + tempS;
		}
		return time_;
	}

	public string Get_String_Number_Gold(double gold_numb_)
	{
		string get_string_ = string.Empty;
		// "#,###" adds group separators and no decimals. For zero it produces an empty string, so
		// the check below substitutes "0".
		get_string_ = string.Format("{0:#,###}", gold_numb_);
		if(gold_numb_ == 0)
		{
			get_string_ = "0";
		}
		return get_string_;
	}

	/// <summary>
	/// Star colors: 1 white, 2 green, 3 cyan, 4 red and 5 magenta; any other value gives white.
	/// </summary>
	public Color Get_Color_Star(int star_numb_)
	{
		Color get_color_ = Color.white;
		switch (star_numb_) {
		case 1:
			get_color_ = Color.white;
			break;
		case 2:
			get_color_ = Color.green;
			break;
		case 3:
			get_color_ = Color.cyan;
			break;
		case 4:
			get_color_ = Color.red;
			break;
		case 5:
			get_color_ = Color.magenta;
			break;
		}
		return get_color_;
	}

	public Color Get_Color_Orange_New()
	{
		// Each component is divided by 255f because Color takes floats from 0 to 1.
		Color get_color_ = new Color(199/255f,119/255f,0);
		return get_color_;
	}

	/// <summary>
	/// Three honor tiers, each an 8-bit RGB value scaled to 0..1; any other number gives white.
	/// </summary>
	public Color Get_Color_Honor(int numb_)
	{
		Color get_color_ = Color.white;
		switch (numb_) {
		case 1:
			get_color_ = new Color (185 / 255f, 166 / 255f, 135 / 255f);
			break;
		case 2:
			get_color_ = new Color (143 / 255f, 160 / 255f, 164 / 255f);
			break;
		case 3:
			get_color_ = new Color (255 / 255f, 228 / 255f, 0);
			break;
		}
		return get_color_;
	}
}
