using UnityEngine;

/// <summary>
/// The hero, tagged "Player". GameScript and Game_Script fill its stats by message; it attacks
/// the nearest enemy, casts skills, drinks potions and reports its HP back to GameScript.
/// </summary>
public class Player_Script : MonoBehaviour {
	public int DAMAGE;
	public float AT_SPEED;
	public int HP;
	public int DEFENSE;
	public int EF_TYPE;
	public int CRITICAL_BONUS;
	public int CRITICAL_PER;
	public int MAGIC_CHANCE;
	public float MOVE_SPEED;
	public int ATTACK_PREFAB_NUM;
	public float[] SKILL_DAM = new float[3];
	public int ALPHAGO;

	float attack_wait;
	bool dead;

	// {damage, attack speed, hp, defense, effect type}, sent by GameScript.GETUSERDATA.
	public void GetDataAbility (float[] data_) {
		DAMAGE = (int)data_ [0];
		AT_SPEED = data_ [1];
		HP = (int)data_ [2];
		DEFENSE = (int)data_ [3];
		EF_TYPE = (int)data_ [4];
	}

	public void GetDataCritical (int bonus_) {
		CRITICAL_BONUS = bonus_;
	}

	public void GetDataCritical_Per (int per_) {
		CRITICAL_PER = per_;
	}

	public void GetDataMC (int mc_) {
		MAGIC_CHANCE = mc_;
	}

	public void GETSPEED (float speed_) {
		MOVE_SPEED = speed_;
	}

	public void GetAttackPrefabNum (int num_) {
		ATTACK_PREFAB_NUM = num_;
	}

	public void GETSKILLDAM (float[] dam_) {
		SKILL_DAM = dam_;
	}

	// 1 makes the hero attack by itself every frame it can.
	public void GOALPHAGO (int on_) {
		ALPHAGO = on_;
	}

	public void SetHp (int hp_) {
		HP = hp_;
	}

	void Update () {
		if (attack_wait > 0) {
			attack_wait -= Time.deltaTime;
		}
		if (ALPHAGO == 1) {
			TriggerAttack ();
		}
	}

	bool CanAct () {
		return !dead && GameScript.instance != null && GameScript.instance.GameState == 0;
	}

	Enemy_Script NearestEnemy () {
		Enemy_Script near = null;
		float near_dist = 0;
		foreach (Enemy_Script e in Enemy_Script.Alive) {
			if (e == null || !e.IsAlive ()) {
				continue;
			}
			float dist = Vector3.Distance (transform.position, e.transform.position);
			if (near == null || dist < near_dist) {
				near = e;
				near_dist = dist;
			}
		}
		return near;
	}

	/// <summary>
	/// One hit on the nearest living enemy, at most once every AT_SPEED seconds. A critical lands
	/// CRITICAL_PER times in 100 and adds CRITICAL_BONUS percent: 100 damage with 50 gives 150.
	/// </summary>
	public void TriggerAttack () {
		if (!CanAct () || attack_wait > 0) {
			return;
		}
		Enemy_Script target = NearestEnemy ();
		if (target == null) {
			return;
		}
		attack_wait = AT_SPEED;
		int dam = DAMAGE;
		if (Random.Range (0, 100) < CRITICAL_PER) {
			dam += DAMAGE * CRITICAL_BONUS / 100;
		}
		SetTrigger ("Attack");
		target.Hitted (dam);
		GameScript.instance.AttackedPlayer ();
	}

	/// <summary>
	/// Skill n hits every living enemy once for DAMAGE plus the skill's added damage
	/// (Game_Script.AddedSkillDamage[n], a flat amount).
	/// </summary>
	public void SkillState_Num (int n) {
		if (!CanAct ()) {
			return;
		}
		int dam = DAMAGE + (int)SKILL_DAM [n];
		Enemy_Script.HitAll (dam);
	}

	public void PotionEat (int heal_) {
		if (dead) {
			return;
		}
		HP += heal_;
		if (HP > GameScript.MAX_HP) {
			HP = GameScript.MAX_HP;
		}
		GameScript.instance.gameObject.SendMessage ("SETHP", HP, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Defense is taken off each hit, with at least 1 damage left: 100 damage against 30 defense
	/// costs 70 HP, and defense at or above the damage leaves 1.
	/// </summary>
	public void Hitted (int damage_) {
		if (!CanAct ()) {
			return;
		}
		int dam = damage_ - DEFENSE;
		if (dam < 1) {
			dam = 1;
		}
		HP -= dam;
		if (HP < 0) {
			HP = 0;
		}
		GameScript.instance.gameObject.SendMessage ("SETHP", HP, SendMessageOptions.DontRequireReceiver);
		GameScript.instance.hittedPlayer ();
		if (HP == 0) {
			// DEATH is sent only once.
			dead = true;
			GameScript.instance.gameObject.SendMessage ("DEATH", SendMessageOptions.DontRequireReceiver);
		}
	}

	public void RollingDash () {
		// Dashes half a second's worth of movement forward.
		transform.Translate (0, 0, MOVE_SPEED * 0.5f);
		SetTrigger ("Rolling");
	}

	public void Skill_custom () {
		SetTrigger ("Skill");
	}

	void SetTrigger (string name_) {
		if (GetComponent<Animator> () != null) {
			GetComponent<Animator> ().SetTrigger (name_);
		}
	}
}
