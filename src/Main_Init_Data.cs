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
    /// On first launch an id such as "52341Player" is generated and kept. Ids can repeat across
    /// devices because there are only a million numbers.
    /// </summary>
    void CheckID() {
        if (PlayerPrefs.GetString("USERID") == string.Empty)
        {
            int rand = Random.Range(0, 1000000);
            UserID = rand + "Player";
            PlayerPrefs.SetString("USERID", UserID);
        }
        else {
            UserID = PlayerPrefs.GetString("USERID");
        }
    }

    
}
