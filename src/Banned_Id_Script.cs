/*
 * Fills the three labels of this screen from the saved game data when it starts, and triggers an
 * ad video first. The user-id label shows gameData.UserName. The error-code text includes the
 * saved gem count, followed by a fixed suffix.
 */
using UnityEngine;

public class Banned_Id_Script : MonoBehaviour {
    public UILabel Label_UserId;
    public UILabel Label_UserName;
    public UILabel Label_Text;
	void Start () {
        UnityAds_Cymelix_game.instance.ViewViedeo_Just();
        Label_UserId.text = "USER ID : " + Singleton<DataManager>.Instance.gameData.UserName;
        Label_UserName.text = "USER NAME : " + Singleton<DataManager>.Instance.gameData.playerName;
        Label_Text.text = "INFORMATION : ERROR CODE " + Singleton<DataManager>.Instance.gameData.gem + "GGBU";
    }

    void ShowAds() {
        Debug.Log("go");
        UnityAds_Cymelix_game.instance.ViewViedeo_Just();
    }
}
