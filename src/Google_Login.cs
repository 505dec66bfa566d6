/*
 * Starts Play Games sign-in at scene start when the player is not already signed in.
 */
using UnityEngine;
using Prime31;

public class Google_Login : MonoBehaviour {
	// Use this for initialization
	void Start () {
		if (!Prime31.PlayGameServices.isSignedIn())
		{
			Prime31.PlayGameServices.authenticate();
		}
	}
}
