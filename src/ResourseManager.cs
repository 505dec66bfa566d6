using UnityEngine;

/// <summary>
/// The battle's effect prefabs (EF_CHARGE[0]: the ultimate's charge).
/// </summary>
public class ResourseManager : MonoBehaviour {
	public static ResourseManager instance;

	public GameObject[] EF_CHARGE;

	void Awake () {
		instance = this;
	}
}
