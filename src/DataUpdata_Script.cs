/*
 * Runs once on a startup scene. It seeds starting pets and skill slots in the save data and loads
 * the 3_Ban scene when the saved gem count is 499999 or more. Separately, Update loads NextScene
 * once Time_Next seconds have passed.
 */
using UnityEngine;

public class DataUpdata_Script : MonoBehaviour {
    private float streamtime;
    public int Time_Next;
    public string NextScene;

    private bool boolscene = false;
    // Use this for initialization
    void Start () {
        streamtime = 0f;
        // boolscene makes the scene load fire only once, because Update keeps running until the
        // new scene replaces this one.
        boolscene = true;
        DataSettingUpdate();
    }

    // Update is called once per frame
    void Update () {
        streamtime += Time.deltaTime;
        if (streamtime >= Time_Next && boolscene)
        {
            Application.LoadLevel(NextScene);
            boolscene = false;
        }
    }

    void DataSettingUpdate()
    {
        FirstSkillHave();
        Check_Ban();
    }

    
    void Check_Ban() {
        if (Singleton<DataManager>.Instance.gameData.gem >= 499999d) {
            Application.LoadLevel("3_Ban");
        }
    }

    void FirstSkillHave() {
        // PetHave[0] works as a first-run flag; once it is true, this block is skipped. The block
        // unlocks pets 0 to 4. It fills skill slots 0, 1 and 2 with skills 1, 2 and 3, but only
        // where a slot is still 0, so existing choices are kept.
        if (!Singleton<DataManager>.Instance.gameData.PetHave[0])
        {
            Singleton<DataManager>.Instance.gameData.PetHave[0] = true;
            Singleton<DataManager>.Instance.gameData.PetHave[1] = true;
            Singleton<DataManager>.Instance.gameData.PetHave[2] = true;
            Singleton<DataManager>.Instance.gameData.PetHave[3] = true;
            Singleton<DataManager>.Instance.gameData.PetHave[4] = true;
            if (Singleton<DataManager>.Instance.gameData.SkillEquip[0] == 0) {
                Singleton<DataManager>.Instance.gameData.SkillEquip[0] = 1;
            }
            if (Singleton<DataManager>.Instance.gameData.SkillEquip[1] == 0) {
                Singleton<DataManager>.Instance.gameData.SkillEquip[1] = 2;
            }
            if (Singleton<DataManager>.Instance.gameData.SkillEquip[2] == 0) {
                Singleton<DataManager>.Instance.gameData.SkillEquip[2] = 3;
            }
            Singleton<DataManager>.Instance.SaveData();
        }
        else
        {
            
        }
    }
}
