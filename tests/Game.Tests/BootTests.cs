/*
 * Checks start-up through the host: a fresh save reaches 3_Lobby with default equipment and a
 * USERID ending in "Player" that survives a quit and reboot. A save with 499999 gems instead boots
 * into 3_Ban, which shows the user name and an error code built from that count and plays at least
 * one video ad.
 */
using Prime31;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class BootTests : GameTest
	{
		[Fact]
		public void Boot_KeepsUserId_SetsUpNewSave_AndGoesToLobby()
		{
			Boot();
			Assert.Equal("3_Lobby", Scene);
			string id = PlayerPrefs.GetString("USERID");
			Assert.EndsWith("Player", id);
			Assert.Equal(51, DataTableManager.Instance.refWeapon.Count);
			Assert.Equal(new[] { 1, 2, 3 }, Data.SkillEquip);
			Assert.True(Data.PetHave[4]);
			Assert.Equal(1, Data.WeaponHave[0]);

			Do("quit");
			Boot();
			Assert.Equal(id, PlayerPrefs.GetString("USERID"));
		}

		[Fact]
		public void Boot_WithBannedGemCount_GoesToBanScreen_ShowingIds_AndPlaysVideo()
		{
			BootWith(d => { d.gem = 499999; d.UserName = "someone"; });
			Assert.Equal("3_Ban", Scene);
			Do("run 0.1");
			Assert.Contains("USER ID : someone", Do("show"));
			Assert.Contains("ERROR CODE 499999GGBU", Do("show"));
			Assert.True(UnityEngine.Advertisements.Advertisement.shown >= 1);
		}
	}
}
