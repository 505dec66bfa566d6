using UnityEngine;

/// <summary>
/// Kept across scenes: the store page the lobby's review button opens.
/// </summary>
public class Main_Vip : MonoBehaviour {
	public static Main_Vip instance;

	public string URL_REVIEW_END;

	void Awake () {
		instance = this;
		DontDestroyOnLoad (this);
	}
}
