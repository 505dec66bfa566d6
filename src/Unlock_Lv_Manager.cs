/*
 * Holds the player level at which each feature unlocks, and builds the three-line unlock notice
 * for a given level from DataTableManager language entries. Awake publishes instance.
 * Get_Unlock_String_By_Level compares the level against the fields in a fixed order and fills the
 * array from the first match, so DataTableManager must have loaded its tables first.
 */
using UnityEngine;

public class Unlock_Lv_Manager : MonoBehaviour 
{
    
    public static Unlock_Lv_Manager instance;

    public int LV_0_ARMOR = 1;   
   
    public int LV_BTN_SKILL_1 = 0;
    
    public int LV_BTN_SKILL_2 = 1;
    public int LV_BTN_SKILL_3 = 2;
    public int LV_1_CRAFT = 2;
    public int LV_2_SKILL = 3;
    public int LV_3_MINE = 4;
    public int LV_4_SHOP = 1;
    public int LV_BTN_ULT = 4;
    public int LV_BOSSRAID = 6;

    public int LV_EVENT_DAY7 = 5;

    void Awake()
    {
        instance = this;
        SetIOS();
    }

    void SetIOS()
    {
    }
    public string[] Get_Unlock_String_By_Level(int level_p_)
    {
        string[] re = new string[3];
        re[0] = string.Empty;
        re[1] = string.Empty;
        re[2] = string.Empty;

        // Branch order decides ties. With the defaults, level 1 matches LV_BTN_SKILL_2 before
        // LV_0_ARMOR, level 2 matches LV_BTN_SKILL_3 before LV_1_CRAFT, and level 4 matches
        // LV_BTN_ULT before LV_3_MINE. Each of those later notices needs a distinct level to
        // appear.
        if (level_p_ == LV_BTN_SKILL_2)
        {
            re[0] = "[" + DataTableManager.Instance.GetLanguageData(120) + "]";
            re[1] = string.Empty + DataTableManager.Instance.GetLanguageData(86) + "2";
            re[2] = "(Triple Arrow)";
        }
        else if(level_p_ == instance.LV_BTN_SKILL_3)
        {
            re[0] = "[" + DataTableManager.Instance.GetLanguageData(120) + "]";
            re[1] = string.Empty + DataTableManager.Instance.GetLanguageData(86) + "3";
            re[2] = "(Flames of Fire)";
        }
        else if (level_p_ == instance.LV_0_ARMOR)
        {
            re[0] = "[" + DataTableManager.Instance.GetLanguageData(120) + "]";
            re[1] = string.Empty + DataTableManager.Instance.GetLanguageData(92);
            re[2] = string.Empty;
        }
        else if (level_p_ == instance.LV_BTN_ULT)
        {
            re[0] = "[" + DataTableManager.Instance.GetLanguageData(120) + "]";
            re[1] = string.Empty + DataTableManager.Instance.GetLanguageData(86) + " ULT";            
            re[2] = string.Empty;
        }
        else if (level_p_ == instance.LV_BOSSRAID)
        {
            re[0] = "[" + DataTableManager.Instance.GetLanguageData(120) + "]";
            re[1] = string.Empty + DataTableManager.Instance.GetLanguageData(332) + string.Empty;
            re[2] = string.Empty;
        }
        else if (level_p_ == instance.LV_3_MINE)
        {
            re[0] = "[" + DataTableManager.Instance.GetLanguageData(120) + "]";
            re[1] = string.Empty + DataTableManager.Instance.GetLanguageData(64) + string.Empty;
            re[2] = string.Empty;
        }
        else if (level_p_ == instance.LV_1_CRAFT)
        {
            re[0] = "[" + DataTableManager.Instance.GetLanguageData(120) + "]";
            re[1] = string.Empty + DataTableManager.Instance.GetLanguageData(19) + string.Empty;
            re[2] = string.Empty;
        }
        
        // A level that matches no field returns three empty strings, never null entries.
        return re;
    }
}
