using UnityEngine;

/// <summary>
/// Makes the screen's UI effects (0: the reward burst).
/// </summary>
public class UIEF_P_Script : MonoBehaviour {
	public static UIEF_P_Script instance;

	public GameObject[] EF_BOX;

	void Awake () {
		instance = this;
	}

	public void Make_EF_Box (int efnum_) {
		Instantiate (EF_BOX [efnum_], transform.position, transform.rotation);
	}
}
