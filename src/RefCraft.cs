/*
 * Holds one row of the csv_Craft table, filled from CSV columns 1–12 in declaration order.
 */
using UnityEngine;

public class RefCraft 
{
	public string C_NAME;
	public int C_M1;
	public int C_M2;	
	public int C_M3;
	public int C_M1_N;
	public int C_M2_N;
	public int C_M3_N;
	public int C_TYPE;
	public int C_GETITEMNUM;
	public int C_ETC_NUM;
	public string C_ETC_STRING;
	public int NAME_INT;
}
