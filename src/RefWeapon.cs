/*
 * Holds one row from csv; GetWeaponData reads its damage, rarity and attack speed to compute
 * scaled weapon stats.
 */
using UnityEngine;

public class RefWeapon 
{
	
	public string ITEM_NAME;
	public int ITEM_NAME_INT;
	public byte ITEM_RARITY;
	public int ITEM_DAMAGE;
	public float ITEM_ATSPEED;
	public int ITEM_DPS;
	public byte ITEM_SP_NUM;
	public byte ITEM_SP_VALUE;
	public byte ITME_TYPE;
	public int ITEM_EF_TYPE;
	public int ITEM_GLOW_TYPE;
	public int ITEM_W_TYPE;
	public string ITEM_ETC ;
}
