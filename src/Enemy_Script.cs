using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One enemy. The map manager spawns it and sends GIVELV, GIVEOB_ and GIVEOB_MAIN. It hits the
/// player at a steady pace and reports its death to the map manager once.
/// </summary>
public class Enemy_Script : MonoBehaviour {
	// Every enemy still alive, so the player can find a target without a physics query.
	public static List<Enemy_Script> Alive = new List<Enemy_Script>();

	public string EnemyName = "Monster";
	public int LEVEL;
	public int HP;
	public int MAX_HP;
	public int ATTACK;
	public int GOLD;
	// The body it leaves where it falls (a prefab with Enemy_Death_Ef).
	public GameObject Death_Ef;

	GameObject MapOb;
	GameObject MainOb;
	bool dead;
	// Seconds between two hits on the player.
	float Attack_Time = 1.5f;
	float attack_wait = 1.5f;

	void Awake () {
		GIVELV (1);
	}

	void OnEnable () {
		Alive.Add (this);
	}

	/// <summary>
	/// Figures by level: HP 50 + 20*lv, attack 5 + 2*lv, gold 5 + lv. Level 10 gives 250 HP, 25
	/// attack and 15 gold.
	/// </summary>
	void GIVELV (int lv_) {
		LEVEL = lv_;
		MAX_HP = 50 + 20 * lv_;
		HP = MAX_HP;
		ATTACK = 5 + 2 * lv_;
		GOLD = 5 + lv_;
	}

	void GIVEOB_ (GameObject ob_) {
		MapOb = ob_;
	}

	void GIVEOB_MAIN (GameObject ob_) {
		MainOb = ob_;
	}

	// Leaves the list when it dies, is hidden or its scene is unloaded.
	void OnDisable () {
		Alive.Remove (this);
	}

	public bool IsAlive () {
		return !dead && HP > 0;
	}

	/// <summary>Hits every living enemy once (the skills and the ultimate).</summary>
	public static void HitAll (int damage_) {
		// A copy, because a kill removes the enemy from the list.
		foreach (Enemy_Script e in new List<Enemy_Script> (Alive)) {
			if (e != null && e.IsAlive ()) {
				e.Hitted (damage_);
			}
		}
	}

	void Update () {
		if (dead || GameScript.instance == null || GameScript.instance.GameState != 0) {
			return;
		}
		attack_wait -= Time.deltaTime;
		if (attack_wait > 0) {
			return;
		}
		attack_wait = Attack_Time;
		GameObject player = GameObject.FindWithTag ("Player");
		if (player != null && player.GetComponent<Player_Script> () != null) {
			player.GetComponent<Player_Script> ().Hitted (ATTACK);
		}
	}

	public void Hitted (int damage_) {
		if (dead) {
			return;
		}
		HP -= damage_;

		// DAMTEXT 0 means damage numbers are on.
		if (PlayerPrefs.GetInt ("DAMTEXT") == 0 && IngameEffectManager.instance != null) {
			GameObject text = Instantiate (IngameEffectManager.instance.DAMAGETEXT_EF [0], transform.position, Quaternion.identity) as GameObject;
			text.SendMessage ("SetDamageText", damage_, SendMessageOptions.DontRequireReceiver);
		}
		if (MainOb != null) {
			MainOb.SendMessage ("SET_ENEMY_HP_BAR", new int[] { HP, MAX_HP }, SendMessageOptions.DontRequireReceiver);
			MainOb.SendMessage ("SET_ENEMY_NAME", "Lv." + LEVEL + " " + EnemyName, SendMessageOptions.DontRequireReceiver);
		}

		if (HP <= 0) {
			Death ();
		}
	}

	void Death () {
		// The flag makes the rewards and KillMon happen only once.
		dead = true;
		if (MapOb == null) {
			MapOb = InGame_MapManager.instance.gameObject;
		}
		int exp_ = DataBaseScript.instance.Get_Exp_by_enemy (LEVEL);
		if (InGame_MapManager.instance.Mode == 1) {
			exp_ = DataBaseScript.instance.Get_Exp_by_enemy_boss (LEVEL);
		}
		MapOb.SendMessage ("GETGOLD", GOLD, SendMessageOptions.DontRequireReceiver);
		MapOb.SendMessage ("GETEXP", exp_, SendMessageOptions.DontRequireReceiver);
		InGame_MapManager.instance.Death_Enemy_Pos_Set (transform.position);
		InGame_MapManager.instance.KillMon ();
		Instantiate (Death_Ef, transform.position, transform.rotation);
		Destroy (gameObject);
	}
}
