using UnityEngine;

/// <summary>
/// The weapon book's 3D view: one model object per weapon id, and only the chosen one is shown.
/// </summary>
public class Book_3DWeapon : MonoBehaviour {
	// Indexed by weapon id, 0 to 50.
	public GameObject[] Weapons;

	void SetWeaponSet (int w_num) {
		for (int i = 0; i < Weapons.Length; i++) {
			if (Weapons [i] != null) {
				Weapons [i].SetActive (i == w_num);
			}
		}
	}
}
