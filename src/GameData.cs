/// <summary>
/// The saved game, written as JSON by DataManager. A new save is level 0 holding weapon 1.
/// </summary>
[System.Serializable]
public class GameData {
	public string UserName = string.Empty;
	public string playerName = string.Empty;

	public int playerLevel;
	public double playerExp;

	public double gem;
	public double gold;
	public double b_coin;
	public double Normal_Book;
	public double Rare_Book;
	public double Sliver_Key;
	public double Gold_Key;
	public double B_Honor;

	public int PotionHave;
	public int RaidTicket;
	public int DefTicket;
	public float RaidTime;
	public float DefTime;
	public float[] Stream_Time = new float[20];

	public int Maxstageclear;
	public int Maxstageclear_normal;
	public int Maxstageclear_hard;
	public int Maxstageclear_hell;
	public int Maxstageclear_firehell;
	public int Maxstageclear_BossRaid;

	// WeaponHave[0] is the equipped weapon; 0 marks an empty slot.
	public int[] WeaponHave = new int[100];
	public int[] WeaponLv = new int[100];
	public bool[] Book_Weapon = new bool[200];
	public bool[] Book_Artipact = new bool[200];
	public int[] material = new int[100];
	public int[] ITEM_BOX = new int[6];

	public bool[] PetHave = new bool[5];
	public int[] PetLv = new int[5];
	public int[] SkillEquip = new int[3];

	public int[] ArmorLv = new int[8];
	// Costume ids 0..2 (their table rows are id + 1).
	public int[] ShieldLv = new int[3];
	public int[] HelmetLv = new int[3];
	public int[] WingLv = new int[3];

	// 0 and 1 are the mine's speed and storage, 2..7 the gold upgrades.
	public int[] UpgradeLv = new int[8];
	// 0..4 gem upgrades, 20..22 purple upgrades.
	public int[] Upgrade_Ability_Lv = new int[23];

	// Bought products by number; 4 is the 2x reward, 7 the goal pack.
	public int[] INAPP = new int[10];
	public bool[] GOALPACK_END = new bool[4];
	public bool GET_VIP_ITEM;
	public bool[] Achivement_Clear = new bool[100];

	public GameData () {
		WeaponHave [0] = 1;
	}
}
