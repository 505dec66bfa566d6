using UnityEngine;

/// <summary>
/// The battle camera: stands at view PlayerPrefs "CAM_VIEW" (0-2).
/// </summary>
public class Cam_Player : MonoBehaviour {
	public static Cam_Player instance;

	// Camera positions per view: behind, high, side.
	public Vector3[] CamPos = new Vector3[] { new Vector3 (0, 5, -10), new Vector3 (0, 12, -6), new Vector3 (10, 5, 0) };

	void Awake () {
		instance = this;
	}

	void Start () {
		SetCam_View ();
	}

	public void SetCam_View () {
		transform.localPosition = CamPos [PlayerPrefs.GetInt ("CAM_VIEW")];
	}
}
