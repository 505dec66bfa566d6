/*
 * Drives the mining screen. It reads and changes shared state on MineManager.Instance and
 * refreshes its labels and buttons from that state every frame. It also turns the collected count
 * into gem and potion rewards, which are stored through DataManager. Starting sets Mine_Active and
 * fires the Start_Mine trigger. Collecting, either directly or through the video path, zeroes the
 * count in memory and in the MineGem key, clears Mine_Active and fires End_Mine. Touches made
 * while mining is active go to MineManager and spawn a hit effect at a random point.
 */
using UnityEngine;

public class Mine_Script : MonoBehaviour {

    /// <summary>
    /// Overwritten in Awake by each instance, so it refers to the most recently awakened one.
    /// </summary>
    public static Mine_Script instance;

    public GameObject BTN_START;
    public GameObject BTN_GETGEM;

    public UILabel LABEL_GETGEM;
    public UILabel LABEL_REGENGEM;
    public UILabel LABEL_MAXGEM;

    public Animator MinerAni;

    public GameObject[] POS_EF;

    public GameObject EF_HIT;

    void Awake()
    {
        instance = this;
    }

	// Use this for initialization
	void Start () {
        FrameManager.instance.SetFrame();
        // Plays the mining animation again when the screen opens while mining is already active.
        if (MineManager.Instance.Mine_Active)
        {
            MinerAni.SetTrigger("Start_Mine");
        }
        else
        { 
            
        }
	}
	
	// Update is called once per frame
	void Update () {
        SetUI();
	}

    void tostart()
    {
        EffectManager.instance.AudioPlay(0);

        MineManager.Instance.Mine_Active = true;
        MinerAni.SetTrigger("Start_Mine");
    }

    void toget_video()
    {
        // Nothing happens when the count is zero. When INAPP[4] is nonzero, the video step is
        // skipped and the doubled reward is granted at once.
        if (MineManager.Instance.GetGem > 0)
        {
            if (DataManager.Instance.gameData.INAPP[4] == 0)
            {
                UnityAds_Cymelix_game.instance.ViewViedeo_Mine();
            }
            else
                toget_video_end();
        }
    }

    public void toget_video_end()
    {
        // Saved data is reloaded before it is changed, so the reward is applied to the stored
        // values, and SaveData then writes them back.
        DataManager.Instance.LoadData();

        MineManager.Instance.Mine_Active = false;
        //광물채굴 보상 넣기
        int getgem = MineManager.Instance.GetGem;
        // Potions use the same count as gems, so both rise by the same amount.
        int getpotion = MineManager.Instance.GetGem;

        // Below 100, both are doubled: 30 collected gives +60 gems, +60 potions and the message
        // "+60". At 100 or more nothing is added, but mining still ends and the count is still
        // reset.
        if (getgem < 100)
        {
            DataManager.Instance.gameData.gem = DataManager.Instance.gameData.gem + getgem*2;
            DataManager.Instance.gameData.PotionHave += getpotion * 2;
            EffectManager.instance.SystemMessage_Gem("+" + getgem * 2);
        }

        DataManager.Instance.SaveData();

        MineManager.Instance.GetGem = 0;
        // Zeroes the stored MineGem key as well as the in-memory count.
        PlayerPrefs.SetInt("MineGem", 0);

        //첫 채굴 했다고 저장
        if (PlayerPrefs.GetInt("FirstMineGet") == 0)
            PlayerPrefs.SetInt("FirstMineGet", 1);

        //채굴중지
        MinerAni.SetTrigger("End_Mine");
        EffectManager.instance.AudioPlay(1);
    }

    void GetGem()
    {
        // Same flow as toget_video_end but without doubling, and skipped entirely when nothing has
        // been collected. For example, 30 collected gives +30 gems and +30 potions.
        if (MineManager.Instance.GetGem != 0)
        {
            DataManager.Instance.LoadData();

            MineManager.Instance.Mine_Active = false;
            //광물채굴 보상 넣기
            int getgem = MineManager.Instance.GetGem;
            int getpotion = MineManager.Instance.GetGem;

            if (getgem < 100)
            {
                DataManager.Instance.gameData.gem += getgem;
                DataManager.Instance.gameData.PotionHave += getpotion ;
                EffectManager.instance.SystemMessage_Gem("+" + getgem);
            }

            DataManager.Instance.SaveData();

            MineManager.Instance.GetGem = 0;
            PlayerPrefs.SetInt("MineGem", 0);

            //첫 채굴 했다고 저장
            if (PlayerPrefs.GetInt("FirstMineGet") == 0)
                PlayerPrefs.SetInt("FirstMineGet", 1);

            //채굴중지
            MinerAni.SetTrigger("End_Mine");
            EffectManager.instance.AudioPlay(1);
        }
    }

    void SetUI()
    {
        // Red marks a full mine, meaning the count equals MaxGetGem exactly.
        if (MineManager.Instance.MaxGetGem == MineManager.Instance.GetGem)
        {
            LABEL_GETGEM.color = Color.red;
        }
        else
            LABEL_GETGEM.color = Color.white;

        // Both intervals are cast to int, so any fractional part is dropped from the displayed
        // text.
        LABEL_REGENGEM.text = "" + (int)MineManager.Instance.StreamInterval + " / " + (int)MineManager.Instance.GetInterval + "";
        LABEL_MAXGEM.text = "Max(" + MineManager.Instance.MaxGetGem + ")";
        if (MineManager.Instance.Mine_Active)
        {
            BTN_START.SetActive(false);
            BTN_GETGEM.SetActive(true);
            // The count label is only refreshed while mining, so otherwise it keeps its last text.
            LABEL_GETGEM.text = "" + MineManager.Instance.GetGem;
        }
        else
        {
            BTN_START.SetActive(true);
            BTN_GETGEM.SetActive(false);
        }
    }

    void tolobby()
    {
        Application.LoadLevel("3_Lobby");
    }

    void touch_mine()
    {
        if (MineManager.Instance.Mine_Active)
        {
            EffectManager.instance.AudioPlay(6);

            MineManager.Instance.TouchMine();

            // The int overload of Random.Range excludes its upper bound, so the index falls within
            // POS_EF.
            int i = Random.Range(0, POS_EF.Length);
            Instantiate(EF_HIT, POS_EF[i].transform.position, this.transform.rotation);
        }
    }
}
