/*
 * Runs one battle. Awake reads stage, mode and difficulty from PlayerPrefs; Start picks the weapon
 * reward and spawns the first wave; as enemies report kills, later waves spawn and the game
 * finally ends. Mode 0 takes waves from LevelDesign and mode 1 from LevelDesign_BossRaid, indexed
 * by stage. Enemies receive their level and references to this object and Main_Sc_Ob by message,
 * and call KillMon and Death_Enemy_Pos_Set back. Clear state, the reward and gold and exp totals
 * are written into GameScript.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InGame_MapManager : MonoBehaviour
{
	public static InGame_MapManager instance;

	public GameObject Main_Sc_Ob;

	public UILabel Label_Goal;

	public UILabel Label_WaveNum;
	private string String_Wave;

	public GameObject StartPosition;

	public GameObject[] EnemyPosition;

	public int GoalMonsterNumber;

	/// <summary>
	/// Kills across all waves; it is static, so Start resets it for each battle.
	/// </summary>
	public static int KilledMonster;

	public EnemyManager[] LevelDesign;

	public EnemyManager[] LevelDesign_BossRaid;

	public int NowStage = 0;
	private bool GameClear = false;

	public int Mode;
	/// <summary>
	/// MODE
	/// 0 : stage
	/// 1 : boss
	/// </summary>

	private int MaxWave;
	public int WaveNumber;
	public int WaveGoal;
	/// <summary>
	/// Kills in the current wave, reset whenever a wave spawns; the wave is cleared when this
	/// reaches WaveGoal.
	/// </summary>
	public int WaveKill;
	/// <summary>
	/// 0 : easy
	/// </summary>
	public int Difficult_Int;

	[HideInInspector]
	public int Lv_Plus;
	public int Lv_Default;

	/// <summary>
	/// Position of the last reported enemy death, where the reward weapon drops.
	/// </summary>
	public Vector3 Enemy_Death_Pos;
	/// <summary>
	/// One wave: one enemy is spawned per prefab entry, so the array length is the wave's kill
	/// goal.
	/// </summary>
	[System.Serializable]
	public class EnemyWave
	{
		public string WAVENAME;
		/// <summary>
		/// WAVE 1 , 2 3 4 5 6 ...
		/// </summary>
		public GameObject[] EnemyOb;
		/// <summary>
		/// 몹종류
		/// </summary>
		
	}

	/// <summary>
	/// One stage: the base enemy level and its waves in order.
	/// </summary>
	[System.Serializable]
	public class EnemyManager
	{
		/// <summary>
		/// 
		/// Stage 별 적용
		/// </summary>
		public string STAGENAME;

		public int EnemyLv;

		public EnemyWave[] EnemyW;
		/// <summary>
		/// WAVE 별 적용
		/// </summary>
	}

	void Awake()
	{
		instance = this;
		Difficult_Int = PlayerPrefs.GetInt("DIFFICULT");
	
		NowStage = PlayerPrefs.GetInt("STAGE");

		Mode = PlayerPrefs.GetInt("MODE");

		String_Wave = DataTableManager.Instance.GetLanguageData (170);

		// Difficulty adds levels only in stage mode: 0, 70, 140, 210 and 300 for difficulties 0 to
		// 4; other values leave Lv_Plus unchanged.
		switch(Mode){
		case 0:
			Lv_Default = LevelDesign [NowStage].EnemyLv;
			switch (Difficult_Int) {
			case 0:
				Lv_Plus = 0;
				break;
			case 1:
				Lv_Plus = (70);
				break;
			case 2:
				Lv_Plus = (70+70);
				break;
			case 3:
				Lv_Plus = (70+70+70);
				break;
			case 4:
				Lv_Plus = (70+70+70+90);
				break;
			}
			break;
		case 1:
			Lv_Default = LevelDesign_BossRaid [NowStage].EnemyLv;
			break;
		}
	}

	void Start()
	{
		// The reward is decided before the fight from the effective enemy level and stage; if that
		// yields 0, a random weapon from 1 to MaxWeaponNumber is drawn instead, and its rarity
		// later selects the drop prefab.
		GameScript.instance.GETITEM_WEAPON =DataBaseScript.instance.Get_Drop_Weapon_By_Lv(Lv_Default +Lv_Plus, NowStage);
		if (GameScript.instance.GETITEM_WEAPON != 0) {
			GameScript.instance.GETITEM_WEAPON_STAR = DataTableManager.Instance.refWeapon [GameScript.instance.GETITEM_WEAPON].ITEM_RARITY;
		} else {
			int random = DataBaseScript.instance.WeaponDraw (1, DataBaseScript.instance.MaxWeaponNumber);
			GameScript.instance.GETITEM_WEAPON = random;
			GameScript.instance.GETITEM_WEAPON_STAR = DataTableManager.Instance.refWeapon [GameScript.instance.GETITEM_WEAPON].ITEM_RARITY;
		}

		WaveNumber = 0;
		/// 최초 WAVE 선언
		CalGoalMonsterNum();
		KilledMonster = 0;
		this.GameClear = false;

		GenerateStage();
		SetUI_Once_Label ();
	}

	/// <summary>
	/// 아이템 보는 Boolean 
	/// </summary>
	void Drop_Weapon()
	{
		
		// VIEW_DROP_ITEM makes the weapon drop at most once, at the last enemy death position,
		// using the prefab for the weapon's rarity.
		if (GameScript.instance.GETITEM_WEAPON != 0) {
			if (!GameScript.instance.VIEW_DROP_ITEM) {
///아이템 드랍
				Instantiate (InGame_ItemManager.instance.Item_Weapon_Drop [GameScript.instance.GETITEM_WEAPON_STAR], Enemy_Death_Pos, transform.rotation);
				GameScript.instance.VIEW_DROP_ITEM = true;
			}
		} else {
			
		}
	}

	/// <summary>
	/// Message handlers that add to GameScript's static battle totals.
	/// </summary>
	void GETGOLD(int GETGOLDNUM)
	{
		GameScript.GetGold += GETGOLDNUM;
	}

	void GETEXP(int GETEXPNUM)
	{
		GameScript.GetExp += GETEXPNUM;
	}

	void GenerateStage()
	{
		GenerateEnemy(NowStage, 0);
	}

	/// <summary>
	/// Each enemy appears at a random EnemyPosition entry (the integer Random.Range excludes its
	/// upper bound) plus up to one unit of jitter on x and z, then receives its level, stage
	/// EnemyLv plus Lv_Plus; receivers are optional.
	/// </summary>
	void GenerateEnemy(int stage_, int wavenum_)
	{
		switch(Mode){
		case 0:
			MaxWave = LevelDesign [stage_].EnemyW.Length;
			WaveGoal = LevelDesign [stage_].EnemyW [wavenum_].EnemyOb.Length;
			break;
		case 1:
			MaxWave = LevelDesign_BossRaid [stage_].EnemyW.Length;
			WaveGoal = LevelDesign_BossRaid [stage_].EnemyW [wavenum_].EnemyOb.Length;
			break;
		}
		WaveNumber = wavenum_;
		WaveKill = 0;
		int Level_ = 0;
		switch(Mode){
		case 0:
			Level_ = LevelDesign [stage_].EnemyLv;
			break;
		case 1:
			Level_ = LevelDesign_BossRaid [stage_].EnemyLv;
			break;
		}
		Level_ += Lv_Plus;
		switch (Mode) {
		case 0:
			for (int i = 0; i < LevelDesign[stage_].EnemyW[wavenum_].EnemyOb.Length; i++) {
				int poslength = EnemyPosition.Length;
				int random = Random.Range (0, poslength);
				Vector3 posplus = new Vector3 (Random.Range (-1f, 1f), 0, Random.Range (-1f, 1f));
				GameObject ob=Instantiate (LevelDesign [stage_].EnemyW [wavenum_].EnemyOb [i], EnemyPosition [random].transform.position + posplus, transform.rotation) as GameObject;
					ob.SendMessage ("GIVELV", Level_,SendMessageOptions.DontRequireReceiver);
				ob.SendMessage ("GIVEOB_", gameObject,SendMessageOptions.DontRequireReceiver);
					ob.SendMessage ("GIVEOB_MAIN", Main_Sc_Ob,SendMessageOptions.DontRequireReceiver);
			}
			break;
		case 1:
			for (int i = 0; i < LevelDesign_BossRaid [stage_].EnemyW [wavenum_].EnemyOb.Length; i++) {
				int poslength = EnemyPosition.Length;
				int random = Random.Range (0, poslength);
				Vector3 posplus = new Vector3 (Random.Range (-1f, 1f), 0, Random.Range (-1f, 1f));
					GameObject ob=Instantiate (LevelDesign_BossRaid [stage_].EnemyW [wavenum_].EnemyOb [i], EnemyPosition [random].transform.position + posplus, transform.rotation) as GameObject;
					ob.SendMessage ("GIVELV", Level_,SendMessageOptions.DontRequireReceiver);
					ob.SendMessage ("GIVEOB_", gameObject,SendMessageOptions.DontRequireReceiver);
					ob.SendMessage ("GIVEOB_MAIN", Main_Sc_Ob,SendMessageOptions.DontRequireReceiver);
			}
			break;
		}
	}

	/// <summary>
	/// With MaxWave 3, clearing wave index 1 advances to 2, while clearing index 2 fails 3 &gt; 3
	/// and drops the reward. WaveNumber advances at once, so the label shows the next wave during
	/// the spawn delay.
	/// </summary>
	void CheckWaveClear()
	{
		if (WaveGoal <= WaveKill) {
			if (MaxWave > WaveNumber + 1) {
				WaveNumber += 1;
				StartCoroutine ("WaitMakeMon");
			} else {
				Debug.Log ("CLEAR");
				Drop_Weapon ();
			}
		} else {
		}
	}

	/// <summary>
	/// Waits 2 s, announces the new wave by its 1-based number, waits 2 s more, then spawns it.
	/// </summary>
	IEnumerator WaitMakeMon()
	{

		yield return new WaitForSeconds (2);
		EffectManager.instance.SystemMessage ((WaveNumber+1) + " "+DataTableManager.Instance.GetLanguageData (170), 5);
		yield return new WaitForSeconds (2);
		GenerateEnemy (NowStage, WaveNumber);
	}

	public void Death_Enemy_Pos_Set(Vector3 pos_get_e)
	{
		Enemy_Death_Pos = pos_get_e;
	}

	public void KillMon()
	{
		KilledMonster += 1;
		WaveKill += 1;
		CheckWaveClear();
	}

	/// <summary>
	/// Counts every prefab entry across the stage's waves, so waves of 3, 4 and 5 give 12;
	/// CheckGameClear compares total kills against it.
	/// </summary>
	void CalGoalMonsterNum()
	{
		GoalMonsterNumber = 0;
		int MayGetKilled = 0;
		switch(Mode){
		case 0:
			for (int w = 0; w < LevelDesign [NowStage].EnemyW.Length; w++) {
				for (int me = 0; me < LevelDesign [NowStage].EnemyW [w].EnemyOb.Length; me++) {
					MayGetKilled += 1;
				}
			}
			break;
		case 1:
			for (int w = 0; w < LevelDesign_BossRaid [NowStage].EnemyW.Length; w++) {
				for (int me = 0; me < LevelDesign_BossRaid [NowStage].EnemyW [w].EnemyOb.Length; me++) {
					MayGetKilled += 1;
				}
			}
			break;
		}
		GoalMonsterNumber = MayGetKilled;

		Debug.Log ("GOAL = " + GoalMonsterNumber);
	}

	private void Update()
	{
		CheckGameClear ();
		SetUI_Stream_Label ();
	}

	void SetUI_Once_Label()
	{
		
	}

	/// <summary>
	/// WaveNumber 1 with MaxWave 3 shows the localized wave text followed by 2/3.
	/// </summary>
	void SetUI_Stream_Label()
	{
		Label_WaveNum.text = String_Wave +" "+ (WaveNumber + 1) +"/"+MaxWave;
		Label_Goal.text = WaveKill + " / " + WaveGoal;
	}

	/// <summary>
	/// Checked every frame; the GameClear flag keeps Game_Clear from starting more than once.
	/// </summary>
	void CheckGameClear()
	{
		if (GoalMonsterNumber <= KilledMonster) {
			if (!GameClear) {
				StartCoroutine ("Game_Clear");
				this.GameClear = true;
			}
		}
	}

	/// <summary>
	/// Sets GameState 5, calls toclear after 1 s, then sets GameState 10 five seconds later.
	/// </summary>
	IEnumerator Game_Clear() {
		GameScript.instance.GameState = 5;
		yield return new WaitForSeconds (1);
		GameScript.instance.toclear ();
		yield return new WaitForSeconds (5);
		GameScript.instance.GameState = 10;
	}
	///GAME END

	public void OutItemMake(float[] get_pos_goldnum)
	{
		// The array packs x, y, z and a prefab index; the item spawns two units above y and the
		// index is truncated to an int.
		Vector3 spos;
		spos.x = get_pos_goldnum [0];
		spos.y = get_pos_goldnum [1]+2;
		spos.z = get_pos_goldnum [2];

		int GetO = (int)get_pos_goldnum [3];

		Instantiate (InGame_ItemManager.instance.ItemObject [GetO], spos, transform.rotation);
	}

	public void OutItemBook(float[] get_book_float)
	{
		// Same packing as OutItemMake, spawning from ItemBook instead.
		Vector3 spos;
		spos.x = get_book_float [0];
		spos.y = get_book_float [1]+2;
		spos.z = get_book_float [2];

		int GetO = (int)get_book_float [3];

		Instantiate (InGame_ItemManager.instance.ItemBook [GetO], spos, transform.rotation);
	}
}
