/*
 * Controls the stage select screen, which has difficulty tabs, world pages, in-world stage panels
 * and boss raid pages. Awake unlocks difficulty tabs from saved clear progress, then restores the
 * last stage and difficulty from PlayerPrefs, then draws the UI. This order matters because
 * CheckStageSet reads the unlock flags. Each button handler changes one index and calls SetUI,
 * which activates exactly one object in each group. gostage and gostage_boss write MODE, STAGE and
 * DIFFICULT to PlayerPrefs, save the timers, and load the loading scene.
 */
using UnityEngine;

public class SelectMap_New : MonoBehaviour {
    public static SelectMap_New instance;
    /// <summary>
    /// Static, so the chosen difficulty outlives this screen and can be read without an instance.
    /// </summary>
    public static int Difficult_Int;

    [HideInInspector]
    public int MAPNUM;
    public GameObject BTN_RIGHT, BTN_LEFT;

    public UISprite[] Sprite_Dif;
    public UILabel Label_Dif;
    public UILabel Label_Numb_Now;

    /// <summary>
    /// Map_Inven_State 0 shows UI_NORMAL and 1 shows UI_SELECTED; any other value leaves both as
    /// they are.
    /// </summary>
    public GameObject UI_NORMAL , UI_SELECTED;

    [HideInInspector]
    public int Map_Inven_State;
    public GameObject[] UI_IN_STAGE;
    [HideInInspector]
    public int Map_IN_Inven_State;

    public GameObject[] UI_INVEN_BOSSRAID;
    [HideInInspector]
    public int Map_BR_State;
    
    public GameObject BTN_RIGHT_BR, BTN_LEFT_BR;

    public GameObject[] UI_W_MAP;
    [HideInInspector]
    public int Map_W_Inven_State;

    [HideInInspector]
    public int Map_W_In;
    public GameObject[] UI_W_IN;


    public GameObject[] Lock_Btn_Dif;
    public Collider[] Lock_Collider_Dif;

    /// <summary>
    /// Indexed by difficulty 0 to 4: the highest stage cleared at that difficulty, and whether that
    /// difficulty is open.
    /// </summary>
    int[] Clear_Stage = new int[5];
    bool[] Clear_Stage_On = new bool[5];

	void Awake () {
        // FrameManager.instance must already be set when this Awake runs.
        FrameManager.instance.SetFrame();
        instance = this;
        Map_Inven_State = 0;
        Map_W_Inven_State = 0;
        Map_W_In = 0;
        Map_BR_State = 0;

        SetUI_Lock_Stage();

        CheckStageSet();
        SetDif();
        SetUI();
        CheckRLBtn();
    }

    void SetUI_Lock_Stage() {
        Clear_Stage[0] = Singleton<DataManager>.Instance.gameData.Maxstageclear;
        Clear_Stage[1] = Singleton<DataManager>.Instance.gameData.Maxstageclear_normal;
        Clear_Stage[2] = Singleton<DataManager>.Instance.gameData.Maxstageclear_hard;
        Clear_Stage[3] = Singleton<DataManager>.Instance.gameData.Maxstageclear_hell;
        Clear_Stage[4] = Singleton<DataManager>.Instance.gameData.Maxstageclear_firehell;

        // Difficulty 0 is always open. Each higher difficulty opens once the one directly below
        // has stage 150 or more cleared. For example, base 150, normal 150 and hard 20 opens
        // difficulties 0, 1 and 2 only.
        Clear_Stage_On[0] = true;
        Clear_Stage_On[1] = false;
        Clear_Stage_On[2] = false;
        Clear_Stage_On[3] = false;
        Clear_Stage_On[4] = false;
        if (Clear_Stage[0] >= 150) {
            Clear_Stage_On[1] = true;
        }
        if (Clear_Stage[1] >= 150) {
            Clear_Stage_On[2] = true;
        }
        if (Clear_Stage[2] >= 150) {
            Clear_Stage_On[3] = true;
        }
        if (Clear_Stage[3] >= 150) {
            Clear_Stage_On[4] = true;
        }

        // Lock_Collider_Dif must be at least as long as Lock_Btn_Dif, and Lock_Btn_Dif may have at
        // most five entries.
        for (int i = 0; i < Lock_Btn_Dif.Length; i++) {
            if (Clear_Stage_On[i]) {
                Lock_Btn_Dif[i].SetActive(false);
                Lock_Collider_Dif[i].enabled = true;
            } else {
                Lock_Btn_Dif[i].SetActive(true);
                Lock_Collider_Dif[i].enabled = false;
            }
        }

    }

    void CheckStageSet() {
        int s_n = PlayerPrefs.GetInt("STAGE");
        int d_n = PlayerPrefs.GetInt("DIFFICULT");
        // A saved difficulty that is not open falls back to difficulty 0, stage 1. The saved value
        // must be between 0 and 4.
        if (!Clear_Stage_On[d_n]) {
            d_n = 0;
            s_n = 1;
        }
        // Ten stages per map: stages 1 to 10 give MAPNUM 0, stage 35 gives 3, and stage 150 gives
        // 14. Anything above 150 also gives 14, and 0 or below gives 0.
        if (s_n <= 10) {
            MAPNUM = 0;
        } else if (s_n > 10 && s_n <= 20) {
            MAPNUM = 1;
        } else if (s_n > 20 && s_n <= 30) {
            MAPNUM = 2;
        } else if (s_n > 30 && s_n <= 40) {
            MAPNUM = 3;
        } else if (s_n > 40 && s_n <= 50) {
            MAPNUM = 4;
        } else if (s_n > 50 && s_n <= 60) {
            MAPNUM = 5;
        } else if (s_n > 60 && s_n <= 70) {
            MAPNUM = 6;
        } else if (s_n > 70 && s_n <= 80) {
            MAPNUM = 7;
        } else if (s_n > 80 && s_n <= 90) {
            MAPNUM = 8;
        } else if (s_n > 90 && s_n <= 100) {
            MAPNUM = 9;
        } else if (s_n > 100 && s_n <= 110) {
            MAPNUM = 10;
        } else if (s_n > 110 && s_n <= 120) {
            MAPNUM = 11;
        } else if (s_n > 120 && s_n <= 130) {
            MAPNUM = 12;
        } else if (s_n > 130 && s_n <= 140) {
            MAPNUM = 13;
        } else if (s_n > 140 && s_n <= 150) {
            MAPNUM = 14;
        } else {
            MAPNUM = 14;
        }
        Difficult_Int = d_n;

        // Fifty stages per world page: stage 50 gives page 0, stage 51 gives page 1, and stage 101
        // and above give page 2.
        if (s_n <= 50) {
            Map_W_Inven_State = 0;
        } else if (s_n > 50 && s_n <= 100) {
            Map_W_Inven_State = 1;
        } else {
            Map_W_Inven_State = 2;
        }
    }

    void Start() {
    }

    void Update() {

    }

    void SetUI() {

        switch (Map_Inven_State) {
            case 0:
                UI_NORMAL.SetActive(true);
                UI_SELECTED.SetActive(false);
                break;
            case 1:
                UI_NORMAL.SetActive(false);
                UI_SELECTED.SetActive(true);
                break;
        }

        for (int i = 0; i < UI_W_MAP.Length; i++) {
            UI_W_MAP[i].SetActive(false);
        }
        for (int i = 0; i < UI_W_IN.Length; i++) {
            UI_W_IN[i].SetActive(false);
        }
        // Map_W_In, Map_W_Inven_State, Map_IN_Inven_State and Map_BR_State must each be a valid
        // index into their arrays.
        UI_W_IN[Map_W_In].SetActive(true);
        UI_W_MAP[Map_W_Inven_State].SetActive(true);
        // The counter is 1-based, for example "(2/3)" on the second of three world pages.
        Label_Numb_Now.text = "(" + (Map_W_Inven_State + 1) + "/" + UI_W_MAP.Length + ")";

        for (int i = 0; i < UI_IN_STAGE.Length; i++) {
            UI_IN_STAGE[i].SetActive(false);
        }
        UI_IN_STAGE[Map_IN_Inven_State].SetActive(true);

        for (int i = 0; i < UI_INVEN_BOSSRAID.Length; i++) {
            UI_INVEN_BOSSRAID[i].SetActive(false);
        }
        UI_INVEN_BOSSRAID[Map_BR_State].SetActive(true);
        // The boss raid arrows hide at each end, which keeps Map_BR_State in range for toright_br
        // and toleft_br.
        if (Map_BR_State > 0) {
            BTN_LEFT_BR.SetActive(true);
        } else {
            BTN_LEFT_BR.SetActive(false);
        }
        if (Map_BR_State < UI_INVEN_BOSSRAID.Length - 1) {
            BTN_RIGHT_BR.SetActive(true);
        } else {
            BTN_RIGHT_BR.SetActive(false);
        }
    }

    void SetDif() {
        for (int i = 0; i < Sprite_Dif.Length; i++) {
            Sprite_Dif[i].color = Color.gray;
        }
        // The selected tab takes its colour from Get_Color_Orange_New; all the others are reset to
        // gray first.
        Sprite_Dif[Difficult_Int].color = DataBaseScript.instance.Get_Color_Orange_New();
        // Each difficulty takes its label from a language table id and gets a fixed colour. Values
        // outside 0 to 4 leave the label unchanged.
        switch (Difficult_Int) {
            case 0:
                Label_Dif.text = "" + DataTableManager.Instance.GetLanguageData(97);
                Label_Dif.color = Color.green;
                break;
            case 1:
                Label_Dif.text = "" + DataTableManager.Instance.GetLanguageData(98);
                Label_Dif.color = Color.yellow;
                break;
            case 2:
                Label_Dif.text = "" + DataTableManager.Instance.GetLanguageData(99);
                Label_Dif.color = Color.red;
                break;
            case 3:
                Label_Dif.text = "" + DataTableManager.Instance.GetLanguageData(123);
                Label_Dif.color = Color.cyan;
                break;
            case 4:
                Label_Dif.text = "" + DataTableManager.Instance.GetLanguageData(124);
                Label_Dif.color = Color.magenta;
                break;
        }
    }

    void CheckRLBtn()
    {
        if (Map_W_Inven_State < 1)
        {
            BTN_LEFT.SetActive(false);
        }
        else
        {
            BTN_LEFT.SetActive(true);
        }
        if (Map_W_Inven_State < UI_W_MAP.Length - 1)
        {
            BTN_RIGHT.SetActive(true);
        }
        else
        {
            BTN_RIGHT.SetActive(false);
        }
    }


    void SetDifficult(int s_diff) {
        Difficult_Int = s_diff;
        SetDif();
        // Unlocks are not rechecked here; locked tabs stay unclickable because their colliders
        // were disabled in SetUI_Lock_Stage.
        SetUI();
        EffectManager.instance.AudioPlay(0);
    }

    void toselectmap(int tsm_)
    {
        Map_IN_Inven_State = 0;
        // tsm_ picks which UI_W_IN panel to show, and the stage panel resets to 0.
        Map_W_In = tsm_;
        Map_Inven_State = 1;
        SetUI();
        EffectManager.instance.AudioPlay(0);
    }

    void toselectmap_bossraid()
    {
        // Boss raid uses stage panel 1 and leaves Map_W_In unchanged.
        Map_IN_Inven_State = 1;
        Map_Inven_State = 1;
        SetUI();
        EffectManager.instance.AudioPlay(0);
    }

    void closetoselectmap()
    {
        Map_IN_Inven_State = 0;
        Map_Inven_State = 0;
        SetUI();
        EffectManager.instance.AudioPlay(0);
    }

    void toright_w() {
        Map_W_Inven_State++;
        SetUI();
        CheckRLBtn();
        EffectManager.instance.AudioPlay(0);
    }

    void toleft_w() {
        Map_W_Inven_State--;
        SetUI();
        CheckRLBtn();
        EffectManager.instance.AudioPlay(0);
    }

    void gostage(int stagenum)
    {
        // When Check_Inven_Possible returns false, nothing is written or saved, and language
        // message 173 is shown through SystemMessage instead.
        if (DataBaseScript.instance.Check_Inven_Possible())
        {
            EffectManager.instance.AudioPlay(0);
            PlayerPrefs.SetInt("MODE", 0);
            PlayerPrefs.SetInt("STAGE", stagenum);
            PlayerPrefs.SetInt("DIFFICULT", Difficult_Int);

            // Writes stream and ticket times to the save file before the scene changes.
            DataStream_PFB.instance.Save_Data_Time_With_Save();
            Application.LoadLevel("8_Loading_togame");
        }
        else
        {
            string message = DataTableManager.Instance.GetLanguageData(173);
            EffectManager.instance.SystemMessage(message, 2);
        }
    }

    void gostage_boss(int stagenum) {
        // With no raid ticket, the call does nothing and shows no message. Boss raids always
        // record MODE 1 and difficulty 0.
        if (Singleton<DataManager>.Instance.gameData.RaidTicket > 0) {
            if (DataBaseScript.instance.Check_Inven_Possible())
            {
                EffectManager.instance.AudioPlay(0);
                PlayerPrefs.SetInt("MODE", 1);
                PlayerPrefs.SetInt("STAGE", stagenum);
                PlayerPrefs.SetInt("DIFFICULT", 0);
                // The ticket is spent only after the inventory check passes.
                // Save_Data_Time_With_Save then writes the reduced count to disk.
                Singleton<DataManager>.Instance.gameData.RaidTicket--;
                DataStream_PFB.instance.Save_Data_Time_With_Save();
                Application.LoadLevel("8_Loading_togame");
            }
            else
            {
                string message = DataTableManager.Instance.GetLanguageData(173);
                EffectManager.instance.SystemMessage(message, 2);
            }
        }
    }

    void toweapon() {
        EffectManager.instance.AudioPlay(0);
        Application.LoadLevel("5_Weapon");
    }

    void torank()
    {
        SocialManager.instance.ShowRanks();
        EffectManager.instance.AudioPlay(0);
    }

    void toright_br() {
        Map_BR_State++;
        SetUI();
    }

    void toleft_br() {
        Map_BR_State--;
        SetUI();
    }
}
