/*
 * Drives scenes through text commands sent with Do ("send object method [arg]", "run seconds",
 * "show") and checks the save, the UI objects and the ad and plugin counters after each step.
 * Tests start from Boot or from BootWith, which edits the starting save, then mostly Load a scene.
 * Ob finds a live object by name, On tells whether it is active in the hierarchy, and Message
 * reads the Label_Message label with the given number. Click sends OnClick and then runs 0.05
 * seconds, so what the click starts, such as a scene change, can happen before the asserts. Plugin
 * callbacks are called directly to deliver coupon results.
 */
using System.Linq;
using IgaworksUnityAOS;
using Prime31;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

namespace Game.Tests
{
	public class ShopTests : GameTest
	{
		/// <summary>
		/// First throws if no object has that name.
		/// </summary>
		static GameObject Ob(string name) { return PlayerLoop.Objects.First(go => go.name == name); }
		static bool On(string name) { return Ob(name).activeInHierarchy; }
		static string Message(int type) { return Ob("Label_Message" + type).GetComponent<UILabel>().text; }
		void Click(string name) { Do("send " + name + " OnClick"); Do("run 0.05"); }

		[Fact]
		public void GoldDraw_SavesWeapon_ShowsPopupUntilClosed_ThenRefusesWithoutGoldOrRoom()
		{
			// 1000 gold is used up by one normal draw, so that draw costs 1000.
			BootWith(d => d.gold = 1000);
			Load("11_Upgrade");
			Do("send Weapon_Draw todraw_n");
			Assert.Equal(0, Data.gold);
			// The drawn weapon goes into slot 1 and is marked in the catalogue.
			int w = Data.WeaponHave[1];
			Assert.True(w > 0 && Data.Book_Weapon[w]);
			string show = Do("show");
			Assert.Contains("Label_No: no." + w, show);
			Assert.Contains("Sprite_Star0: star_full", show);
			// Once the popup is up, SHOPUI is hidden.
			Do("run 0.05");
			Assert.False(On("SHOPUI"));
			// Closing the popup resets the draw state to 0, brings SHOPUI back and removes the
			// popup's script.
			Do("send Weapon_Draw_Item Desthis_1x");
			Assert.Equal(0, Script<Weapon_Draw>().State_WeaponDraw);
			Do("run 0.05");
			Assert.True(On("SHOPUI"));
			Assert.Null(Script<Weapon_Draw_Item>());

			Do("send Weapon_Draw todraw_n");
			Assert.Equal("Not enough gold.", Message(2));
			// With slot 99 taken, the gem draw is refused for lack of room.
			Data.WeaponHave[99] = 1;
			Do("send Weapon_Draw todraw_p");
			Assert.Equal("Your inventory is full.", Message(2));
		}

		[Fact]
		public void GemAnd10xAndChestDraws_SpendAndSaveWeapons_ChestClearsRedIcon()
		{
			// One star-3 box lights RedIcon on load.
			BootWith(d => { d.gem = 300; d.ITEM_BOX[3] = 1; d.Stream_Time[2] = 100; });
			Load("11_Upgrade");
			Assert.True(On("RedIcon"));
			Do("send Weapon_Draw todraw_p");
			// A single gem draw costs 30 of the 300 gems; the 10x draw then costs the remaining
			// 270.
			Assert.Equal(270, Data.gem);
			Assert.True(Data.WeaponHave[1] > 0);
			Do("send Weapon_Draw_Item Desthis_1x");
			Do("send Weapon_Draw todraw_p_10x");
			Assert.Equal(0, Data.gem);
			// The ten weapons fill slots 2 to 11, leaving 12 as the next free slot.
			Assert.All(Data.WeaponHave.Skip(2).Take(10), w => Assert.True(w > 1));
			Assert.Equal(0, Data.WeaponHave[12]);
			Assert.Equal(10, Do("show").Split('\n').Count(l => l.StartsWith("Label_No: no.")));
			Do("send Weapon_Draw_10x Desthis_10x");
			Assert.Equal(0, Script<Weapon_Draw>().State_WeaponDraw);
			Do("send Weapon_Draw todraw_p");
			Assert.Equal("Not enough gems.", Message(2));

			// The star-3 box is used up, puts a rarity-3 weapon into slot 12 and clears RedIcon.
			Do("send Weapon_Draw todraw_star 3");
			Assert.Equal(0, Data.ITEM_BOX[3]);
			Assert.Equal(3, DataTableManager.Instance.refWeapon[Data.WeaponHave[12]].ITEM_RARITY);
			Assert.False(On("RedIcon"));
		}

		[Fact]
		public void VideoDraw_GivesWeapon_AndStartsCooldown_TicketVideo_AddsTicket()
		{
			Boot();
			Load("11_Upgrade");
			int tickets = Data.RaidTicket;
			Do("send Weapon_Draw ViewViedeo_weapon");
			Assert.Equal(1, Advertisement.shown);
			Assert.True(Data.WeaponHave[1] > 0);
			// Video stream 1 switches off with a 600 s cooldown, and the end button shows.
			Assert.False(DataStream_PFB.instance.Stream_On[1]);
			Assert.Equal(600f, Data.Stream_Time[1], 0);
			Assert.True(On("BTN_VIDEO_WEAPON_END"));
			Do("send Weapon_Draw ViewViedeo_ticket");
			Assert.Equal(2, Advertisement.shown);
			Assert.Equal(tickets + 1, Data.RaidTicket);
			Assert.Equal("You received a Boss Raid ticket!", Message(1));
		}

		[Fact]
		public void Mine_GathersByTimeAndTaps_CollectsOnce_VideoDoubles()
		{
			Boot();
			Load("10_Mine");
			double gem = Data.gem;
			Do("send Mine_Script tostart");
			Assert.True(MineManager.Instance.Mine_Active);
			Assert.Contains("Start_Mine", Script<Mine_Script>().MinerAni.triggers);
			// 59.9 s is just short of the interval, so nothing has been gathered yet.
			Do("run 59.9");
			Assert.Equal(0, MineManager.Instance.GetGem);
			Do("send Mine_Script touch_mine");
			Assert.Equal(1, MineManager.Instance.GetGem);
			// A tap adds a gem and stores the count in the MineGem pref.
			Assert.Equal(1, PlayerPrefs.GetInt("MineGem"));
			// Collecting moves the gem into Data.gem, gives a potion, clears the pref and stops
			// the mine.
			Do("send Mine_Script GetGem");
			Assert.Equal(gem + 1, Data.gem);
			Assert.Equal(1, Data.PotionHave);
			Assert.Equal(0, PlayerPrefs.GetInt("MineGem"));
			Assert.False(MineManager.Instance.Mine_Active);

			Do("send Mine_Script tostart");
			Do("run 60");
			Do("send Mine_Script toget_video");
			Assert.Equal(1, Advertisement.shown);
			// The 60 s round gathers one gem and the video doubles it: 1 from before plus 2 gives
			// gem + 3.
			Assert.Equal(gem + 3, Data.gem);
			Assert.Equal(0, MineManager.Instance.GetGem);
		}

		[Fact]
		public void Mine_KeepsRunningAfterRestart()
		{
			Boot();
			Load("10_Mine");
			Do("send Mine_Script tostart");
			Do("run 60");
			// Saved before the second Boot, so the running mine and its count of 1 are reloaded.
			PlayerPrefs.Save();
			Boot();
			Load("10_Mine");
			Assert.True(MineManager.Instance.Mine_Active);
			Assert.Equal("1", Script<Mine_Script>().LABEL_GETGEM.text);
		}

		[Fact]
		public void MineShop_SpeedUpgrade_SpendsGold_ShortensInterval_OrShowsNotEnough()
		{
			BootWith(d => d.gold = 150);
			Load("10_Mine");
			// One upgrade costs 100 of the 150 gold and shortens the interval to 55 s; the second
			// is refused with 50 left.
			Do("send Mine_Shop upgrade_speed");
			Assert.Equal(50, Data.gold);
			Assert.Equal(1, Data.UpgradeLv[0]);
			Assert.Equal(55f, MineManager.Instance.GetInterval);
			Assert.False(On("UI_Notenough0"));
			Do("send Mine_Shop upgrade_speed");
			Assert.Equal(1, Data.UpgradeLv[0]);
			Assert.True(On("UI_Notenough0"));
			Do("send Mine_Script tolobby");
			Assert.Equal("3_Lobby", Scene);
		}

		[Fact]
		public void ShopButtons_OpenTheirTab_VideoButtonFollowsCooldown()
		{
			// A 5 s video cooldown keeps BTN_VIDEO_END up until 5 s have run.
			BootWith(d => d.Stream_Time[3] = 5);
			Click("Button_ToShop_GEM");
			Assert.Equal("4_Shop", Scene);
			// The GEM button opens tab index 1 only.
			Assert.Equal(new[] { false, true, false, false, false, false, false },
				Script<Shop_Script>().UI_Tab.Select(t => t.activeSelf));
			Assert.True(On("BTN_VIDEO_END"));
			Do("run 5");
			Assert.True(On("BTN_VIDEO"));
			Load("3_Lobby");
			Click("Button_ToShop_EVENTPACK");
			Assert.True(On("UI_Tab6"));
			Assert.False(On("UI_Tab4"));
		}

		[Fact]
		public void ShopVideo_GrantsGems_ThenWaits_LobbyIconOffUntilReady()
		{
			// Right after boot, the lobby shows the shop's red icon.
			BootWith(d => d.playerLevel = 1);
			Assert.True(Script<Lobby_UI_Script>().RedIcon_Shop.activeSelf);
			Load("4_Shop");
			double gem = Data.gem;
			Do("send Shop_Script ViewViedeo_gem");
			// One video adds 10 gems and starts a 600 s cooldown, during which the lobby icon
			// stays off.
			Assert.Equal((1, gem + 10), (Advertisement.shown, Data.gem));
			Assert.True(On("BTN_VIDEO_END") && !On("BTN_VIDEO"));
			Assert.Equal(600f, Data.Stream_Time[3], 0);
			Load("3_Lobby");
			Assert.False(Script<Lobby_UI_Script>().RedIcon_Shop.activeSelf);
		}

		[Fact]
		public void Coupon_RefusedByService_SuccessGrantsProductOrGems()
		{
			Boot();
			Load("4_Shop");
			Do("send Coupon_Test tocou");
			Assert.Equal("FAIL : coupon service is not available here", Message(8));
			// A purchase result sent straight to the shop is refused and grants nothing.
			Assert.StartsWith("refused", Do("send Shop_Script BuySuccess 4"));
			Assert.Equal(0, Data.INAPP[4]);
			// A coupon result of type 1, "2X", grants product 4; type 2, "Gem", adds its amount
			// and shows "+100 Gem".
			IgaworksUnityPluginAOS.OnSendCouponSucceed("ok", 1, "2X", 550);
			Assert.Equal(1, Data.INAPP[4]);
			double gem = Data.gem;
			IgaworksUnityPluginAOS.OnSendCouponSucceed("ok", 2, "Gem", 100);
			Assert.Equal(gem + 100, Data.gem);
			Assert.Equal("+100 Gem", Message(8));
			// After a new Boot, product 4 is still owned.
			Boot();
			Assert.Equal(1, Data.INAPP[4]);
		}

		[Fact]
		public void UpgradeButton_OpensUpgradeScreenAtItsTab()
		{
			Boot();
			Click("Button_ToUpgrade_UP3");
			Assert.Equal("11_Upgrade", Scene);
			// The UP3 button opens tab index 2 only.
			Assert.Equal(new[] { false, false, true, false },
				Script<Upgrade_Script>().UI_Tab.Select(t => t.activeSelf));
		}

		[Fact]
		public void Book_PagesCountFromOne_SelectShowsWeaponDetailsAndModel()
		{
			Boot();
			Load("16_Book");
			// Pages count from 1 of 3, and the left arrow is hidden on the first.
			Assert.Equal("1/3", Ob("Label_Index").GetComponent<UILabel>().text);
			Assert.False(On("BTN_LEFT"));
			Do("send Book_ScriptBox toright");
			Assert.Equal("2/3", Ob("Label_Index").GetComponent<UILabel>().text);
			Assert.True(On("BTN_LEFT"));
			Do("send Book_ScriptBox SelectBook 16");
			string show = Do("show");
			RefWeapon w = DataTableManager.Instance.refWeapon[16];
			Assert.Contains("Label_WeaponName: " + DataTableManager.Instance.GetNameData(w.ITEM_NAME_INT), show);
			// The damage shown is the level-0 value, truncated to int.
			Assert.Contains("Label_Damage: " + (int)DataBaseScript.instance.DataGet_Weapon(16, 0)[0], show);
			GameObject[] models = Script<Book_3DWeapon>().Weapons;
			// Only model 16 is active.
			Assert.Equal(new[] { 16 }, Enumerable.Range(0, models.Length).Where(i => models[i].activeSelf));

			// A save whose catalogue arrays are missing gets new ones before the first-run marks.
			BootWith(d => { d.Book_Weapon = null; d.Book_Artipact = null; });
			Load("16_Book");
			// The new arrays get entries 0 and 1 marked, and paging works as before.
			Assert.True(Data.Book_Weapon[0] && Data.Book_Weapon[1] && Data.Book_Artipact != null);
			Assert.Equal("1/3", Ob("Label_Index").GetComponent<UILabel>().text);
		}

		[Fact]
		public void Ads_BannerInLobby_InterstitialAfterFirstTime_NoneWhenAdFree()
		{
			Boot();
			Do("run 0.05");
			Assert.True(AdMobAndroid.bannerShown);
			// Even with PersentAds at 99, the first call shows no interstitial; the second shows
			// one.
			FullAD_InGame_PFB.instance.PersentAds = 99;
			FullAD_InGame_PFB.instance.View_Ads();
			Do("run 0.1");
			Assert.Equal(0, AdMobAndroid.interstitialsShown);
			FullAD_InGame_PFB.instance.View_Ads();
			Do("run 0.1");
			Assert.Equal(1, AdMobAndroid.interstitialsShown);

			// With the ad pref saved as 1, after a reboot no banner shows and the interstitial
			// count stays at 1.
			PlayerPrefs.SetInt("ad", 1);
			PlayerPrefs.Save();
			AdMobAndroid.bannerShown = false;
			Boot();
			Do("run 0.05");
			FullAD_InGame_PFB.instance.PersentAds = 99;
			FullAD_InGame_PFB.instance.View_Ads();
			Do("run 0.1");
			Assert.False(AdMobAndroid.bannerShown);
			Assert.Equal(1, AdMobAndroid.interstitialsShown);
		}
	}
}
