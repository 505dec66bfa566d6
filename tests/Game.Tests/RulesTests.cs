/*
 * Checks the game's data tables and rule methods against values worked out by hand: weapon
 * formulas, language columns, costume and armor sums, prices, random draws and drops, experience
 * and text formats. Every test calls Boot first, then sets only the Data fields it needs and
 * compares outputs. T and D are shortcuts to the table manager and the rules singleton. Star and
 * Stars turn weapon ids into rarities, so random draws are judged by the set of stars they produce
 * and not by exact ids. Tests that format numbers or parse CSV set CultureInfo.CurrentCulture,
 * because those outputs follow it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The tables' look-ups and DataBaseScript's rules, values worked out by hand from src/Data.</summary>
	public class RulesTests : GameTest
	{
		/// <summary>
		/// The getter re-reads Instance on every use, so after each Boot it reaches whatever
		/// instance is current.
		/// </summary>
		static DataTableManager T { get { return DataTableManager.Instance; } }
		static DataBaseScript D { get { return DataBaseScript.instance; } }
		static int Star(int weapon) { return T.refWeapon[weapon].ITEM_RARITY; }
		/// <summary>
		/// Calls draw the given number of times, drops the 0 results (no weapon), and returns the
		/// distinct rarities in ascending order; two rarity-2 weapons and one 0 give just {2}.
		/// </summary>
		static IEnumerable<int> Stars(Func<int> draw, int times)
		{
			return Enumerable.Range(0, times).Select(_ => draw()).Where(w => w != 0).Select(Star).Distinct().OrderBy(s => s);
		}

		[Fact]
		public void Lookups_WeaponFormula_LanguageColumns_Names_AndEveryTextIdTheCodeAsksFor()
		{
			Boot();
			Assert.Equal(75f, T.GetWeaponData(10, 2)[0], 3);   // 25 + 25*10*0.1*2
			Assert.Equal(0.8f, T.GetWeaponData(10, 2)[1]);
			Assert.Equal(850f, T.GetWeaponData(3, 50)[0], 3);  // 340 + 340*3*0.1*5
			// The second argument is a table key: 50 is found, 51 throws, so nothing clamps it.
			Assert.Throws<KeyNotFoundException>(() => T.GetWeaponData(1, 51));

			// Row 9999 holds each column's own code, so Language pref i must return cols[i]; this
			// order is the column order the look-ups use for 0 to 9.
			string[] cols = { "en", "ko", "jp", "cn", "ti", "in", "ru", "vi", "po", "ge" };
			T.refLanguage[9999] = new RefLanguage { EN = "en", KO = "ko", JP = "jp", CN = "cn", TI = "ti", IN = "in", RU = "ru", VI = "vi", PO = "po", GE = "ge" };
			T.refName[9999] = new RefName { EN = "en", KO = "ko", JP = "jp", CN = "cn", TI = "ti", IN = "in", RU = "ru", VI = "vi", PO = "po", GE = "ge" };
			for (int i = 0; i < 10; i++) {
				PlayerPrefs.SetInt("Language", i);
				Assert.Equal(cols[i], T.GetLanguageData(9999));
				Assert.Equal(cols[i], T.GetNameData(9999));
			}
			// One past the last column gives an empty string from both look-ups instead of
			// throwing.
			PlayerPrefs.SetInt("Language", 10);
			Assert.Equal("", T.GetLanguageData(9999));
			Assert.Equal("", T.GetNameData(9999));
			// Back to 0, so the following name and unlock checks read the English column.
			PlayerPrefs.SetInt("Language", 0);
			// An id with no row throws; it does not fall back to an empty string.
			Assert.Throws<KeyNotFoundException>(() => T.GetLanguageData(12345));
			Assert.Equal("Steel Spear", T.GetNameData(T.refWeapon[2].ITEM_NAME_INT));
			Assert.Equal(new[] { "[NEW]", "SKILL3", "(Flames of Fire)" }, Unlock_Lv_Manager.instance.Get_Unlock_String_By_Level(2));

			// Every name id in the tables and every text id written in src/ has its row.
			var names = T.refWeapon.Values.Select(r => r.ITEM_NAME_INT).Concat(T.refSkin.Values.Select(r => r.NAME_INT))
				.Concat(T.refShield.Values.Select(r => r.NAME_INT)).Concat(T.refHelmet.Values.Select(r => r.NAME_INT))
				.Concat(T.refWing.Values.Select(r => r.NAME_INT)).Concat(T.refCraft.Values.Select(r => r.NAME_INT))
				.Concat(T.refSkill.Values.Select(r => r.NAME_INT));
			// Fails if any name id used by the seven tables lacks a refName row.
			Assert.DoesNotContain(names, id => !T.refName.ContainsKey(id));
			string dir = AppContext.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "Program.sln"))) dir = Path.GetDirectoryName(dir);
			// Only literal integer arguments match; calls made with a variable or an expression
			// are not checked.
			var ids = Directory.GetFiles(Path.Combine(dir, "src"), "*.cs", SearchOption.AllDirectories)
				.SelectMany(f => Regex.Matches(File.ReadAllText(f), @"GetLanguageData\s*\(\s*(\d+)\s*\)").Select(m => int.Parse(m.Groups[1].Value)))
				.Distinct().ToList();
			// Guards against a wrong folder or a renamed call letting the next check pass on an
			// empty list.
			Assert.True(ids.Count > 100);
			// Each id must have a row and non-empty text in the current column, 0 here.
			Assert.DoesNotContain(ids, id => !T.refLanguage.ContainsKey(id) || T.GetLanguageData(id) == "");
		}

		[Fact]
		public void Lookups_CostumeAndEquippedSkillRows_AndCrlfCsvUnderACommaDecimalCulture()
		{
			Boot();
			// Index n reads row n+1: skin 1, shield/helmet 1 (HP 5+5, DEF 2+1, magic 0+1), wing 1.
			Assert.Equal(new[] { 0, 10, 3, 1, 5, 1, 5 }, D.DataGet_Custume_All(0, 0, 0, 0));
			Data.ShieldLv[1] = 5;   // Iron_Shield 10/5/1 grows 10% a level, truncated: 15/7/1
			Assert.Equal(new[] { 10, 25, 10, 3, 20, 5, 20 }, D.DataGet_Custume_All(2, 1, 1, 2));
			// With the default save, the equipped skills are 1, 2 and 3, in that order.
			Assert.Equal(new[] { 1, 2, 3 }, Data.SkillEquip);
			Assert.Equal(new[] { "Spin_Slash", "Triple_Arrow", "Flames_of_Fire" }, Data.SkillEquip.Select(s => T.refSkill[s].SKILL_NAME));
			Assert.Equal(800, T.refSkill[3].SKILL_COLDTIME);

			// Header skipped, columns by position; CRLF and a trailing newline read the same, and the
			// attack speed keeps its dot on a device whose decimal separator is a comma.
			var add = (AddDictionary)Delegate.CreateDelegate(typeof(AddDictionary), T, "AddDictionaryRefWeapon");
			// The header has two names but the row has 14 fields, so fields are read by position:
			// rarity 3 at index 3, attack speed 1.5 at index 5, "-" last.
			var csv = new TextAsset("ID,NAME\r\n900,Test_Blade,900,3,70,1.5,47,0,0,0,0,1,0,-\r\n");
			CultureInfo culture = CultureInfo.CurrentCulture;
			// de-DE uses a comma as its decimal separator; finally restores the culture even when
			// CSVLoad throws.
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			try { MADUtils.CSVLoad(csv, add); } finally { CultureInfo.CurrentCulture = culture; }
			Assert.Equal(3, T.refWeapon[900].ITEM_RARITY);
			// Read under de-DE rules, "1.5" would not give 1.5, so this shows the parse ignores
			// the current culture.
			Assert.Equal(1.5f, T.refWeapon[900].ITEM_ATSPEED);
			Assert.Equal("-", T.refWeapon[900].ITEM_ETC);
		}

		[Fact]
		public void Prices_PurpleBandsNeverFall_SellByStar_UpgradesGemsAndSkills()
		{
			Boot();
			int[] lv = { 0, 9, 10, 25, 69, 70, 75, 79, 80, 89, 90 };
			int[] price = { 2, 38, 60, 360, 9360, 16000, 17500, 18700, 19000, 21700, 85000 };
			foreach (int idx in new[] { 20, 21, 22 }) {
				// Ids 20, 21 and 22 share one price table for these levels.
				Assert.Equal(price, lv.Select(l => D.GetData_Price_Upgrade_Pupple(idx, l)));
				// Prices must not drop from any level to the next up to 100, including across band
				// edges such as 69 to 70 (9360 to 16000).
				for (int l = 1; l <= 100; l++)
					Assert.True(D.GetData_Price_Upgrade_Pupple(idx, l) >= D.GetData_Price_Upgrade_Pupple(idx, l - 1), idx + " at " + l);
			}
			// Id 23 gets no purple price.
			Assert.Equal(0, D.GetData_Price_Upgrade_Pupple(23, 75));

			Assert.Equal(new[] { 50, 100, 500, 1000, 2500 }, new[] { 1, 2, 16, 26, 50 }.Select(D.Get_Price_Weapon_Sell));
			Assert.Equal(new[] { 130, 320, 720, 800, 700 }, new[] { 1, 2, 16, 26, 50 }.Select((w, i) => D.DataGet_WeaponUpgrade(w, new[] { 2, 3, 4, 2, 1 }[i])));
			Assert.Equal(new[] { 450, 450, 450, 6500, 1000, 0 }, new[] { 4, 4, 4, 2, 3, 3 }.Select((l, i) => D.GetData_Price_Upgrade_Gem(i, l)));
			Data.PetLv[3] = 4;
			Assert.Equal(600, D.DataGet_Skill_UpgradePrice(3));   // 4*200/2 + 200
			Assert.Equal(100, D.DataGet_Skill_UpgradePrice(0));
			Data.UpgradeLv[2] = 5;
			// At UpgradeLv 5, slot 2 costs 2300 gold or 300 gems.
			Assert.Equal(2300, D.DataGet_Upgrade_Price(2));
			Assert.Equal(300, D.DataGet_Upgrade_Price_Gem(2));
			Data.ShieldLv[2] = 4;
			Assert.Equal(270, D.DataGet_Shd_Upgrade_Price(2));    // Dragon_Shield rarity 3: 4*60 + 30
			Assert.Equal(10, D.DataGet_Helmet_Upgrade_Price(0));
		}

		[Fact]
		public void Stats_ArmorSums_Weapon_SkillValue_AttackSpeed_AndCharms()
		{
			Boot();
			for (int i = 0; i < 8; i++) Data.ArmorLv[i] = 2;
			// HP 270+220+360+260+350+300+260+220, speed 80*5+110, crit 3*5+7, crit damage armor 7 only.
			Assert.Equal(new[] { 2240f, 510f, 22f, 7f }, D.DataGet_Armor_InforData());
			Assert.Equal(new[] { 600f, 150f, 4f, 0f, 0f }, D.DataGet_Armor(4, 3));
			Assert.Equal(11f, D.DataGet_Armor(0, 3)[4]);
			// Index 8 is past the eight armors and gives five zeros instead of throwing.
			Assert.Equal(new float[5], D.DataGet_Armor(8, 3));

			// The weapon values below are checked with this player level in place.
			Data.playerLevel = 7;
			Assert.Equal(new[] { 99f, 1.2f, 8f, 15f, 2f, 710f, 0f }, D.DataGet_Weapon(16, 4));
			Data.PetLv[2] = 3;
			Assert.Equal(32, D.DataGet_Skill_Value(2));   // 25 + 75/10
			Assert.Equal(30, D.DataGet_Skill_Value(1));
			// Each result matches 25 divided by the argument, truncated: 25/0.24 = 104.17 gives
			// 104, 25/1.2 = 20.8 gives 20.
			Assert.Equal(new[] { 104, 50, 20 }, new[] { 0.24f, 0.5f, 1.2f }.Select(D.Data_Attack_Speed_Change));

			// ab is the save's own array, so these writes are what the charm methods read.
			int[] ab = Data.Upgrade_Ability_Lv;
			ab[0] = 4; ab[20] = 10; ab[1] = 2; ab[21] = 3; ab[2] = 7; ab[22] = 5; ab[3] = 2; ab[4] = 10;
			Assert.Equal(50, D.GetData_Added_Dam_Charm());   // 4*5 + 10*3
			Assert.Equal(19, D.GetData_Added_Hp_Charm());    // 2*5 + 3*3
			Assert.Equal(12, D.GetData_Added_Def_Charm());   // 7 + 5
			// Checked with ab[3] = 2 and ab[4] = 10 set above.
			Assert.Equal(3, D.Max_Ticket_BR());
			Assert.Equal(300f, D.Max_Raid_Time());
		}

		[Fact]
		public void Draws_GiveWeaponsOfTheAllowedRarities()
		{
			Boot();
			for (int r = 1; r <= 5; r++) {
				// Second argument 51 with each rarity 1 to 5; every result must be an id from 1 to
				// 50 of exactly that rarity.
				var got = Enumerable.Range(0, 100).Select(_ => D.WeaponDraw(r, 51)).ToList();
				Assert.All(got, w => { Assert.InRange(w, 1, 50); Assert.Equal(r, Star(w)); });
				Assert.True(got.Distinct().Count() > 1);   // found by search, not the fallback
			}
			// Normal draws give rarities 1 to 3 and premium draws 2 to 4, with every listed rarity
			// appearing; a star draw of 5 gives only 5.
			Assert.Equal(new[] { 1, 2, 3 }, Stars(D.DrawNormal, 1000));
			Assert.Equal(new[] { 2, 3, 4 }, Stars(D.DrawPremium, 3000));
			Assert.Equal(new[] { 5 }, Stars(() => D.Draw_With_Star(5), 200));
		}

		[Fact]
		public void Drops_WeaponByLevelAndStage_BossCoins_AndInventoryRoom()
		{
			Boot();
			// Level 1, stage 1: 2 stars up to 501, 1 star up to 2501, else nothing.
			var low = Enumerable.Range(0, 1000).Select(_ => D.Get_Drop_Weapon_By_Lv(1, 1)).ToList();
			// At least one of the 1000 drops is empty.
			Assert.Contains(0, low);
			Assert.Equal(new[] { 1, 2 }, low.Where(w => w != 0).Select(Star).Distinct().OrderBy(s => s));
			// Level 300: top tier, 3 stars up to 900; never 4 or 5.
			var high = Enumerable.Range(0, 1000).Select(_ => D.Get_Drop_Weapon_By_Lv(300, 10)).ToList();
			Assert.Contains(0, high);
			Assert.Equal(new[] { 1, 2, 3 }, high.Where(w => w != 0).Select(Star).Distinct().OrderBy(s => s));
			// Boss coins for 7 range from 7 to 9, and all three values appear in 300 tries.
			Assert.Equal(new[] { 7, 8, 9 }, Enumerable.Range(0, 300).Select(_ => D.Get_Drop_Boss_Coin(7)).Distinct().OrderBy(c => c));

			// Inventory: the first free slot, and full as soon as slot 99 is taken.
			Assert.Equal(1, D.CheckArray_Weapon());
			for (int i = 1; i < 5; i++) Data.WeaponHave[i] = 3;
			Data.WeaponHave[6] = 3;
			// Slots 1 to 4 and 6 are filled, so the answer is the gap at 5, not the count of
			// weapons.
			Assert.Equal(5, D.CheckArray_Weapon());
			Assert.True(D.Check_Inven_Possible());
			Data.WeaponHave[99] = 2;
			// Full although slot 5 is still empty.
			Assert.False(D.Check_Inven_Possible());
		}

		[Fact]
		public void Experience_NeededGivenAndScaledByPlayerLevel()
		{
			Boot();
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;   // the formats follow the culture
			// Levels 0 and 3 need 200 and 2000 experience.
			Assert.Equal(new[] { 200, 2000 }, new[] { 0, 3 }.Select(D.Need_Exp));
			Assert.Equal(20, D.Get_Exp_by_enemy(5));
			Assert.Equal(200, D.Get_Exp_by_enemy_boss(5));
			int[] levels = { 10, 11, 20, 21, 35, 41, 51, 61, 71 };
			int[] scaled = { 60000, 30000, 30000, 6000, 1200, 300, 60, 10, 2 };
			// The lambda sets playerLevel before each call: 30000 is doubled at level 10, kept at
			// 11 and 20, and cut to 1/5, 1/25, 1/100, 1/500, 1/3000 and 1/15000 at 21, 35, 41, 51,
			// 61 and 71.
			Assert.Equal(scaled, levels.Select(l => { Data.playerLevel = l; return D.Get_Exp_by_PlayerLv(30000); }));
			Assert.Equal(1, D.Get_Exp_by_PlayerLv(130));   // floor of 1 at level 71
			// Whole percentages print without decimals; 0.125 gives two decimals, "12.50".
			Assert.Equal(new[] { "50", "100", "12.50" }, new[] { 0.5f, 1f, 0.125f }.Select(D.View_Persent_Exp_String));
		}

		[Fact]
		public void Formats_TimeGoldAndStarColours()
		{
			Boot();
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;   // the formats follow the culture
			// 3725 s is 1 h 2 min 5 s but prints "02:05", minutes and seconds only; zero and
			// negative give "0:00".
			Assert.Equal(new[] { "02:05", "01:05", "0:00", "0:00" }, new[] { 3725, 65, 0, -5 }.Select(D.SecondToTime));
			// This form keeps the hours: 40000 s is 11 h 6 min 40 s.
			Assert.Equal(new[] { "01:02:05", "11:06:40", "0:00" }, new[] { 3725, 40000, 0 }.Select(D.SecondToTime_3));
			// 2.5e9 makes the array double[] and is past int range; invariant culture groups with
			// commas.
			Assert.Equal(new[] { "0", "999", "1,234", "1,234,567", "2,500,000,000" },
				new[] { 0, 999, 1234, 1234567, 2.5e9 }.Select(D.Get_String_Number_Gold));
			// Star indexes 0 and 6 are both white.
			Assert.Equal(new[] { Color.white, Color.white, Color.green, Color.cyan, Color.red, Color.magenta, Color.white },
				Enumerable.Range(0, 7).Select(D.Get_Color_Star));
		}
	}
}
