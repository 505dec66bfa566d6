using UnityEngine;

/// <summary>
/// Kept across scenes: the ten reward texts RewardScene shows.
/// </summary>
public class RewardManager : MonoBehaviour {
	public static RewardManager instance;

	public string[] DebugText = new string[10];
	public bool ShowText;

	void Awake () {
		instance = this;
		DontDestroyOnLoad (this);
	}
}
