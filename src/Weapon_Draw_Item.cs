/*
 * Fills in one weapon draw result popup, then closes it and hands the shop UI back to Weapon_Draw.
 */
using UnityEngine;

public class Weapon_Draw_Item : MonoBehaviour {
	public UILabel Label_No;
	public UISprite Sprite_Weapon;
	public UISprite[] Sprite_Glow;
	public UISprite[] Sprite_Star;
	public GameObject EF_ELECT;

	/// <summary>
	/// Clears all five stars, then fills the first starnum, so rarity 3 gives three full and two
	/// empty. Sprite_Star needs at least five entries, and starnum must be 0 to 5.
	/// </summary>
	void SetStar(int starnum){
		
		for (int i = 0; i < 5; i++){
			Sprite_Star[i].spriteName = "star_empty";
		}
		for (int i = 0; i < starnum; i++){
			Sprite_Star[i].spriteName = "star_full";
		}
	}

	public void SetUI_Weapon(int w_num){
		Label_No.text = "no." + w_num;
		int item_rarity = DataTableManager.Instance.refWeapon[w_num].ITEM_RARITY;
		int name_int = DataTableManager.Instance.refWeapon[w_num].ITEM_NAME_INT;
		string name_= DataTableManager.Instance.GetNameData(name_int);

		EF_ELECT.SetActive (false);
		// Rarity 4 and above turns EF_ELECT on; lower rarities leave it off.
		if (item_rarity >= 4) {
			EF_ELECT.SetActive(true);
		}

		SetStar (item_rarity);
		// The sprite name follows the id, so weapon 12 uses "S12".
		Sprite_Weapon.spriteName = "S"+w_num;
		Sprite_Glow[0].color = DataBaseScript.instance.Get_Color_Star (item_rarity);

		Sprite_Glow[1].color = DataBaseScript.instance.Get_Color_Star (item_rarity);
		Sprite_Glow [1].gameObject.SetActive (true);
		Sprite_Glow[1].alpha = 0.5f;

		Sprite_Glow[2].color = DataBaseScript.instance.Get_Color_Star (item_rarity);
	}

	/// <summary>
	/// Resets the draw state to 0 so Weapon_Draw's Update shows the shop UI again, then destroys
	/// the popup.
	/// </summary>
	void Desthis_1x(){
		Weapon_Draw.instance.State_WeaponDraw = 0;
		Destroy (gameObject);
	}
}
