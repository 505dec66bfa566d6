using UnityEngine;
using IgaworksUnityAOS;

public class Main_Init_Data : MonoBehaviour {
    string UserID;

    void Start() {
        CheckID();
        // The plugin must be initialised before starting the session and setting the user id.
        IgaworksUnityPluginAOS.InitPlugin();
        IgaworksUnityPluginAOS.Common.startSession();
        IgaworksUnityPluginAOS.Common.setUserId(UserID);
     }

    /// <summary>
    /// On first launch an id such as "3f2a...9c1dPlayer" (a new GUID) is generated and kept, so
    /// ids do not repeat across devices.
    /// </summary>
    void CheckID() {
        if (PlayerPrefs.GetString("USERID") == string.Empty)
        {
            UserID = System.Guid.NewGuid().ToString("N") + "Player";
            PlayerPrefs.SetString("USERID", UserID);
        }
        else {
            UserID = PlayerPrefs.GetString("USERID");
        }
    }

    
}
