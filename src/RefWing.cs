/*
 * Holds one csv_Wing row, filled from columns 1–12 in declaration order; column 0 is its key.
 */
using UnityEngine;

public class RefWing
{
	public string WING_NAME;
	public int WING_RARE;
	public int WING_TYPE;
	public int WING_DAMAGE;
	public int WING_CRITICAL;
	public int WING_CRI_DAMAGE;
	public int WING_BUYTYPE;
	public int WING_PRICE;
	public int WING_SPNUM;
	public int WING_SPVAL;
	public string WING_ETC;
	public int NAME_INT;
}
