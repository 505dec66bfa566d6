using UnityEngine;

/// <summary>
/// On the ultimate's prefab (InGame_ItemManager.Skill_Ult): when it appears it hits every living
/// enemy once, then goes.
/// </summary>
public class Skill_Ult_Script : MonoBehaviour {
	// The ultimate hits for three times the hero's damage; the code gives no figure.
	const int Ult_Times = 3;

	void Start () {
		int dam = GameScript.DAMAGE * Ult_Times;
		Enemy_Script.HitAll (dam);
		Destroy (gameObject);
	}
}
