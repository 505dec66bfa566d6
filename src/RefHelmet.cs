/*
 * Holds one csv_Helmet row; AddDictionaryRefHelmet fills it from columns 1–12 in the same layout
 * RefShield uses.
 */
using UnityEngine;

public class RefHelmet 
{
	public string SHIELD_NAME;
	public int SHIELD_RARE;
	public int SHIELD_TYPE;	
	public int SHIELD_HP;
	public int SHIELD_DEF;
	public int SHIELD_MAGICCHANCE;
	public int SHIELD_BUYTYPE;
	public int SHIELD_PRICE;
	public int SHIELD_SPNUM;
	public int SHIELD_SPVAL;
	public string SHIELD_ETC;
	public int NAME_INT;
}
