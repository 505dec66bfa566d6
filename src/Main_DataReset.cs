using UnityEngine;

public class Main_DataReset : MonoBehaviour {

	/// <summary>
	/// Runs on each launch, so UNITYADS, FIRSTCAM and play10x start every session at 0.
	/// </summary>
	void Start () {
		//시작할때는 항상 광고창이 한번 뜰 수 있도록 한다.
		PlayerPrefs.SetInt ("UNITYADS", 0);

		//시작할 때  첫 카메라 애니메이션으로 카메라를 움직일 수 있도록 한다.
		PlayerPrefs.SetInt("FIRSTCAM",0);

		//play track 10x 영상
		PlayerPrefs.SetInt ("play10x", 0);
	}
}
