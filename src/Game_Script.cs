/*
 * Drives the in-game skill bar. It loads the three equipped skills from saved data and the skill
 * table, runs timers for the roll, three skills, a potion slot and the ultimate, and redraws the
 * HP, cooldown and experience widgets. Each frame Update first advances the timers, then SETUI
 * turns them into fills and countdown labels and may drink a potion automatically. Button handlers
 * fire only when their timer is full, reset it to zero and message the Player-tagged object. HP,
 * the ultimate charge and the game state live in GameScript and are shared with it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
public class Game_Script : MonoBehaviour
{
	public static Game_Script instance;

	public GameObject JS_OBJECT;

	public UISlider BAR_HP;

	public UISprite BAR_ROLL;

	public UILabel[] Label_Coldtime;

	public UISlider BAR_ULT;

	public UILabel Label_Ult;

	public UISprite BAR_ULT_CIRCLE;

	public UISprite BAR_EXP_PLAYER;

	public UISprite BAR_EXP_PLAYER_Result;

	public UISprite BAR_EXP_PLAYER_Result_End;

	public UILabel Label_Lv_Result;

	public UILabel Label_Exp_Result;

	public GameObject BTN_LVUP_GOLOBBY;

	public UILabel Label_PotionNum;
	/// <summary>
	/// Seconds elapsed since the last roll, counted up to Float_Rolling; a roll is allowed only
	/// once it has reached that cap.
	/// </summary>
	private float Float_Rolling_stream;
	public float Float_Rolling;

	public int StateSkillNum;

	/// <summary>
	/// Elapsed seconds per slot: 0-2 for the equipped skills and 3 for the potion; a slot is ready
	/// when it reaches the matching Float_Skill entry.
	/// </summary>
	public float[] Float_Skill_Stream;

	/// <summary>
	/// Cooldown lengths in seconds for the same four slots; entries 0-2 come from the skill table
	/// and entry 3 is set to 1 in Start.
	/// </summary>
	public float[] Float_Skill;

	public float[] AddedSkillDamage = new float[3];

	/// <summary>
	/// Seconds a skill waits after its button press before its skill object spawns.
	/// </summary>
	private float[] Float_Skill_DelayTime = new float[3];

	public UISprite[] Sprite_Bar_Skill;

	public UISprite[] Sprite_Bar_Slider_Skill;

	public GameObject PlayerObPos;

	public GameObject PlayerOb;

	/// <summary>
	/// Equipped skill ids, used to index the skill table, the sprite names and
	/// InGame_ItemManager.SkillObject.
	/// </summary>
	public int[] SkillNum = new int[3];

	public int[] SkillType = new int[3];

	public Transform Pos_SkillEf;
	private Vector3 Pos_Ult_Go;
	public GameObject SK_BTN_1;
	public GameObject SK_BTN_2;
	public GameObject SK_BTN_3;
	public GameObject SK_BTN_ULT;
	public UILabel Label_SK_LOCK_LV_1;
	public UILabel Label_SK_LOCK_LV_2;
	public UILabel Label_SK_LOCK_LV_3;
	public UILabel Label_SK_LOCK_LV_ULT;
	public GameObject SK_BTN_LOCK_1;
	public GameObject SK_BTN_LOCK_2;
	public GameObject SK_BTN_LOCK_3;
	public GameObject SK_BTN_LOCK_ULT;
	/// <summary>
	/// Set by Check_Skill_Unlock_Btn; while false the ultimate charge never advances.
	/// </summary>
	private bool ult_unlocked;
	private void Start()
	{
		Game_Script.instance = this;
		// All timers start at zero, so the roll, every skill and the potion begin on cooldown
		// rather than ready, and the ultimate starts empty.
		this.Float_Rolling_stream = 0;
		this.Float_Skill_Stream [0] = 0;
		this.Float_Skill_Stream [1] = 0;
		this.Float_Skill_Stream [2] = 0;
		///빈칸는 포션....
		this.Float_Skill_Stream [3] = 0;
		GameScript.instance.Ult_Stream = 0;
		// A one-second potion cooldown; this also limits the automatic potion in SETUI to at most
		// one drink per second.
		this.Float_Skill [3] = 1;
		// GetSkillData has to run before the first Update, because SETUI and StreamSkillColdtime
		// read the cooldowns it fills in.
		GetSkillData ();
		Start_Player_UI ();
		Check_Skill_Unlock_Btn ();
	}

	/// <summary>
	/// For each of the four buttons, shows the button and hides its lock overlay when the saved
	/// level is at least the unlock level, otherwise the reverse; level 4 against an unlock level
	/// of 5 shows the lock labelled Lv.5.
	/// </summary>
	void Check_Skill_Unlock_Btn(){
		int GetLV = Singleton<DataManager>.Instance.gameData.playerLevel;
		ult_unlocked = false;
		Label_SK_LOCK_LV_1.text = "Lv." + Unlock_Lv_Manager.instance.LV_BTN_SKILL_1;
		Label_SK_LOCK_LV_2.text = "Lv." + Unlock_Lv_Manager.instance.LV_BTN_SKILL_2;
		Label_SK_LOCK_LV_3.text = "Lv." + Unlock_Lv_Manager.instance.LV_BTN_SKILL_3;
		Label_SK_LOCK_LV_ULT.text = "Lv." + Unlock_Lv_Manager.instance.LV_BTN_ULT;

		if (GetLV >= Unlock_Lv_Manager.instance.LV_BTN_SKILL_1) {
			SK_BTN_1.SetActive(true);
			SK_BTN_LOCK_1.SetActive(false);
		} else {
			SK_BTN_1.SetActive(false);
			SK_BTN_LOCK_1.SetActive(true);
		}
		if (GetLV >= Unlock_Lv_Manager.instance.LV_BTN_SKILL_2) {
			SK_BTN_2.SetActive(true);
			SK_BTN_LOCK_2.SetActive(false);
		} else {
			SK_BTN_2.SetActive(false);
			SK_BTN_LOCK_2.SetActive(true);
		}
		if (GetLV >= Unlock_Lv_Manager.instance.LV_BTN_SKILL_3) {
			SK_BTN_3.SetActive(true);
			SK_BTN_LOCK_3.SetActive(false);
		} else {
			SK_BTN_3.SetActive(false);
			SK_BTN_LOCK_3.SetActive(true);
		}
		if (GetLV >= Unlock_Lv_Manager.instance.LV_BTN_ULT) {
			SK_BTN_ULT.SetActive(true);
			SK_BTN_LOCK_ULT.SetActive(false);
			ult_unlocked = true;
		} else {
			SK_BTN_ULT.SetActive(false);
			SK_BTN_LOCK_ULT.SetActive(true);
		}
	}

	/// <summary>
	/// Fills both experience bars with saved exp divided by the exp needed for the current level,
	/// capped at 1; 450 of 300 gives 1.5, drawn as a full bar.
	/// </summary>
	void Start_Player_UI()
	{
		int PlayerLV = Singleton<DataManager>.Instance.gameData.playerLevel;
		double PlayerExp = Singleton<DataManager>.Instance.gameData.playerExp;
		
		float divide_exp = (float)PlayerExp / DataBaseScript.instance.Need_Exp (PlayerLV);
		if (divide_exp > 1) {
			divide_exp = 1;
		}
		BAR_EXP_PLAYER.fillAmount = divide_exp;
		BAR_EXP_PLAYER_Result.fillAmount = divide_exp;
	}

	/// <summary>
	/// Uses the same capped ratio for the result screen; once it reaches 1 the level-up button is
	/// shown, otherwise hidden.
	/// </summary>
	public void Result_Player_UI()
	{
		int PlayerLV = Singleton<DataManager>.Instance.gameData.playerLevel;
		double PlayerExp = Singleton<DataManager>.Instance.gameData.playerExp;
		
		float divide_exp = (float)PlayerExp / DataBaseScript.instance.Need_Exp (PlayerLV);
		if (divide_exp > 1) {
			divide_exp = 1;
		}
		BAR_EXP_PLAYER_Result_End.fillAmount = divide_exp;
		Label_Lv_Result.text = "LV."+PlayerLV;
		Label_Exp_Result.text = "EXP : "+DataBaseScript.instance.View_Persent_Exp_String(divide_exp)+"%";
		if (divide_exp >= 1) {
			BTN_LVUP_GOLOBBY.SetActive(true);
		} else {
			BTN_LVUP_GOLOBBY.SetActive(false);
		}
	}

	/// <summary>
	/// Acts only while PetHave[0] is false: marks entries 0-3 owned, fills any empty (0) equip slot
	/// with ids 1, 2 and 3 in order, and saves; later calls change nothing.
	/// </summary>
	void FirstSkillHave()
	{
		if (!Singleton<DataManager>.Instance.gameData.PetHave [0]) {
			Singleton<DataManager>.Instance.gameData.PetHave [0] = true;
			Singleton<DataManager>.Instance.gameData.PetHave [1] = true;
			Singleton<DataManager>.Instance.gameData.PetHave [2] = true;
			Singleton<DataManager>.Instance.gameData.PetHave [3] = true;
			if(Singleton<DataManager>.Instance.gameData.SkillEquip[0] == 0){
				Singleton<DataManager>.Instance.gameData.SkillEquip [0] = 1;
			}
			if(Singleton<DataManager>.Instance.gameData.SkillEquip[1] == 0){
				Singleton<DataManager>.Instance.gameData.SkillEquip [1] = 2;
			}
			if(Singleton<DataManager>.Instance.gameData.SkillEquip[2] == 0){
				Singleton<DataManager>.Instance.gameData.SkillEquip [2] = 3;
			}
			Singleton<DataManager>.Instance.SaveData ();
		} else {

		}
	}

	/// <summary>
	/// Table times are in hundredths of a second, so a SKILL_COLDTIME of 350 becomes a 3.5 second
	/// cooldown. The roll cooldown is fixed at one second here.
	/// </summary>
	void GetSkillData()
	{
		Float_Rolling = 1;
		SkillNum [0] = Singleton<DataManager>.Instance.gameData.SkillEquip [0];
		SkillNum [1] = Singleton<DataManager>.Instance.gameData.SkillEquip [1];
		SkillNum [2] = Singleton<DataManager>.Instance.gameData.SkillEquip [2];

		SkillType [0] = DataTableManager.Instance.refSkill [SkillNum [0]].SKILL_TYPE;
		SkillType [1] = DataTableManager.Instance.refSkill [SkillNum [1]].SKILL_TYPE;
		SkillType [2] = DataTableManager.Instance.refSkill [SkillNum [2]].SKILL_TYPE;

		Float_Skill [0] = (float)DataTableManager.Instance.refSkill[SkillNum[0]].SKILL_COLDTIME/100;
		Float_Skill [1] = (float)DataTableManager.Instance.refSkill[SkillNum[1]].SKILL_COLDTIME/100;
		Float_Skill [2] = (float)DataTableManager.Instance.refSkill[SkillNum[2]].SKILL_COLDTIME/100;

		Float_Skill_DelayTime [0] = (float)DataTableManager.Instance.refSkill[SkillNum[0]].SKILL_F_COLDTIME/100;
		Float_Skill_DelayTime [1] = (float)DataTableManager.Instance.refSkill[SkillNum[1]].SKILL_F_COLDTIME/100;
		Float_Skill_DelayTime [2] = (float)DataTableManager.Instance.refSkill[SkillNum[2]].SKILL_F_COLDTIME/100;

		AddedSkillDamage[0] = DataBaseScript.instance.DataGet_Skill_Value(SkillNum [0]);
		AddedSkillDamage[1] = DataBaseScript.instance.DataGet_Skill_Value(SkillNum [1]);
		AddedSkillDamage[2] = DataBaseScript.instance.DataGet_Skill_Value(SkillNum [2]);

		Sprite_Bar_Skill [0].spriteName = "S"+SkillNum [0];
		Sprite_Bar_Skill [1].spriteName = "S"+SkillNum [1];
		Sprite_Bar_Skill [2].spriteName = "S"+SkillNum [2];

		// Hands the per-slot damage values to JS_OBJECT through its GETSKILLDAM handler.
		JS_OBJECT.SendMessage ("GETSKILLDAM", AddedSkillDamage);
	}

	void SETUI()
	{
		float hpPercent = (float)GameScript.HP/GameScript.MAX_HP;
		BAR_HP.value = hpPercent;

		float ultPercent = GameScript.instance.Ult_Stream / GameScript.Ult_Max;
		// Truncated to a whole percent: a charge ratio of 0.737 shows 73%.
		int ultPersentInt = (int)(ultPercent*100);
		BAR_ULT.value = ultPercent;
		Label_Ult.text = (int)GameScript.instance.Ult_Stream+ " / " + GameScript.Ult_Max;
		BAR_ULT_CIRCLE.fillAmount = ultPercent;
		// Label_Coldtime[5] is the ultimate's percentage, hidden once fully charged; index 4 is
		// the roll and 0-3 the skill and potion slots.
		if (ultPercent >= 1) {
			Label_Coldtime[5].text = ultPersentInt+"%";
			Label_Coldtime[5].gameObject.SetActive(false);
		} else {
			Label_Coldtime[5].text = ultPersentInt+"%";
			Label_Coldtime[5].gameObject.SetActive(true);
		}

		float RollingPercent = Float_Rolling_stream/ Float_Rolling;
		// Remaining seconds truncated to an int, so a countdown hides during its last second; with
		// the one-second roll cooldown it shows only while the timer is exactly zero.
		int RollingColdNum = (int)(Float_Rolling - Float_Rolling_stream);
		Label_PotionNum.text = string.Empty + Singleton<DataManager>.Instance.gameData.PotionHave;
		BAR_ROLL.fillAmount = RollingPercent;
		if (RollingColdNum == 0) {
			Label_Coldtime [4].text = string.Empty;
			Label_Coldtime [4].gameObject.SetActive(false);
		} else {
			Label_Coldtime [4].text = string.Empty+RollingColdNum;
			Label_Coldtime [4].gameObject.SetActive(true);
		}
		///스킬
		for(int i = 0; i<4; i++){
			float SkillPercent = Float_Skill_Stream [i] / Float_Skill [i];
			Sprite_Bar_Slider_Skill [i].fillAmount = SkillPercent;

			int ColdNum = (int)(Float_Skill [i] - Float_Skill_Stream[i]);
			if (ColdNum == 0) {
				Label_Coldtime [i].text = string.Empty;
				Label_Coldtime [i].gameObject.SetActive(false);
			} else {
				Label_Coldtime [i].text = string.Empty+ColdNum;
				Label_Coldtime [i].gameObject.SetActive(true);
			}
		}
		// When AUTOPOTION is 0 (also its value when unset) and the HP fraction is below the saved
		// potion_float during GameState 0, Potion is tried every frame; its own checks decide
		// whether a potion is drunk.
		if(PlayerPrefs.GetInt("AUTOPOTION") == 0)
		if (PlayerPrefs.GetFloat ("potion_float") > hpPercent) {
			if (GameScript.instance.GameState == 0) {
				Potion ();
			}
		}
	}

	/// <summary>
	/// Each timer grows by the frame's delta time until it passes its cap, then is clamped to the
	/// cap next frame, so the ready test cap &lt;= elapsed holds from then on.
	/// </summary>
	void StreamSkillColdtime()
	{
		if (Float_Rolling > Float_Rolling_stream) {
			Float_Rolling_stream += Time.deltaTime;
		} else {
			Float_Rolling_stream = Float_Rolling;
		}
		for(int i = 0; i<4; i++){
			if (Float_Skill [i] > Float_Skill_Stream [i]) {
				Float_Skill_Stream [i] += Time.deltaTime;
			} else {
				Float_Skill_Stream [i] = Float_Skill [i];
			}
		}
		// The ultimate charges one point per second, only when unlocked, up to Ult_Max.
		if (ult_unlocked) {
			if (GameScript.Ult_Max > GameScript.instance.Ult_Stream) {
				GameScript.instance.Ult_Stream += Time.deltaTime;
			} else {
				GameScript.instance.Ult_Stream = GameScript.Ult_Max;
			}
		}
	}

	private void Update()
	{
		// Timers advance before SETUI reads them, so the widgets show this frame's values.
		StreamSkillColdtime ();
		SETUI ();
	}

	void Roll()
	{
		if (GameObject.FindWithTag("Player") != null) {
			if (Float_Rolling <= Float_Rolling_stream) {
				GameObject.FindWithTag ("Player").SendMessage ("RollingDash");
				Float_Rolling_stream = 0;
			}
		}
	}

	/// <summary>
	/// Plays the cast on the Player, restarts slot 0's cooldown, spawns effect 4 at Pos_SkillEf and
	/// schedules the skill object; Skill_2 and Skill_3 do the same for slots 1 and 2.
	/// </summary>
	void Skill_1()
	{
		if (GameObject.FindWithTag ("Player") != null) {
			if (Float_Skill[0] <= Float_Skill_Stream[0]) {
				GameObject.FindWithTag ("Player").SendMessage ("Skill_custom");
				Float_Skill_Stream [0] = 0;
				Instantiate (IngameEffectManager.instance.OB_EF [4], Pos_SkillEf.position, transform.rotation);
				StartCoroutine ("WaitSkill_1");
			}
		}
	}
	/// <summary>
	/// After the slot's delay, tells JS_OBJECT which slot is active, records it in StateSkillNum
	/// and spawns the skill object at the player if PlayerObPos still exists.
	/// </summary>
	IEnumerator WaitSkill_1()
	{
		yield return new WaitForSeconds (Float_Skill_DelayTime[0]);
		JS_OBJECT.SendMessage ("SkillState_Num", 0);
		StateSkillNum = 0;
		if (PlayerObPos) {
			Instantiate (InGame_ItemManager.instance.SkillObject [SkillNum [0]], PlayerObPos.transform.position, PlayerObPos.transform.rotation);
		}
	}
	/// <summary>
	/// WaitForSeconds counts scaled time, so at half speed the 0.2 s wait lasts about 0.4 real
	/// seconds before time returns to normal.
	/// </summary>
	IEnumerator WaitSkill_1_Timescale()
	{
		Time.timeScale = 0.5f;
		yield return new WaitForSeconds (0.2f);
		Time.timeScale = 1;
	}

	void Skill_2()
	{
		if (GameObject.FindWithTag ("Player") != null) {
			if (Float_Skill[1] <= Float_Skill_Stream[1]) {
				GameObject.FindWithTag ("Player").SendMessage ("Skill_custom");
				Float_Skill_Stream [1] = 0;
				Instantiate (IngameEffectManager.instance.OB_EF [4], Pos_SkillEf.position, transform.rotation);
				StartCoroutine ("WaitSkill_2");
			}
		}
	}
	IEnumerator WaitSkill_2()
	{
		yield return new WaitForSeconds (Float_Skill_DelayTime[1]);
		JS_OBJECT.SendMessage ("SkillState_Num", 1);
		StateSkillNum = 1;
		if (PlayerObPos) {
			Instantiate (InGame_ItemManager.instance.SkillObject [SkillNum [1]], PlayerObPos.transform.position, PlayerObPos.transform.rotation);
		}
	}

	void Skill_3()
	{
		if (GameObject.FindWithTag ("Player") != null) {
			if (Float_Skill[2] <= Float_Skill_Stream[2]) {
				GameObject.FindWithTag ("Player").SendMessage ("Skill_custom");
				Float_Skill_Stream [2] = 0;
				Instantiate (IngameEffectManager.instance.OB_EF [4], Pos_SkillEf.position, transform.rotation);
				StartCoroutine ("WaitSkill_3");
			}
		}
	}
	IEnumerator WaitSkill_3()
	{
		yield return new WaitForSeconds (Float_Skill_DelayTime[2]);
		JS_OBJECT.SendMessage ("SkillState_Num", 2);
		StateSkillNum = 2;
		if (PlayerObPos) {
			Instantiate (InGame_ItemManager.instance.SkillObject [SkillNum [2]], PlayerObPos.transform.position, PlayerObPos.transform.rotation);
		}
	}

	/// <summary>
	/// Drinks only when the Player exists, the potion cooldown has passed, a potion is held and HP
	/// is below max. The heal is a percentage of MAX_HP from upgrade entry 3 with integer division:
	/// 250 HP at 30 percent heals 75.
	/// </summary>
	void Potion()
	{
		if (GameObject.FindWithTag ("Player") != null) {
			if (Float_Skill [3] <= Float_Skill_Stream [3]) {
				if (Singleton<DataManager>.Instance.gameData.PotionHave > 0) {
					if (GameScript.MAX_HP > GameScript.HP) {
						int PotionUP_Persent = DataBaseScript.instance.DataGet_Upgrade_Data (3);
						int PotionHealAmount = GameScript.MAX_HP * PotionUP_Persent / 100;
						Instantiate (IngameEffectManager.instance.OB_EF [1], PlayerObPos.transform.position, transform.rotation);
						PlayerOb.SendMessage ("PotionEat", PotionHealAmount, SendMessageOptions.DontRequireReceiver);
						Singleton<DataManager>.Instance.gameData.PotionHave -=1;
						Float_Skill_Stream [3] = 0;
						IngameEffectManager.instance.PlayAudioEffect (7);
					} else {
					}
				} else {
				}
			}
		}
	}

	/// <summary>
	/// Needs a full charge; empties it and records the skill-effect position, where the ultimate
	/// object appears one second later.
	/// </summary>
	void toult()
	{
		if (GameObject.FindWithTag ("Player") != null) {
			if (GameScript.Ult_Max <= GameScript.instance.Ult_Stream) {
				GameObject.FindWithTag ("Player").SendMessage ("Skill_custom");
				GameScript.instance.Ult_Stream=0;
				Instantiate (IngameEffectManager.instance.OB_EF [4], Pos_SkillEf.position, transform.rotation);
				Pos_Ult_Go = Pos_SkillEf.position; 
				StartCoroutine ("WaitSkill_Ult");
			}
		}
	}
	IEnumerator WaitSkill_Ult()
	{
		///스킬 딜레이동안 플레이어 위치를 미리 받는것...
		Instantiate (ResourseManager.instance.EF_CHARGE [0], PlayerObPos.transform.position, transform.rotation);
		// The ultimate spawns at the position captured at the button press, but with the player's
		// rotation at spawn time.
		yield return new WaitForSeconds (1);
		if (PlayerObPos) {
			Instantiate (InGame_ItemManager.instance.Skill_Ult, Pos_Ult_Go, PlayerObPos.transform.rotation);
		}
	}
	/// <summary>
	/// Heals a percentage of MAX_HP through the player's PotionEat handler with the same integer
	/// math as Potion, but without cooldown, potion count or full-HP checks.
	/// </summary>
	public void HealSkill(int HealPersent)
	{
		int PotionHealAmount = GameScript.MAX_HP * HealPersent / 100;
		PlayerOb.SendMessage ("PotionEat", PotionHealAmount, SendMessageOptions.DontRequireReceiver);
	}
}
