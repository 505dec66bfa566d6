/*
 * Holds one csv_Skin row, set from columns 1–10 in declaration order; column 0 is its key.
 */
using UnityEngine;

public class RefSkin 
{
	public string SKIN_NAME;
	public int SKIN_RARE;
	public int SKIN_TYPE;
	public int SKIN_MSPEED;
	public int SKIN_SPNUM;
	public int SKIN_SPVAL;
	public int SKIN_BUYTYPE;
	public int SKIN_PRICE;
	public string SKIN_ETC;
	public int NAME_INT;
}
