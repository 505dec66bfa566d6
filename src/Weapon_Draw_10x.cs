using UnityEngine;

/// <summary>
/// Result popup for a 10-draw. Weapon_Draw.todraw_p_10x sends it the ten weapon ids.
/// </summary>
public class Weapon_Draw_10x : MonoBehaviour {
	// One per drawn weapon, ten in all.
	public Weapon_Draw_Item[] Items = new Weapon_Draw_Item[10];

	void SetWeapon_10x (int[] w_nums) {
		for (int i = 0; i < Items.Length && i < w_nums.Length; i++) {
			Items [i].SetUI_Weapon (w_nums [i]);
		}
	}

	void Desthis_10x () {
		// Resetting the state shows the shop again before the popup is removed.
		Weapon_Draw.instance.State_WeaponDraw = 0;
		Destroy (gameObject);
	}
}
