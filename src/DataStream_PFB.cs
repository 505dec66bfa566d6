/*
 * Keeps countdown timers running across scenes: twenty stream slots, plus one ticket refill timer
 * each for defense and raid. Start loads the ticket caps from DataBaseScript and the saved times
 * from the save data. Each Update then counts active timers down by frame time. A stream slot that
 * reaches zero becomes available, refreshes the shop video UI when the 4_Shop scene is loaded, and
 * copies all times into gameData. A ticket timer that reaches zero adds one ticket, restarts from
 * the configured full time, and writes the save file.
 */
using UnityEngine;

public class DataStream_PFB : MonoBehaviour {
    public static DataStream_PFB instance;

    /// <summary>
    /// Seconds remaining per slot. The 20 entries are copied one-to-one to and from
    /// gameData.Stream_Time, which must be at least as long.
    /// </summary>
    public float[] Stream_Time = new float[20];
    public bool[] Stream_On = new bool[20];


    public float Time_defense_T;
    public float Time_raid_T;

    public int max_defense_ticket_ins;
    public int max_raidticket_ins;

    void Awake () {
        instance = this;
        // DontDestroyOnLoad keeps this object and its timers ticking through scene loads.
        DontDestroyOnLoad(this);
    }


	void Start () {
        SetTimeData_Research_data();
        GetFirstData();
        Get_StreamData_Start();
    }

    public void SetTimeData_Research_data()
    {
        max_defense_ticket_ins = DataBaseScript.instance.Max_Ticket_Def();
        max_raidticket_ins = DataBaseScript.instance.Max_Ticket_BR();
    }

    void GetFirstData() {
        Time_raid_T = Singleton<DataManager>.Instance.gameData.RaidTime;
        Time_defense_T = Singleton<DataManager>.Instance.gameData.DefTime;
    }

    public void Get_StreamData_Start() {
        for (int i = 0; i < Stream_Time.Length; i++) {
            Stream_Time[i] = Singleton<DataManager>.Instance.gameData.Stream_Time[i];
            // A saved time of zero or below means the slot is already available when the game
            // loads.
            if (Stream_Time[i] <= 0f) {
                Stream_On[i] = true;
            } else {
                Stream_On[i] = false;
            }
        }
    }

	void Update () {
        Stream_Data_Update();
	}

    void Stream_Data_Update() {
        for (int i = 0; i < Stream_Time.Length; i++) {
            if (!Stream_On[i]) {
                Stream_Time[i] -= Time.deltaTime;
                if (Stream_Time[i] <= 0f)
                {
                    Stream_Time[i] = 0f;
                    Stream_On[i] = true;
                    if (Application.loadedLevelName == "4_Shop")
                    {
                        Shop_Script.instance.SetUI_Video();
                    }
                    // Save_Data_Time only copies the values into gameData; the file is written by
                    // the next SaveData call.
                    Save_Data_Time();
                }
                else
                {
                    Stream_On[i] = false;
                }
            }
            else
            {

            }
        }

        // Refill runs only while tickets are below the cap; at or above it, the timer stays frozen
        // at its current value. For example, with cap 5 and 4 tickets the timer counts down, then
        // grants the fifth ticket and resets to Max_Def_Time.
        if (Singleton<DataManager>.Instance.gameData.DefTicket < max_defense_ticket_ins) {
            if (Time_defense_T > 0f) {
                Time_defense_T -= Time.deltaTime;
            } else {
                Time_defense_T = DataBaseScript.instance.Max_Def_Time();
                Singleton<DataManager>.Instance.gameData.DefTicket++;
                // Writes the save file right away, so a granted ticket survives a restart.
                Save_Data_Time_With_Save();
            }
        }

        if (Singleton<DataManager>.Instance.gameData.RaidTicket < max_raidticket_ins) {
            if (Time_raid_T > 0f) {
                Time_raid_T -= Time.deltaTime;
            } else {
                Time_raid_T = DataBaseScript.instance.Max_Raid_Time();
                Singleton<DataManager>.Instance.gameData.RaidTicket++;
                Save_Data_Time_With_Save();
            }
        }
    }

    public void Save_Data_Time() {
        for (int i = 0; i < Stream_Time.Length; i++) {
            Singleton<DataManager>.Instance.gameData.Stream_Time[i] = Stream_Time[i];
        }
        Singleton<DataManager>.Instance.gameData.DefTime = Time_defense_T;
        Singleton<DataManager>.Instance.gameData.RaidTime = Time_raid_T;
    }

    public void Save_Data_Time_With_Save() {
        for (int i = 0; i < Stream_Time.Length; i++) {
            Singleton<DataManager>.Instance.gameData.Stream_Time[i] = Stream_Time[i];
        }
        Singleton<DataManager>.Instance.gameData.DefTime = Time_defense_T;
        Singleton<DataManager>.Instance.gameData.RaidTime = Time_raid_T;
        Singleton<DataManager>.Instance.SaveData();
    }
}
