/*
 * Sets a target of 60 frames per second once at startup.
 */
using UnityEngine;

public class fps60 : MonoBehaviour {
	void Start () {
		Application.targetFrameRate = 60;
	}
	
	void Update () {
	}
}
