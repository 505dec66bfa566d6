/*
 * Drives a weapon collection book screen. State_Book selects the weapon shown and State_Inven
 * selects the inventory page. Awake runs CheckOnce first, so the saved per-weapon and per-artifact
 * flag arrays exist and are seeded before anything reads them; only then does it draw the screen.
 * SelectBook, toright and toleft each change one of the two indices and call SetUI. SetUI
 * refreshes the 3D preview, page visibility and arrow buttons, then fills the stats panel through
 * SetUI_INFOR. SetUI_INFOR reads from DataBaseScript and DataTableManager, keyed by the weapon
 * index.
 */
using UnityEngine;

public class Book_ScriptBox : MonoBehaviour {
    public static Book_ScriptBox instance;

    [HideInInspector]
    public int State_Inven;
    public GameObject OB_3DWEAPON;
    public GameObject UI_ALL;
    public GameObject[] UI_INVEN;
    public GameObject BTN_RIGHT, BTN_LEFT;

    public UILabel Label_Index;
    public UILabel Label_WeaponName;
    public UILabel Label_Dps;
    public UILabel Label_Damage;
    public UILabel Label_10_Dps;
    public UILabel Label_10_Damage;
    public UILabel Label_As;
    public UILabel Label_Sp;
    public UILabel Label_Max_Lv;

    public GameObject StarOb;

    [HideInInspector]
    public int State_Book = 1;

    void Awake () {
        CheckOnce();
        State_Book = 1;
        State_Inven = 0;
        instance = this;
        SetUI();
	}

    void CheckOnce() {
        
        // A save without the book arrays gets two new 200-entry arrays, which are written to disk
        // at once. Existing arrays are left untouched.
        if (Singleton<DataManager>.Instance.gameData.Book_Weapon == null) {
            Singleton<DataManager>.Instance.gameData.Book_Weapon = new bool[200];
            Singleton<DataManager>.Instance.gameData.Book_Artipact = new bool[200];
            Singleton<DataManager>.Instance.SaveData();
        } else {
            
        }
        // Flag 0 marks that seeding has already run. On the first run, weapons 0 and 1 and every
        // index listed in WeaponHave are marked as seen, so weapons owned before the book existed
        // show as collected. Each WeaponHave value must be below 200.
        if (!Singleton<DataManager>.Instance.gameData.Book_Weapon[0]) {
            Singleton<DataManager>.Instance.gameData.Book_Weapon[0] = true;
            Singleton<DataManager>.Instance.gameData.Book_Weapon[1] = true;
            for (int i = 0; i < Singleton<DataManager>.Instance.gameData.WeaponHave.Length; i++)
            {
                int indexnum = Singleton<DataManager>.Instance.gameData.WeaponHave[i];
                Singleton<DataManager>.Instance.gameData.Book_Weapon[indexnum] = true;
            }
            Singleton<DataManager>.Instance.SaveData();
        } else {
            
        }
    }

    void SetUI_INFOR() {
        int maxlv = DataBaseScript.instance.Get_Weapon_Max_Lv_With_W_index(State_Book);

        // Element 0 of the weapon data array is used as damage, read once at level 0 and once at
        // the weapon's max level.
        int dp = (int)DataBaseScript.instance.DataGet_Weapon(State_Book, 0)[0];
        int dp_ = (int)DataBaseScript.instance.DataGet_Weapon(State_Book, maxlv)[0];
        float ats = DataTableManager.Instance.refWeapon[State_Book].ITEM_ATSPEED;

        // DPS is damage divided by ITEM_ATSPEED, truncated to an int. For example, damage 100 with
        // ITEM_ATSPEED 0.8 gives 125.
        int dps = (int)(dp / ats);
        int dps_ = (int)(dp_ / ats);

        Label_WeaponName.text = "" + DataTableManager.Instance.GetNameData(DataTableManager.Instance.refWeapon[State_Book].ITEM_NAME_INT);

        Label_Dps.text = "" + dps;
        Label_Damage.text = "" + dp;

        Label_10_Dps.text = "" + dps_;
        Label_10_Damage.text = "" + dp_;

        Label_As.text = "" + DataBaseScript.instance.Data_Attack_Speed_Change(ats);

        Label_Max_Lv.text = "MAX LV (" + maxlv + ")";

        int Star_Data = DataTableManager.Instance.refWeapon[State_Book].ITEM_RARITY;
        // DontRequireReceiver lets the star object ignore the message if it has no SetStar
        // handler.
        StarOb.SendMessage("SetStar", Star_Data , SendMessageOptions.DontRequireReceiver);

        Label_WeaponName.color = DataBaseScript.instance.Get_Color_Star(Star_Data);

        int spnum = DataTableManager.Instance.refWeapon[State_Book].ITEM_SP_NUM;
        string spname = "" + DataBaseScript.instance.DataGet_Text_WeaponSkill(spnum);
        Label_Sp.text = "" + spname;
        // Special skill number 0 shows its text in gray; any other number shows it in yellow.
        if (spnum == 0)
        {
            Label_Sp.color = Color.gray;
        }
        else
        {
            Label_Sp.color = Color.yellow;
        }
    }

    void SelectBook(int booknum_) {
        State_Book = booknum_;
        SetUI();
    }

    void SetUI() {
        // RequireReceiver makes Unity log an error if the 3D preview object has no SetWeaponSet
        // handler.
        OB_3DWEAPON.SendMessage("SetWeaponSet", State_Book, SendMessageOptions.RequireReceiver);

        // Turning UI_ALL off and back on re-runs the OnDisable/OnEnable callbacks of its active
        // children, so they refresh for the new selection.
        UI_ALL.SetActive(false);
        UI_ALL.SetActive(true);
        CheckRLbtn();
        // The page number is shown 1-based, e.g. "1/3" on the first page.
        Label_Index.text = "" + (State_Inven + 1) + "/" + UI_INVEN.Length;
        for (int i = 0; i < UI_INVEN.Length; i++) {
            UI_INVEN[i].SetActive(false);
        }
        // Exactly one page stays active. State_Inven must be a valid index into UI_INVEN.
        UI_INVEN[State_Inven].SetActive(true);

        SetUI_INFOR();
    }

    void toright() {
        // There is no clamp here. The index stays in range because CheckRLbtn hides the right
        // button on the last page and the left button on the first page.
        State_Inven++;
        SetUI();
    }

    void toleft() {
        State_Inven--;
        SetUI();
    }

    void CheckRLbtn() {
        if (State_Inven > 0) {
            BTN_LEFT.SetActive(true);
        } else {
            BTN_LEFT.SetActive(false);
        }
        if (State_Inven < UI_INVEN.Length - 1) {
            BTN_RIGHT.SetActive(true);
        } else {
            BTN_RIGHT.SetActive(false);
        }
    }
}
