using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// An on-screen button: NGUI's OnPress keeps its held state under buttonkey for GetTouch.
/// </summary>
public class bTouch : MonoBehaviour {
	public string buttonkey;

	static Dictionary<string, bool> Touches = new Dictionary<string, bool> ();

	void OnPress (bool isPressed) {
		Touches [buttonkey] = isPressed;
	}

	// A button hidden while held lets go.
	void OnDisable () {
		if (buttonkey != null) {
			Touches [buttonkey] = false;
		}
	}

	public static bool GetTouch (string key_) {
		bool pressed_;
		Touches.TryGetValue (key_, out pressed_);
		return pressed_;
	}
}
