using System;
using System.IO;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class LobbyTests : GameTest
	{
		/// <summary>
		/// Looked up on every use, so after a reload it finds the new script; tests keep the old
		/// one in before to prove a reload happened.
		/// </summary>
		static Lobby_Script Lobby { get { return Script<Lobby_Script>(); } }
		static EffectManager Fx { get { return EffectManager.instance; } }
		static (int, string) Answer(int type) { return (Lobby.Lobby_State, Fx.Label_Message[type].text); }

		[Fact]
		public void Lobby_LevelUpTutorial_Locks_RedIcons_Stats_Notice_TopBar_AndEscapePanel()
		{
			Boot();
			Assert.True(!Fx.UI_LVUP.activeSelf && Fx.UI_Tuto.All(t => !t.activeSelf));
			// Level 1 with 1000 exp is expected to become level 2 with 0 exp when the lobby loads,
			// which opens the level-up panel and tutorial 2 only.
			Data.playerLevel = 1; Data.playerExp = 1000; Data.gem = 1234; Data.ITEM_BOX[1] = 1;
			PlayerPrefs.SetString("NOTICE1", "Sale today");
			Load("3_Lobby");
			Assert.Equal((2, 0.0), (Data.playerLevel, Data.playerExp));
			Assert.Equal(("LV.2", "(Flames of Fire)"), (Fx.Label_LVUP.text, Fx.Label_LVUP_Unlock[2].text));
			Assert.Equal(new[] { 2 }, Enumerable.Range(0, 8).Where(i => Fx.UI_Tuto[i].activeSelf));
			Assert.True(Fx.UI_LVUP.activeSelf);
			var ui = Script<Lobby_UI_Script>();
			Assert.True(!ui.BTN_BOT_LOCKIMG_CRAFT.activeSelf && ui.BTN_BOT_COLLIDER_CRAFT.enabled);
			Assert.True(ui.BTN_BOT_LOCKIMG_SKILL.activeSelf && !ui.BTN_BOT_COLLIDER_MINE.enabled);
			Assert.True(ui.RedIcon_mShop.activeSelf && !ui.RedIcon_Mine.activeSelf);
			string show = Do("show");
			// The show dump lists labels as "name: text"; the 1234 gems must appear with a
			// thousands separator.
			foreach (string s in new[] { "PlayerLv: Lv.2", "PlayerExp: 0%", "Label_Infor1: 12", "Label_Infor4: 55%",
				"Label_Lock_Lv_Mine: Lv.4", "Label_Event: Sale today", "LABEL_GEM: 1,234" })
				Assert.Contains(s, show);

			// Cleared first so the asserts show the exit panel opening turned the banner on and
			// closing it turned the banner off.
			AdMobAndroid.bannerShown = false;
			Do("key Escape");
			Assert.True(Lobby.Lobby_State == 4 && Lobby.UI_EXIT.activeSelf && !Lobby.UI_NORMAL.activeSelf && AdMobAndroid.bannerShown);
			Do("key Escape");
			Assert.True(Lobby.Lobby_State == 0 && !Lobby.UI_EXIT.activeSelf && Lobby.UI_NORMAL.activeSelf && !AdMobAndroid.bannerShown);
		}

		[Fact]
		public void Lobby_VipGems_FacebookLikeGemsOnce_Urls_AndNavigation()
		{
			Boot(); Do("run 0.1");
			Do("send Lobby_Script toget_vip");
			Assert.True(Data.gem == 500 && !Lobby.BTN_VIP[0].activeSelf && Lobby.BTN_VIP[1].activeSelf);
			Assert.Equal("+500", Fx.Label_Gem.text);
			// Two likes with four seconds each must add only 15 gems in all, 500 + 15 = 515,
			// because the like reward is paid once.
			for (int i = 0; i < 2; i++) { Do("send Lobby_Script tolike"); Do("run 4"); }
			Assert.Equal(515, Data.gem);
			Do("send Lobby_Script tocommu");
			PlayerPrefs.SetInt("Language", 1);
			Do("send Lobby_Script tocommu");
			Do("send Lobby_Script toreview");
			// Each opened URL is compared after its first 20 characters; the two community calls
			// differ because Language is changed to 1 between them.
			Assert.Equal(new[] { "facebook", "facebook", "community", "cafe", "review" },
				Application.openedURLs.Select(u => u.Substring(20)));
			foreach (string pair in new[] { "toweapon 5_Weapon", "tochar 6_Character", "toplay 15_Select", "tomine 10_Mine",
				"toupgrade 11_Upgrade", "toarmor 12_Armor", "toskill 13_Skill", "tocraft 14_Craft", "tobook 16_Book", "tocoupon 4_Shop" }) {
				Load("3_Lobby");
				Do("send Lobby_Script " + pair.Split(' ')[0]);
				Assert.Equal(pair.Split(' ')[1], Scene);
			}
			Assert.Equal(5, PlayerPrefs.GetInt("SHOP"));
			Boot();
			Assert.True(Data.gem == 515 && Data.GET_VIP_ITEM);
		}

		[Fact]
		public void Options_MusicAndEffectsOff_FrameRate_AndLanguageReloadsLobby()
		{
			Boot(); Do("run 0.1");
			AudioSource bgm = BGM_MANAGER.instance.GetComponent<AudioSource>();
			Assert.True(bgm.isPlaying);
			Do("send Lobby_Script BTN_BGM");
			Assert.True(!bgm.isPlaying && Lobby.SPRITE_BGM.spriteName == "BTN_OFF");
			Do("send Lobby_Script BTN_BGM");
			Assert.True(bgm.isPlaying && Lobby.SPRITE_BGM.spriteName == "BTN_ON");

			// Two sounds are expected from booting; with effects switched off, pressing option
			// button 1 must add none yet still open the options panel.
			var sounds = Fx.GetComponent<AudioSource>().played;
			Assert.Equal(2, sounds.Count);
			Do("send Lobby_Script BTN_EFFECT");
			Do("send Lobby_Script Btn_Lobby_ 1");
			Assert.True(sounds.Count == 2 && Lobby.SPRITE_EFFECT.spriteName == "BTN_OFF" && Lobby.UI_OPTION.activeSelf);

			Do("send Lobby_Script tofps 2");
			Assert.Equal(30, Application.targetFrameRate);
			Assert.Equal((Color.gray, Color.green), (Lobby.SPRITE_FPS[0].color, Lobby.SPRITE_FPS[2].color));

			Lobby_Script before = Lobby;
			// Changing the language reloads the lobby, so a new Lobby_Script must be found and the
			// choice kept in PlayerPrefs.
			Do("send Lobby_Script BTN_LANGUAGE 1");
			Do("run 0.1");
			Assert.True(Scene == "3_Lobby" && Lobby != before && PlayerPrefs.GetInt("Language") == 1);
			Assert.True(Lobby.UI_Select_Language[1].activeSelf && !Lobby.UI_Select_Language[0].activeSelf);
		}

		[Fact]
		public void CloudSave_ThenLoad_RestoresTheSavedGame_AndReloadsLobby()
		{
			Boot(); Do("run 0.1");
			Assert.True(PlayGameServices.signedIn);
			Data.gem = 77;
			// Sent straight to the script rather than through the host, so Lobby_State 5 can be
			// read before any frame runs; the save ends on the next frames.
			Lobby.SendMessage("tosave");
			Assert.Equal(5, Lobby.Lobby_State);
			Do("run 0.1");
			Assert.Equal((0, "Data Save(Complete)"), Answer(1));

			Data.gem = 5;
			Lobby_Script before = Lobby;
			Do("send Lobby_Script toload_new");
			Do("run 0.1");
			Assert.True(Data.gem == 77 && Scene == "3_Lobby" && Lobby != before);
			Boot();
			Assert.Equal(77, Data.gem);
		}

		[Fact]
		public void CloudLoad_CancelMissingAndReadError_AndSaveError_ReturnToLobby()
		{
			Boot(); Do("run 0.1");
			Do("send Lobby_Script toload_new");
			Do("run 0.1");
			Assert.Equal(0, Lobby.Lobby_State);
			Do("send Lobby_Script Btn_Lobby_ 5"); Do("send Lobby_Script load_data_new");
			Assert.Equal((0, "None_Data_Error"), Answer(2));

			// The snapshots folder is replaced by an empty file of the same name, so both reading
			// and writing snapshots fail and each path must return to Lobby_State 0 with its error
			// text.
			string folder = Path.Combine(Dir, "snapshots");
			Directory.Delete(folder, true);
			File.WriteAllText(folder, "");
			Do("send Lobby_Script Btn_Lobby_ 5"); Do("send Lobby_Script load_data_new");
			Assert.Equal((0, "Load_Error"), Answer(2));
			Do("send Lobby_Script tosave");
			Do("run 0.1");
			Assert.Equal((0, "Save_Error"), Answer(2));
		}

		[Fact]
		public void Social_ScoresAndAchievementsSentWhenSignedIn_NotWhenSignedOut()
		{
			Boot(); Do("run 0.1");
			Assert.Equal(new[] { "LEADERBOARD_ID_05:10", "LEADERBOARD_ID_06:0" }, PlayGameServices.submittedScores);
			SocialManager.instance.AchieveEnd(3);
			SocialManager.instance.RankEnd(7, 31);
			Assert.Equal(new[] { "ACHIEVEMENT_ID_03" }, PlayGameServices.unlockedAchievements);

			PlayGameServices.signedIn = false;
			SocialManager.instance.RankEnd(4, 9);
			SocialManager.instance.AchieveEnd(4);
			// Both counts stay where they were, so neither RankEnd call added a score, and nothing
			// is sent once signed out.
			Assert.Equal((2, 1), (PlayGameServices.submittedScores.Count, PlayGameServices.unlockedAchievements.Count));
			Do("send Lobby_Script toleader");
			Assert.True(PlayGameServices.signedIn);
		}

		[Fact]
		public void RewardScene_DebugScreen_AndBackButtons_ReturnToLobby()
		{
			Boot();
			RewardManager.instance.DebugText[0] = "GOLD +100";
			Load("17_Reward");
			Assert.Contains("Label_Reard0: GOLD +100", Do("show"));
			Do("key Escape");
			Assert.Equal("3_Lobby", Scene);

			Load("18_Debug");
			var log = new StringWriter();
			TextWriter console = Console.Out;
			// Debug.Log writes to the console here, so output is caught by swapping Console.Out
			// and restored in finally even when a command throws.
			Console.SetOut(log);
			try { Do("gui ITEM NAME"); Do("gui result"); Do("gui Language"); } finally { Console.SetOut(console); }
			Assert.Contains(DataTableManager.Instance.refWeapon[19].ITEM_NAME + "\n", log.ToString());
			Assert.Contains(DataTableManager.Instance.refLanguage[19].EN + "\n", log.ToString());
			Assert.Contains("dam = 28\n", log.ToString());

			foreach (string scene in new[] { "18_Debug", "5_Weapon", "10_Mine" }) {
				Load(scene);
				Do("key Escape");
				Assert.Equal("3_Lobby", Scene);
			}
			Load("16_Book");
			Do("send Button_ToScene OnClick");
			Assert.Equal("3_Lobby", Scene);
		}

		[Fact]
		public void SaveData_ThenFreshBoot_ReadsTheSameGame()
		{
			// A fractional gem count and gold far past the int range check that numbers come back
			// from the save file unrounded.
			BootWith(d => { d.gem = 1234567.5; d.gold = 1e12; d.INAPP[4] = 1; d.WeaponHave[3] = 7; d.UserName = "Ann"; });
			Assert.Equal((1234567.5, 1e12, 1, 7, "Ann"), (Data.gem, Data.gold, Data.INAPP[4], Data.WeaponHave[3], Data.UserName));
		}
	}
}
