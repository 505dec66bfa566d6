/*
 * Holds one csv_Skill row; AddDictionaryRefSkill sets these fields from columns 1–14 in
 * declaration order, and column 0 is its dictionary key.
 */
using UnityEngine;

public class RefSkill 
{
	public string SKILL_NAME;
	public int SKILL_TYPE;
	public int SKILL_RARE;
	public int SKILL_VALUE;
	public int SKILL_SKILLNUM;
	public int SKILL_COLDTIME;
	public int SKILL_F_COLDTIME;
	public int SKILL_BUYTYPE;
	public int SKILL_PRICE_BUY;
	public int SKILL_PRICE_UPGRADE;
	public string SKILL_INFOR_F;
	public string SKILL_INFOR_B;
	public int SKILL_ETC;
	public int NAME_INT;
}
