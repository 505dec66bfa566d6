/*
 * Keeps the screen from sleeping and turns off vSync so that targetFrameRate takes effect. The
 * rate comes from the saved fps preference: 0 or a missing key gives 60, 1 gives 45, 2 gives 30,
 * and any other value leaves the rate unchanged.
 */
using UnityEngine;

public class FrameManager : MonoBehaviour {
    public static FrameManager instance;

    void Awake() {
        instance = this;
        SetFrame();
    }

    public void SetFrame() {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        QualitySettings.vSyncCount = 0;
        switch (PlayerPrefs.GetInt("fps")) {
            case 0:
                Application.targetFrameRate = 60;
                break;
            case 1:
                Application.targetFrameRate = 45;
                break;
            case 2:
                Application.targetFrameRate = 30;
                break;
        }
    }
}
