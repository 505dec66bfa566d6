/*
 * Holds prefab arrays for dropped weapons, items, books, gold and skill objects, exposing itself
 * through a static instance set in Start.
 */
using UnityEngine;

public class InGame_ItemManager : MonoBehaviour {
	public static InGame_ItemManager instance;
	public GameObject[] Item_Weapon_Drop;
	public GameObject[] ItemObject;
	public GameObject[] ItemBook;
	public GameObject[] ItemGold;
	public GameObject[] SkillObject;
	public GameObject[] SkillObject_Hitted;
	public GameObject[] SkillObject_Attacked;
	public GameObject Skill_Ult;
	void Start () {
		InGame_ItemManager.instance = this;
	}
}
