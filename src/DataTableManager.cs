/*
 * Loads nine CSV text assets into id-keyed dictionaries and answers lookups from them as a
 * scene-wide singleton. Awake publishes Instance, and Start runs Initialize. Initialize hands each
 * TextAsset and its row handler to MADUtils.CSVLoad, and each handler parses one row into a Ref
 * object stored under the id in column 0. GetWeaponData scales weapon stats by level and rarity.
 * GetLanguageData and GetNameData pick a string column by the saved "Language" preference. The
 * tables fill only when Start runs, so code that runs in any Awake, or in a Start that runs before
 * this one, finds them empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DataTableManager : MonoBehaviour 
{
	/// <summary>
	/// Assigned in Awake, so it is set for code that runs after this object wakes; if there are
	/// several instances, the last one to wake wins.
	/// </summary>
	public static DataTableManager Instance;

	/// <summary>
	/// Each source must be assigned before Start because CSVLoad reads its text; csv feeds
	/// refWeapon, and each other asset feeds the table of the same suffix.
	/// </summary>
	public TextAsset csv;
	public TextAsset csv_Language;
	public TextAsset csv_Name;
	public TextAsset csv_Skin;
	public TextAsset csv_Shield;
	public TextAsset csv_Helmet;
	public TextAsset csv_Wing;
	public TextAsset csv_Craft;
	public TextAsset csv_Skill;

	/// <summary>
	/// Each table maps the integer in column 0 of a row to the object built from the rest of that
	/// row, so ids must be unique within a file.
	/// </summary>
	public Dictionary<int, RefWeapon> refWeapon 	= new Dictionary<int, RefWeapon>();
	public Dictionary<int, RefLanguage> refLanguage 	= new Dictionary<int, RefLanguage>();
	public Dictionary<int, RefName> refName 	= new Dictionary<int, RefName>();
	public Dictionary<int, RefSkin> refSkin 	= new Dictionary<int, RefSkin>();
	public Dictionary<int, RefShield> refShield 	= new Dictionary<int, RefShield>();
	public Dictionary<int, RefHelmet> refHelmet 	= new Dictionary<int, RefHelmet>();
	public Dictionary<int, RefWing> refWing 	= new Dictionary<int, RefWing>();
	public Dictionary<int, RefCraft> refCraft 	= new Dictionary<int, RefCraft>();
	public Dictionary<int, RefSkill> refSkill 	= new Dictionary<int, RefSkill>();
	
	void Awake()
	{
		Instance = this;
        
	}
	/// <summary>
	/// The tables fill here rather than in Awake, so they are empty to other objects' Awake methods
	/// and possibly to Start methods that run earlier.
	/// </summary>
	void Start ()
	{
		Initialize();
	}
	
	/// <summary>
	/// CSVLoad skips the first line of each file as a header and splits lines on plain commas, so
	/// no field can contain a comma.
	/// </summary>
	void Initialize()
	{
		// An exception in any row, such as a bad number, a short row or a duplicate id, propagates
		// out of here; the tables after it stay unloaded and the log line is not printed.
		MADUtils.CSVLoad(csv, AddDictionaryRefWeapon);
		MADUtils.CSVLoad(csv_Language, AddDictionaryRefLanguage);
		MADUtils.CSVLoad(csv_Name, AddDictionaryRefName);
		MADUtils.CSVLoad(csv_Skin, AddDictionaryRefSkin);
		MADUtils.CSVLoad(csv_Shield, AddDictionaryRefShied);
		MADUtils.CSVLoad(csv_Helmet, AddDictionaryRefHelmet);
		MADUtils.CSVLoad(csv_Wing, AddDictionaryRefWing);
		MADUtils.CSVLoad(csv_Craft, AddDictionaryRefCraft);
		MADUtils.CSVLoad(csv_Skill, AddDictionaryRefSkill);
		Debug.Log("csv...LOAD done");
	}

	/// <summary>
	/// Returns {damage, attack speed}; damage grows by 10% of base per level per rarity point. For
	/// example, base 20 at level 10 and rarity 3 gives 20 + 20*10*0.1*3, about 80. A w_num that is
	/// not a weapon id throws KeyNotFoundException.
	/// </summary>
	public float[] GetWeaponData(int w_lv, int w_num)
	{		

		int damage_ = refWeapon[w_num].ITEM_DAMAGE;
		int rank_ 	= refWeapon[w_num].ITEM_RARITY;

		// Rarity 0 or level 0 leaves base damage unchanged; damage_ * w_lv is an int product
		// computed before the float factor applies.
		float re_dam = damage_ + damage_ * w_lv * 0.1f * rank_;
		float re_at_speed = refWeapon[w_num].ITEM_ATSPEED;

		float[] re = new float[2];

		re[0] = re_dam;
		re[1] = re_at_speed;

		return re;
	}



	/// <summary>
	/// Reads PlayerPrefs "Language" on every call, so a changed setting applies to the next lookup.
	/// An unset key reads as 0 and gives English, and a value outside 0–9 matches no case and
	/// returns an empty string. A missing l_num throws KeyNotFoundException.
	/// </summary>
	public string GetLanguageData(int l_num)
	{
		string re_lan = string.Empty;		

		switch(PlayerPrefs.GetInt("Language"))
		{
			case 0:            //EN
			re_lan = refLanguage[l_num].EN;
			break;
			case 1:            //KO
			re_lan = refLanguage[l_num].KO;
			break;
			case 2:            //JP
			re_lan = refLanguage[l_num].JP;
			break;
			case 3:            //CN
			re_lan = refLanguage[l_num].CN;
			break;
			case 4:            //TI
			re_lan = refLanguage[l_num].TI;
			break;
			case 5:            //IN
			re_lan = refLanguage[l_num].IN;
			break;
			case 6:            //RU
			re_lan = refLanguage[l_num].RU;
			break;
			case 7:            //VI
			re_lan = refLanguage[l_num].VI;
			break;
			case 8:            //PO
			re_lan = refLanguage[l_num].PO;
			break;
			case 9:            //GE
			re_lan = refLanguage[l_num].GE;
			break;
		}
		return re_lan;
	}

	/// <summary>
	/// Uses the same language selection as GetLanguageData, but over the refName rows loaded from
	/// csv_Name.
	/// </summary>
	public string GetNameData(int l_num)
	{
		string re_lan = string.Empty;		

		switch(PlayerPrefs.GetInt("Language"))
		{
			case 0:            //EN
			re_lan = refName[l_num].EN;
			break;
			case 1:            //KO
			re_lan = refName[l_num].KO;
			break;
			case 2:            //JP
			re_lan = refName[l_num].JP;
			break;
			case 3:            //CN
			re_lan = refName[l_num].CN;
			break;
			case 4:            //TI
			re_lan = refName[l_num].TI;
			break;
			case 5:            //IN
			re_lan = refName[l_num].IN;
			break;
			case 6:            //RU
			re_lan = refName[l_num].RU;
			break;
			case 7:            //VI
			re_lan = refName[l_num].VI;
			break;
			case 8:            //PO
			re_lan = refName[l_num].PO;
			break;
			case 9:            //GE
			re_lan = refName[l_num].GE;
			break;
		}
		return re_lan;
	}

	/// <summary>
	/// Columns are read by position and a row needs at least 14 fields. Rarity, SP num, SP value
	/// and type go through Convert.ToByte, so they must be 0–255. Attack speed is parsed in the
	/// invariant culture, with a dot for the decimal point on every device.
	/// </summary>
	void AddDictionaryRefWeapon (string[] str) 
	{
		
		// Dictionary.Add throws ArgumentException on a repeated id rather than overwriting the
		// earlier row.
		refWeapon.Add(Convert.ToInt32(str[0]), 
						new RefWeapon
						{
							ITEM_NAME 			= Convert.ToString(str[1]),
							ITEM_NAME_INT 		= Convert.ToInt32(str[2]),
							ITEM_RARITY 		= Convert.ToByte(str[3]),
							ITEM_DAMAGE 		= Convert.ToInt32(str[4]),
							ITEM_ATSPEED 		= Convert.ToSingle(str[5], System.Globalization.CultureInfo.InvariantCulture),
							ITEM_DPS 			= Convert.ToInt32(str[6]),
							ITEM_SP_NUM 		= Convert.ToByte(str[7]),
							ITEM_SP_VALUE 		= Convert.ToByte(str[8]),
							ITME_TYPE 			= Convert.ToByte(str[9]),
							ITEM_EF_TYPE 		= Convert.ToInt32(str[10]),
							ITEM_GLOW_TYPE 		= Convert.ToInt32(str[11]),
							ITEM_W_TYPE 		= Convert.ToInt32(str[12]),
							ITEM_ETC			= Convert.ToString(str[13]),
						});
	}

	/// <summary>
	/// Skin rows need at least 11 fields. Every numeric column goes through Convert.ToInt32, so an
	/// empty or non-numeric cell throws FormatException.
	/// </summary>
	void AddDictionaryRefSkin (string[] str) 
	{
		
		refSkin.Add(Convert.ToInt32(str[0]), 
						new RefSkin
						{
							SKIN_NAME 			= Convert.ToString(str[1]),
							SKIN_RARE 			= Convert.ToInt32(str[2]),
							SKIN_TYPE 			= Convert.ToInt32(str[3]),
							SKIN_MSPEED 		= Convert.ToInt32(str[4]),
							SKIN_SPNUM 			= Convert.ToInt32(str[5]),
							SKIN_SPVAL 			= Convert.ToInt32(str[6]),
							SKIN_BUYTYPE 		= Convert.ToInt32(str[7]),
							SKIN_PRICE 			= Convert.ToInt32(str[8]),
							SKIN_ETC			= Convert.ToString(str[9]),
							NAME_INT			= Convert.ToInt32(str[10]),
						});
	}

	/// <summary>
	/// Shield rows need at least 13 fields, and every numeric column is parsed as int.
	/// </summary>
	void AddDictionaryRefShied (string[] str) 
	{
		
		refShield.Add(Convert.ToInt32(str[0]), 
						new RefShield
						{
							SHIELD_NAME 		= Convert.ToString(str[1]),
							SHIELD_RARE 		= Convert.ToInt32(str[2]),
							SHIELD_TYPE 		= Convert.ToInt32(str[3]),	
							SHIELD_HP 			= Convert.ToInt32(str[4]),
							SHIELD_DEF 			= Convert.ToInt32(str[5]),
							SHIELD_MAGICCHANCE 	= Convert.ToInt32(str[6]),
							SHIELD_BUYTYPE 		= Convert.ToInt32(str[7]),
							SHIELD_PRICE 		= Convert.ToInt32(str[8]),
							SHIELD_SPNUM 		= Convert.ToInt32(str[9]),
							SHIELD_SPVAL 		= Convert.ToInt32(str[10]),
							SHIELD_ETC			= Convert.ToString(str[11]),
							NAME_INT			= Convert.ToInt32(str[12]),
						});
	}

	/// <summary>
	/// Helmet rows use the same 13-column layout as shield rows and fill RefHelmet's identically
	/// named fields.
	/// </summary>
	void AddDictionaryRefHelmet (string[] str) 
	{
		refHelmet.Add(Convert.ToInt32(str[0]), 
						new RefHelmet
						{
							SHIELD_NAME 		= Convert.ToString(str[1]),
							SHIELD_RARE 		= Convert.ToInt32(str[2]),
							SHIELD_TYPE 		= Convert.ToInt32(str[3]),	
							SHIELD_HP 			= Convert.ToInt32(str[4]),
							SHIELD_DEF 			= Convert.ToInt32(str[5]),
							SHIELD_MAGICCHANCE 	= Convert.ToInt32(str[6]),
							SHIELD_BUYTYPE 		= Convert.ToInt32(str[7]),
							SHIELD_PRICE 		= Convert.ToInt32(str[8]),
							SHIELD_SPNUM 		= Convert.ToInt32(str[9]),
							SHIELD_SPVAL 		= Convert.ToInt32(str[10]),
							SHIELD_ETC			= Convert.ToString(str[11]),
							NAME_INT			= Convert.ToInt32(str[12]),
						});
	}

	/// <summary>
	/// Wing rows need at least 13 fields; any columns beyond the last one read are ignored.
	/// </summary>
	void AddDictionaryRefWing (string[] str) 
	{
		refWing.Add(Convert.ToInt32(str[0]), 
						new RefWing
						{
							WING_NAME 			= Convert.ToString(str[1]),
							WING_RARE 			= Convert.ToInt32(str[2]),
							WING_TYPE 			= Convert.ToInt32(str[3]),	
							WING_DAMAGE 		= Convert.ToInt32(str[4]),
							WING_CRITICAL 		= Convert.ToInt32(str[5]),
							WING_CRI_DAMAGE 	= Convert.ToInt32(str[6]),
							WING_BUYTYPE 		= Convert.ToInt32(str[7]),
							WING_PRICE 			= Convert.ToInt32(str[8]),
							WING_SPNUM 			= Convert.ToInt32(str[9]),
							WING_SPVAL 			= Convert.ToInt32(str[10]),
							WING_ETC			= Convert.ToString(str[11]),
							NAME_INT			= Convert.ToInt32(str[12]),
						});
	}

	/// <summary>
	/// Craft rows need at least 13 fields; columns 2–4 fill C_M1–C_M3 and columns 5–7 fill
	/// C_M1_N–C_M3_N in matching order.
	/// </summary>
	void AddDictionaryRefCraft (string[] str) 
	{
		refCraft.Add(Convert.ToInt32(str[0]), 
						new RefCraft
						{
							C_NAME 			= Convert.ToString(str[1]),
							C_M1 			= Convert.ToInt32(str[2]),
							C_M2 			= Convert.ToInt32(str[3]),	
							C_M3 			= Convert.ToInt32(str[4]),
							C_M1_N			= Convert.ToInt32(str[5]),
							C_M2_N 			= Convert.ToInt32(str[6]),
							C_M3_N 			= Convert.ToInt32(str[7]),
							C_TYPE 			= Convert.ToInt32(str[8]),
							C_GETITEMNUM 	= Convert.ToInt32(str[9]),
							C_ETC_NUM 		= Convert.ToInt32(str[10]),
							C_ETC_STRING 	= Convert.ToString(str[11]),
							NAME_INT 		= Convert.ToInt32(str[12]),
						});
	}

	/// <summary>
	/// Language rows need 11 fields, one per language column, in the order that GetLanguageData's
	/// switch cases 0–9 select.
	/// </summary>
	void AddDictionaryRefLanguage (string[] str) 
	{
		refLanguage.Add(Convert.ToInt32(str[0]), 
						new RefLanguage
						{
							EN 	= Convert.ToString(str[1]),
							KO 	= Convert.ToString(str[2]),
							JP 	= Convert.ToString(str[3]),	
							CN 	= Convert.ToString(str[4]),
							TI	= Convert.ToString(str[5]),
							IN 	= Convert.ToString(str[6]),
							RU 	= Convert.ToString(str[7]),
							VI 	= Convert.ToString(str[8]),
							PO 	= Convert.ToString(str[9]),
							GE 	= Convert.ToString(str[10]),
						});
	}
	/// <summary>
	/// Name rows use the same 11-column layout as language rows.
	/// </summary>
	void AddDictionaryRefName (string[] str) 
	{
		refName.Add(Convert.ToInt32(str[0]), 
						new RefName
						{
							EN 	= Convert.ToString(str[1]),
							KO 	= Convert.ToString(str[2]),
							JP 	= Convert.ToString(str[3]),	
							CN 	= Convert.ToString(str[4]),
							TI	= Convert.ToString(str[5]),
							IN 	= Convert.ToString(str[6]),
							RU 	= Convert.ToString(str[7]),
							VI 	= Convert.ToString(str[8]),
							PO 	= Convert.ToString(str[9]),
							GE 	= Convert.ToString(str[10]),
						});
	}

	/// <summary>
	/// Skill rows need at least 15 fields, the widest layout here; columns 11 and 12 stay text and
	/// all the others parse as int.
	/// </summary>
	void AddDictionaryRefSkill (string[] str) 
	{
		refSkill.Add(Convert.ToInt32(str[0]), 
						new RefSkill
						{
							SKILL_NAME 		= Convert.ToString(str[1]),
							SKILL_TYPE 		= Convert.ToInt32(str[2]),
							SKILL_RARE 		= Convert.ToInt32(str[3]),
							SKILL_VALUE 	= Convert.ToInt32(str[4]),
							SKILL_SKILLNUM 	= Convert.ToInt32(str[5]),
							SKILL_COLDTIME 	= Convert.ToInt32(str[6]),
							SKILL_F_COLDTIME= Convert.ToInt32(str[7]),
							SKILL_BUYTYPE 	= Convert.ToInt32(str[8]),
							SKILL_PRICE_BUY = Convert.ToInt32(str[9]),
							SKILL_PRICE_UPGRADE= Convert.ToInt32(str[10]),
							SKILL_INFOR_F 	= Convert.ToString(str[11]),
							SKILL_INFOR_B 	= Convert.ToString(str[12]),
							SKILL_ETC 		= Convert.ToInt32(str[13]),
							NAME_INT		= Convert.ToInt32(str[14]),
						});
	}

}
