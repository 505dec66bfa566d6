/*
 * Sets up the boss raid button from the player level. Below Unlock_Lv_Manager's LV_BOSSRAID, the
 * lock image shows and the button's collider is off. The lock label always shows the required
 * level. The red notice icon appears only when the raid is unlocked and at least one raid ticket
 * is left.
 */
using UnityEngine;

public class MapSelect_UnlockManager : MonoBehaviour {
    public BoxCollider BTN_BOT_COLLIDER_BR;
    public GameObject BTN_BOT_LOCKIMG_BR;
    public UILabel Label_Lock_Lv_BR;
    public GameObject RedIcon_BR;
    bool Bool_RI_BR = false; 
	// Use this for initialization
	void Start () {
        Check_Label_Lv();
        Check_Red_Icon();
        Check_Btn_Unlock();
	}

    void Check_Label_Lv() {
        int pl = Singleton<DataManager>.Instance.gameData.playerLevel;
        Label_Lock_Lv_BR.text = "Lv." + Unlock_Lv_Manager.instance.LV_BOSSRAID;
    }

    /// <summary>
    /// Both public checks first reset to hidden/locked, so calling them again after a level or
    /// ticket change always yields the current state.
    /// </summary>
    public void Check_Red_Icon() {
        RedIcon_BR.SetActive(false);
        int pl = Singleton<DataManager>.Instance.gameData.playerLevel;
        if (pl >= Unlock_Lv_Manager.instance.LV_BOSSRAID && Singleton<DataManager>.Instance.gameData.RaidTicket > 0) {
            RedIcon_BR.SetActive(true);
        }
    }

    public void Check_Btn_Unlock() {
        int pl = Singleton<DataManager>.Instance.gameData.playerLevel;
        BTN_BOT_LOCKIMG_BR.SetActive(true);
        BTN_BOT_COLLIDER_BR.enabled = false;
        if (pl >= Unlock_Lv_Manager.instance.LV_BOSSRAID) {
            BTN_BOT_LOCKIMG_BR.SetActive(false);
            BTN_BOT_COLLIDER_BR.enabled = true;
        }
    }
}
