/*
 * Drives the stage pickers and battles through the host's text commands and checks the results in
 * scene names, PlayerPrefs, GameData and on-screen labels. Each test boots a save, through
 * BootWith when it first needs changed data, then sends messages, key presses and timed runs.
 * Battle is the shared way into a fight: it writes MODE and STAGE as the pickers do, loads the
 * loading scene and expects 7_Game after 1.5 seconds. Obj and Script search PlayerLoop.Objects, so
 * they see only live objects of the running scenes, never prefabs, and Obj throws when no object
 * has that name.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class BattleTests : GameTest
	{
		/// <summary>
		/// Read on every use, so after a reboot or a new scene it returns the current
		/// GameScript.instance, not one captured earlier.
		/// </summary>
		static GameScript G { get { return GameScript.instance; } }
		static GameObject Obj(string name) { return PlayerLoop.Objects.First(g => g.name == name); }
		/// <summary>
		/// Keys never written read as 0 through GetInt's default, so a missing key and a stored 0
		/// look the same here.
		/// </summary>
		static int[] Prefs(params string[] keys) { return keys.Select(k => PlayerPrefs.GetInt(k)).ToArray(); }

		/// <summary>Starts a battle as the pickers leave it: mode and stage in PlayerPrefs, then the loading scene.</summary>
		void Battle(int stage, int mode = 0)
		{
			PlayerPrefs.SetInt("MODE", mode);
			PlayerPrefs.SetInt("STAGE", stage);
			Load("8_Loading_togame");
			// At the default frame time of 1/30 s this is Math.Round(1.5 * 30) = 45 frames; the
			// loading scene is expected to switch to 7_Game on its own within them.
			Do("run 1.5");
			Assert.Equal("7_Game", Scene);
		}

		[Fact]
		public void Select_NormalUnlocksAt150_PagesTurn_AndStageStarts()
		{
			// A Maxstageclear of 150 is expected to open difficulty 1 but not 2: for Dif1 the lock
			// button is hidden and its collider enabled, for Dif2 the reverse.
			BootWith(d => d.Maxstageclear = 150);
			PlayerPrefs.SetInt("MODE", 1);
			Load("15_Select");
			Assert.False(Obj("Lock_Btn_Dif1").activeSelf);
			Assert.True(Obj("Lock_Collider_Dif1").GetComponent<BoxCollider>().enabled);
			Assert.True(Obj("Lock_Btn_Dif2").activeSelf);
			Assert.False(Obj("Lock_Collider_Dif2").GetComponent<BoxCollider>().enabled);
			Do("send SelectMap_New toright_w");
			Assert.Equal("(2/3)", Script<SelectMap_New>().Label_Numb_Now.text);
			Do("send SelectMap_New SetDifficult 1");
			Do("send SelectMap_New gostage 3");
			Assert.Equal("8_Loading_togame", Scene);
			// MODE was set to 1 before the scene loaded, so reading 0 here shows the normal-stage
			// start writes the mode as well as STAGE and DIFFICULT.
			Assert.Equal(new[] { 0, 3, 1 }, Prefs("MODE", "STAGE", "DIFFICULT"));
			Do("run 1.5");
			Assert.Equal("7_Game", Scene);
			Assert.Equal(3, InGame_MapManager.instance.NowStage);
			Assert.Equal(70, InGame_MapManager.instance.Lv_Plus);
		}

		[Fact]
		public void Select_BossRaidSpendsTicket_NoTicketOrFullInventoryStays()
		{
			Boot();
			Load("15_Select");
			Do("send SelectMap_New gostage_boss 2");
			Assert.Equal("8_Loading_togame", Scene);
			Assert.Equal(new[] { 1, 2 }, Prefs("MODE", "STAGE"));
			// Booting again on the same folder reads the save back, so a RaidTicket of 0 shows the
			// boss run above spent its ticket and saved that.
			Boot();
			Assert.Equal(0, Data.RaidTicket);
			Load("15_Select");
			Do("send SelectMap_New gostage_boss 2");
			Assert.Equal("15_Select", Scene);

			Data.RaidTicket = 1;
			// A weapon in slot 99 stands for a full inventory: both the boss and the normal start
			// must then stay on 15_Select, show the message and keep the ticket.
			Data.WeaponHave[99] = 5;
			UILabel message = EffectManager.instance.Label_Message[2];
			Do("send SelectMap_New gostage_boss 2");
			Assert.Equal(1, Data.RaidTicket);
			Assert.Equal("Your inventory is full.", message.text);
			// Cleared so the next assert proves the normal start writes the message itself rather
			// than leaving the boss start's text.
			message.text = "";
			Do("send SelectMap_New gostage 1");
			Assert.Equal("Your inventory is full.", message.text);
			Assert.Equal("15_Select", Scene);
		}

		[Fact]
		public void OldPicker_SavesDifficultyAndStage_AndLoads()
		{
			Boot();
			Load("15_Select");
			Do("send Select_Script SetDifficult 2");
			Assert.Equal("Hard", Script<Select_Script>().Label_Dif.text);
			Do("send Select_Script tostart 5");
			Assert.Equal("8_Loading_togame", Scene);
			Assert.Equal(new[] { 5, 2 }, Prefs("STAGE", "DIFFICULT"));
		}

		[Fact]
		public void Battle_StatsFromWeapon_AttackButtonClears_RewardsSavedWith2x()
		{
			BootWith(d => { d.WeaponHave[0] = 2; d.WeaponLv[0] = 5; d.INAPP[4] = 1; });
			Battle(1);
			float[] wp = DataBaseScript.instance.DataGet_Weapon(2, 5);
			int costume = DataBaseScript.instance.DataGet_Custume_All(0, 0, 0, 0)[4];
			// Damage is the weapon's attack plus the costume bonus as a whole percent, with
			// integer division: an attack of 50 with a bonus of 15 gives 50 + 750 / 100 = 57.
			Assert.Equal((int)wp[0] + (int)wp[0] * costume / 100, GameScript.DAMAGE);
			Assert.Equal(GameScript.DAMAGE, Script<Player_Script>().DAMAGE);
			Assert.Equal(wp[1], Script<Player_Script>().AT_SPEED);
			// Five seconds with no attack input and no autoplay must leave every monster alive.
			Do("run 5");
			Assert.Equal(0, InGame_MapManager.KilledMonster);
			// Holding the attack button through 55 seconds is expected to clear all three waves,
			// state 10.
			Do("send bTouch OnPress true");
			Do("run 55");
			Assert.Equal(10, G.GameState);
			Do("send bTouch OnPress false");
			Assert.Equal("WAVE 3/3", InGame_MapManager.instance.Label_WaveNum.text);
			Assert.Equal("STAGE 1 CLEAR", G.Label_C_StageNum.text);
			Assert.True(GameScript.GetGold > 0);
			Assert.Equal(GameScript.GetGold * 3, Data.gold);
			Assert.Equal(GameScript.GetExp * 2, Data.playerExp);
			Assert.Equal(G.GETITEM_WEAPON, Data.WeaponHave[1]);
			Assert.True(Data.Book_Weapon[G.GETITEM_WEAPON]);
			Boot();
			Assert.Equal(1, Data.Maxstageclear);
			Assert.Equal(G.GETITEM_WEAPON, Data.WeaponHave[1]);
		}

		[Fact]
		public void Battle_EnemyHitsHurt_PotionAndAutoPotionHeal_DeathEndsGame()
		{
			BootWith(d => d.PotionHave = 3);
			Battle(1);
			Do("run 3");
			Assert.True(GameScript.HP < GameScript.MAX_HP);
			Do("send Game_Script Potion");
			Assert.Equal(GameScript.MAX_HP, GameScript.HP);
			Assert.Equal(2, Data.PotionHave);

			// A full bar is expected to make auto-potion drink the two potions left within five
			// seconds; with none left, the next two seconds of hits must lower HP again.
			G.Bar_Potion_Auto.value = 1;
			Do("send GameScript Set_AutoPotion_Float");
			Do("run 5");
			Assert.Equal(0, Data.PotionHave);
			Do("run 2");
			Assert.True(GameScript.HP < GameScript.MAX_HP);

			Do("send Player_Script Hitted 999999");
			Assert.Equal(9, G.GameState);
			Do("run 3.5");
			Assert.True(G.UI_OVER.activeSelf);
			Assert.False(InGameBgm.instance.GetComponent<AudioSource>().isPlaying);
		}

		[Fact]
		public void Battle_SkillAfterCooldown_PauseResume_AndToggles()
		{
			Boot();
			Battle(1);
			Enemy_Script e = Script<Enemy_Script>();
			// The first Skill_1 comes before its cooldown is over, so the enemy keeps full HP;
			// five seconds later the same message must hurt it.
			Do("send Game_Script Skill_1");
			Do("run 1");
			Assert.Equal(e.MAX_HP, e.HP);
			Do("run 5");
			Do("send Game_Script Skill_1");
			Do("run 1");
			Assert.True(e.HP < e.MAX_HP);

			AdMobAndroid.bannerShown = false;
			Do("key Escape");
			Do("run 0.1");
			Assert.Equal(1, G.GameState);
			Assert.Equal(0f, Time.timeScale);
			Assert.True(G.UI_PAUSE.activeSelf && AdMobAndroid.bannerShown);
			Do("key Escape");
			Assert.Equal(0, G.GameState);
			Assert.Equal(1f, Time.timeScale);
			Assert.False(AdMobAndroid.bannerShown);
			Do("pause");
			Assert.True(G.GameState == 1 && G.UI_PAUSE.activeSelf);
			Do("key Escape");

			Do("send GameScript Button_Autoplay");
			Assert.Equal(1, Script<Player_Script>().ALPHAGO);
			Assert.Equal(Color.green, G.Sprite_Auto.color);
			Do("send GameScript Button_Autopotion");
			Do("send GameScript Button_DamageText");
			Assert.Equal("BTN_OFF", G.Sprite_OnOff_AutoPotion.spriteName);
			Assert.Equal("BTN_OFF", G.Sprite_OnOff_DT.spriteName);
			Do("send GameScript Button_CamChange");
			Assert.Equal("2", G.Label_Cam_Numb.text);
			Assert.Equal(Cam_Player.instance.CamPos[1], Cam_Player.instance.transform.localPosition);
			Assert.Equal(new[] { 1, 1, 1, 1 }, Prefs("AUTOPLAY", "AUTOPOTION", "DAMTEXT", "CAM_VIEW"));
		}

		[Fact]
		public void Ultimate_LockedBelowItsLevel_ChargesThenFiresOnce()
		{
			Boot();
			Battle(1);
			Do("run 2");
			Assert.Equal(0f, G.Ult_Stream);
			Assert.True(Obj("SK_BTN_LOCK_ULT").activeSelf);

			// Level 4 is enough for the ultimate: 61 seconds fill the charge to its cap of 60.
			BootWith(d => d.playerLevel = 4);
			Battle(1);
			Do("run 61");
			Assert.Equal(60f, G.Ult_Stream);
			Assert.Contains("Label_Ult: 60 / 60", Do("show"));
			Enemy_Script e = Script<Enemy_Script>();
			Do("send Game_Script toult");
			Assert.Equal(0f, G.Ult_Stream, 1);
			Assert.Equal(e.MAX_HP, e.HP);
			Do("run 1.1");
			// Over 1.1 seconds the ultimate is expected to land exactly three hits, so with DAMAGE
			// 20 the enemy sits at MAX_HP - 60, and its effect object is gone.
			Assert.Equal(e.MAX_HP - 3 * GameScript.DAMAGE, e.HP);
			Assert.DoesNotContain(PlayerLoop.Objects, g => g.name == "Skill_Ult(Clone)");
			Do("send Game_Script toult");
			Assert.True(G.Ult_Stream < 2f);
		}

		[Fact]
		public void Battle_Next_10xRepeatCountsDownOnClear_RestartStopsIt()
		{
			Boot();
			Battle(0);
			Do("send GameScript tonext");
			Assert.Equal("8_Loading_togame", Scene);
			Assert.Equal(1, PlayerPrefs.GetInt("STAGE"));
			Do("run 1.5");
			// The repeat count of 10 is expected to drop by one on a clear while play stays in
			// 7_Game; torestart then resets it to 0.
			Do("send GameScript torestart_10x");
			Assert.Equal(10, PlayerPrefs.GetInt("play10x"));
			Do("run 1.5");
			Assert.Equal("(10 / 10)", G.Label_10x.text);
			Do("send GameScript Button_Autoplay");
			Do("run 60");
			Assert.Equal(1, Data.Maxstageclear);
			Assert.Equal("7_Game", Scene);
			Assert.Equal("(9 / 10)", G.Label_10x.text);
			Do("send GameScript torestart");
			Assert.Equal(0, PlayerPrefs.GetInt("play10x"));
			Assert.Equal("8_Loading_togame", Scene);
		}

		[Fact]
		public void BossRaidClear_ShowsBossCoinSlot_AndSavesCoins()
		{
			Boot();
			Battle(1, 1);
			Do("send GameScript Button_Autoplay");
			Do("run 60");
			Assert.Equal("BOSS RAID 1 CLEAR", G.Label_C_StageNum.text);
			Assert.True(G.UI_OB_GET_ITEMS_UP[3].activeSelf);
			Assert.True(G.GETITEM_B_COIN > 0);
			Assert.Equal(G.GETITEM_B_COIN, Data.b_coin);
			Assert.Equal(1, Data.Maxstageclear_BossRaid);
		}

		[Fact]
		public void DamageTextOverAMillion_ShowsSixNines()
		{
			Boot();
			Battle(1);
			// Any hit over a million is shown capped: six active digit renderers, all using the
			// sprite for 9.
			Script<Enemy_Script>().Hitted(1234567);
			Img_Text text = Script<Img_Text>();
			Assert.Equal(6, text.NumberRender.Count(r => r.gameObject.activeSelf));
			Assert.All(text.NumberRender.Take(6), r => Assert.Same(text.Sprite[9], r.sprite));
		}

		[Fact]
		public void Timers_VideoCooldownAndTicketRefill_KeptAcrossScenesAndBoots()
		{
			BootWith(d => { d.RaidTicket = 0; d.RaidTime = 5; });
			DataStream_PFB s = DataStream_PFB.instance;
			Load("11_Upgrade");
			Do("send Weapon_Draw ViewViedeo_weapon_2");
			Do("run 1");
			// Run 1 is 30 frames of 1/30 s, so the 600-second video cooldown should read about
			// 599.
			Assert.InRange(s.Stream_Time[2], 598.9f, 599.1f);
			Assert.Equal(0, Data.RaidTicket);
			Load("15_Select");
			Do("run 4");
			// Load's run 0.05 is Math.Round(1.5) = 2 frames and run 4 is 120 more, so about 5.07 s
			// have passed since the video and the cooldown should be near 594.93.
			Assert.InRange(s.Stream_Time[2], 594.5f, 595f);
			Assert.Equal(1, Data.RaidTicket);
			Assert.Equal(600f, s.Time_raid_T);
			Boot();
			Assert.Equal(1, Data.RaidTicket);
			Assert.InRange(DataStream_PFB.instance.Stream_Time[2], 590f, 597f);
			Assert.False(DataStream_PFB.instance.Stream_On[2]);
		}
	}
}
