/*
 * Aligns this object's rotation with the main camera's forward direction, once in Start or every
 * frame, depending on ONCE_BILL.
 */
using UnityEngine;


public class Billboard : MonoBehaviour {
	public bool ONCE_BILL;
	void Start () {
		if (ONCE_BILL == true) {
			billboarding ();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (ONCE_BILL == false) {
			billboarding ();
		}
	}
	void billboarding()
	{
		Vector3 camPosition = Camera.main.transform.forward;
		transform.rotation = Quaternion.LookRotation(camPosition);

	}
}
