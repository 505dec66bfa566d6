/*
 * Mine upgrade shop with two tracks: speed, held in UpgradeLv[0], and capacity, held in
 * UpgradeLv[1]. Every frame it recomputes the gold price of each track and refreshes the labels
 * and buttons. A purchase succeeds only when enough gold is held: it deducts the price, raises the
 * level, saves, calls MineManager.SetMine, and shows feedback. A shortfall changes no data. The
 * purchase handlers charge the prices last written by SetUI, so they rely on Update having run
 * since the level last changed.
 */
using UnityEngine;

public class Mine_Shop : MonoBehaviour {

    public UILabel Label_SpeedLv;
    public UILabel Label_MaxLv;
    public UILabel Label_Price_Speed;
    public UILabel Label_Price_Max;
    public UILabel Label_NowSpeed;
    public UILabel Label_NowMax;

    /// <summary>
    /// Recomputed in SetUI every frame and read by the upgrade handlers when they compare and
    /// deduct gold.
    /// </summary>
    int Price_Speed;    //가격
    int Price_Max;
    public GameObject UI_UPGRADEBTN_SPEED;      //강화가능버튼
    public GameObject UI_UPGRADELABEL_SPEED;        //강화 버튼 비활성화
    public GameObject UI_UPGRADEBTN_MAX;
    public GameObject UI_UPGRADELABEL_MAX;

    string m_1;
    string m_2;

    /// <summary>
    /// Level cap shared by both tracks, cached once from DataBaseScript in Start.
    /// </summary>
    int MaxLv_This;

    /// <summary>
    /// Fetches the localized suffix and prefix for the current-speed and capacity labels. Start
    /// calls it before any Update, so SetUI never builds those labels from unset strings.
    /// </summary>
    void SetStringData()
    {
        m_1 = DataTableManager.Instance.GetLanguageData(153);
        m_2 = DataTableManager.Instance.GetLanguageData(152);
    }

	// Use this for initialization
	void Start () {
        MaxLv_This = DataBaseScript.instance.Mine_UpgradeMaxLv;

        Price_Speed = 0;
        Price_Max = 0;

        SetStringData();
	}

    void SetUI()
    {
        int Lv1 = DataManager.Instance.gameData.UpgradeLv[0];
        int Lv2 = DataManager.Instance.gameData.UpgradeLv[1];

        // Price grows quadratically with level: level 0 costs 100, and level 3 costs 3*3*150+100 =
        // 1450.
        Price_Speed = Lv1 * Lv1 * 150 +100;
        Price_Max = Lv2 * Lv2 * 150 +100;

        Label_SpeedLv.text = "LV." + DataManager.Instance.gameData.UpgradeLv[0];
        Label_MaxLv.text = "LV." + DataManager.Instance.gameData.UpgradeLv[1];

        Label_Price_Speed.text = "" + Price_Speed;
        Label_Price_Max.text = "" + Price_Max;

        Label_NowSpeed.text = ""+MineManager.Instance.GetInterval+""+m_1;
        Label_NowMax.text = m_2 + " : " + MineManager.Instance.MaxGetGem;

        // At or above the cap, the button is hidden and the disabled label shown. Nothing here
        // switches them back.
        if (DataManager.Instance.gameData.UpgradeLv[0] >= MaxLv_This)
        {
            UI_UPGRADEBTN_SPEED.SetActive(false);
            UI_UPGRADELABEL_SPEED.SetActive(true);
        }

        if (DataManager.Instance.gameData.UpgradeLv[1] >= MaxLv_This)
        {
            UI_UPGRADEBTN_MAX.SetActive(false);
            UI_UPGRADELABEL_MAX.SetActive(true);
        }
    }

	// Update is called once per frame
	void Update () {
        SetUI();
	}

    void upgrade_speed()
    {
        // Charges the price SetUI computed from the level before this purchase.
        if(DataManager.Instance.gameData.gold >= Price_Speed)
        {
            DataManager.Instance.gameData.gold -= Price_Speed;
            DataManager.Instance.gameData.UpgradeLv[0]++;
            DataManager.Instance.SaveData();
            MineManager.Instance.SetMine();
            Debug.Log("SPEED_UPGRADE_COMPLETE");

            EffectManager.instance.AudioPlay(4);

            SocialManager.instance.AchieveEnd(13);

            string msg = DataTableManager.Instance.GetLanguageData(156);
            EffectManager.instance.SystemMessage(msg, 1);

            UIEF_P_Script.instance.Make_EF_Box(0);
        }
        else
        {
            // The failure path only plays a sound and shows the not-enough notice.
            EffectManager.instance.AudioPlay(2);
            EffectManager.instance.MakeNotenough(0);
        }
    }

    void upgrade_max()
    {
        // Same purchase flow as upgrade_speed, applied to the capacity track, including
        // achievement 13.
        if (DataManager.Instance.gameData.gold >= Price_Max)
        {
            DataManager.Instance.gameData.gold -= Price_Max;
            DataManager.Instance.gameData.UpgradeLv[1]++;
            DataManager.Instance.SaveData();
            MineManager.Instance.SetMine();
            Debug.Log("MAX_UPGRADE_COMPLETE");

            EffectManager.instance.AudioPlay(4);

            string msg = DataTableManager.Instance.GetLanguageData(156);
            EffectManager.instance.SystemMessage(msg, 1);

            SocialManager.instance.AchieveEnd(13);
            UIEF_P_Script.instance.Make_EF_Box(0);
        }
        else
        {
            EffectManager.instance.AudioPlay(2);
            EffectManager.instance.MakeNotenough(0);
        }
    }
}
