/*
 * Builds each scene by name when Program, which hands Build to PlayerLoop as its scene builder,
 * loads it. Add makes an object with its script and extra components, runs the setup lambda, and
 * then passes every MonoBehaviour on it to Fill. Fill uses reflection to give each public object
 * field that is still null or destroyed a placeholder from Placeholder, which may fill that
 * placeholder's fields in turn, down to a fixed depth. Setup runs before Fill, so the values it
 * sets are kept, and Fill only adds what is still missing.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Host
{
	/// <summary>
	/// Does the editor's part: makes each scene's objects and scripts, sets the few inspector values the
	/// game needs, and fills every other public object field with a placeholder object.
	/// </summary>
	public static class Scenes
	{
		/// <summary>
		/// Program starts here and runs up to 300 frames until this scene hands over to another.
		/// </summary>
		public const string Boot = "1_Main";
		/// <summary>A plain size for arrays the scene leaves unsized.</summary>
		const int ArraySize = 10;

		public static void Build(string scene)
		{
			// Any name without a case of its own falls to default and gets only the back buttons.
			switch (scene) {
			case Boot:
				// Table reads each CSV from a Data folder next to the program, so a missing file
				// throws while the scene is being built.
				Keep(Add<DataTableManager>("DataTableManager", t => {
					t.csv = Table("Weapon"); t.csv_Language = Table("Language"); t.csv_Name = Table("Name");
					t.csv_Skin = Table("Skin"); t.csv_Shield = Table("Shield"); t.csv_Helmet = Table("Helmet");
					t.csv_Wing = Table("Wing"); t.csv_Craft = Table("Craft"); t.csv_Skill = Table("Skill");
				}));
				Add<DataBaseScript>("DataBaseScript", d => {
					d.MaxWeaponNumber = 51; d.Weapon_UpgradeMaxLv = 50; d.Equipment_UpgradeMaxLv = 50;
					d.Shield_UpgradeMaxLv = 50; d.Helmet_UpgradeMaxLv = 50; d.Wing_UpgradeMaxLv = 50;
					d.Mine_UpgradeMaxLv = 10; d.Speacial_UpgradeMaxLv = 50; d.Potion_UpgradeMaxLv = 50;
					d.Price_Potion = 100; d.Skill_MaxLv = 50;
				});
				Add<DataStream_PFB>("DataStream_PFB");
				Keep(Add<FrameManager>("FrameManager"));
				Keep(Add<Unlock_Lv_Manager>("Unlock_Lv_Manager"));
				Keep(Add<SocialManager>("SocialManager", s => {
					// Ids pads the index to two digits, so the ids are LEADERBOARD_ID_00 to _07
					// and ACHIEVEMENT_ID_00 to _13.
					s.A_LEADER = Ids("LEADERBOARD_ID_", 8);
					s.A_ACHIEVE = Ids("ACHIEVEMENT_ID_", 14);
				}));
				Add<EffectManager>("EffectManager", e => {
					// These loops take their bounds from the field initializers (10 messages, 3
					// unlock labels, 8 tutorials, 1 not-enough popup), which already exist when
					// setup runs. Each label is made as a child of its own popup.
					for (int i = 0; i < e.UI_Message.Length; i++)
						e.Label_Message[i] = Label(e.UI_Message[i] = Popup(e, "UI_Message" + i), "Label_Message" + i);
					e.Label_Gem = Label(e.UI_Gem = Popup(e, "UI_Gem"), "Label_Gem");
					e.Label_LVUP = Label(e.UI_LVUP = Popup(e, "UI_LVUP"), "Label_LVUP");
					for (int i = 0; i < e.Label_LVUP_Unlock.Length; i++) e.Label_LVUP_Unlock[i] = Label(e.UI_LVUP, "Label_LVUP_Unlock" + i);
					for (int i = 0; i < e.UI_Tuto.Length; i++) e.UI_Tuto[i] = Popup(e, "UI_Tuto" + i);
					for (int i = 0; i < e.UI_Notenough.Length; i++) e.UI_Notenough[i] = Popup(e, "UI_Notenough" + i);
				}, typeof(AudioSource));
				Add<BGM_MANAGER>("BGM_MANAGER", null, typeof(AudioSource));
				Add<FullAD_InGame_PFB>("FullAD_InGame_PFB", f => { f.BannerAdmob = "banner"; f.InterstitalADMOB = "interstitial"; f.PersentAds = 30; });
				Add<UnityAds_Cymelix_game>("UnityAds_Cymelix_game", u => u.GameId = "game");
				Add<RewardManager>("RewardManager");
				Add<Main_Vip>("Main_Vip", v => v.URL_REVIEW_END = "https://example.com/review");
				Add<fps60>("fps60");
				Add<Main_DataReset>("Main_DataReset");
				Add<Main_Init_Data>("Main_Init_Data");
				Add<Store_Tracking>("Store_Tracking");
				// After Time_Next, this object moves the game on to the lobby, which ends
				// Program.Start's frame loop.
				Add<DataUpdata_Script>("DataUpdata_Script", d => { d.NextScene = "3_Lobby"; d.Time_Next = 1; });
				break;
			case "3_Lobby":
				Add<BGM_SET>("BGM_SET", b => b.STATE_BGM_ = BGM_SET.State_BGM.TOLOBBY);
				Add<Google_Login>("Google_Login");
				Add<Admob_Main>("Admob_Main", a => a.BannerAdmob = "banner");
				Add<Lobby_Script>("Lobby_Script", l => {
					l.URL_FACEBOOK = "https://example.com/facebook"; l.URL_COMMU = "https://example.com/community";
					l.URL_NAVER = "https://example.com/cafe";
					l.SPRITE_FPS = Array<UISprite>("SPRITE_FPS", 3); l.BTN_VIP = Array<GameObject>("BTN_VIP", 2);
				});
				Add<Lobby_UI_Script>("Lobby_UI_Script");
				Add<PlayerInfor>("PlayerInfor", p => p.SaveLv = true);
				Add<Lobby_Infor2>("Lobby_Infor2", l => l.In_Lobby = true);
				Add<Lobby_Event>("Lobby_Event");
				Add<Label_Version>("Label_Version");
				Add<WORLDSCORE>("WORLDSCORE");
				Add<UI_TOPFORM>("UI_TOPFORM");
				// Makes one button per enum value, named after that value. Setup runs inside Add
				// right away, so each button keeps its own value.
				foreach (Button_ToShop.State_Toshop s in Enum.GetValues(typeof(Button_ToShop.State_Toshop)))
					Add<Button_ToShop>("Button_ToShop_" + s, b => b.STATE_IGAWDA = s);
				foreach (Button_ToUpgrade.State_Toshop s in Enum.GetValues(typeof(Button_ToUpgrade.State_Toshop)))
					Add<Button_ToUpgrade>("Button_ToUpgrade_" + s, b => b.STATE_IGAWDA = s);
				break;
			case "3_Ban":
				Add<Banned_Id_Script>("Banned_Id_Script");
				break;
			case "4_Shop":
				Add<Shop_Script>("Shop_Script");
				Add<Coupon_Test>("Coupon_Test");
				Add<UI_TOPFORM>("UI_TOPFORM");
				Back();
				break;
			case "8_Loading_togame":
				Add<BGM_SET>("BGM_SET", b => b.STATE_BGM_ = BGM_SET.State_BGM.TOGAME);
				Add<DataUpdata_Script>("DataUpdata_Script", d => { d.NextScene = "7_Game"; d.Time_Next = 1; });
				break;
			case "9_Loading_tolobby":
				Add<BGM_SET>("BGM_SET", b => b.STATE_BGM_ = BGM_SET.State_BGM.TOLOBBY);
				Add<FullAD>("FullAD", f => { f.InterstitalADMOB = "interstitial"; f.PersentAds = 30; });
				Add<DataUpdata_Script>("DataUpdata_Script", d => { d.NextScene = "3_Lobby"; d.Time_Next = 1; });
				break;
			case "7_Game":
				BuildGame();
				break;
			case "10_Mine":
				Add<Mine_Script>("Mine_Script", m => m.EF_HIT = Prefab("EF_HIT"));
				Add<Mine_Shop>("Mine_Shop");
				Add<UIEF_P_Script>("UIEF_P_Script");
				Add<UI_TOPFORM>("UI_TOPFORM", t => t.Potion_Bool = true);
				Back();
				break;
			case "11_Upgrade":
				Add<Upgrade_Script>("Upgrade_Script");
				Add<Weapon_Draw>("Weapon_Draw", w => {
					w.Price_Normal = 1000; w.Price_Primium = 30; w.Price_Primium_10x = 270;
					w.WeaponDrawOb = Prefab("WeaponDrawOb", typeof(Weapon_Draw_Item));
					w.WeaponDrawOb_10x = Prefab("WeaponDrawOb_10x", typeof(Weapon_Draw_10x));
				});
				Add<UIEF_P_Script>("UIEF_P_Script");
				Add<UI_TOPFORM>("UI_TOPFORM", t => { t.Chest_Bool = true; t.Ticket_Bool = true; t.P_Coin_Bool = true; });
				Back();
				break;
			case "15_Select":
				Add<Map_Manager>("Map_Manager", m => {
					m.MaxStageNumber = 150;
					// Ten maps, named MAP 1 to MAP 10.
					m.MapData_Manager = new Map_Manager.MapData[ArraySize];
					for (int i = 0; i < ArraySize; i++) m.MapData_Manager[i] = new Map_Manager.MapData { MAPNAME = "MAP " + (i + 1) };
				});
				Add<SelectMap_New>("SelectMap_New", s => {
					s.Sprite_Dif = Array<UISprite>("Sprite_Dif", 5); s.Lock_Btn_Dif = Array<GameObject>("Lock_Btn_Dif", 5);
					s.Lock_Collider_Dif = Array<Collider>("Lock_Collider_Dif", 5); s.UI_W_MAP = Array<GameObject>("UI_W_MAP", 3);
					s.UI_W_IN = Array<GameObject>("UI_W_IN", 3); s.UI_IN_STAGE = Array<GameObject>("UI_IN_STAGE", 2);
					s.UI_INVEN_BOSSRAID = Array<GameObject>("UI_INVEN_BOSSRAID", 3);
				});
				Add<Select_Script>("Select_Script", s => s.Sprite_Dif = Array<UISprite>("Sprite_Dif", 5));
				Add<MapSelect_UnlockManager>("MapSelect_UnlockManager");
				Add<UI_TOPFORM>("UI_TOPFORM", t => t.Ticket_Bool = true);
				Back();
				break;
			case "16_Book":
				// Makes 51 models, Weapon0 to Weapon50, one for each index that SetWeaponSet can
				// choose. Array gives them no parent.
				Add<Book_3DWeapon>("OB_3DWEAPON", b => b.Weapons = Array<GameObject>("Weapon", 51));
				Add<Weapon_Draw_Item>("StarOb");
				Add<Book_ScriptBox>("Book_ScriptBox", b => {
					// Find only sees objects that already exist, so the two objects above must be
					// added first. If it returned null, Fill would put a new placeholder child in
					// place of the shared object.
					b.OB_3DWEAPON = Find("OB_3DWEAPON"); b.StarOb = Find("StarOb");
					b.UI_INVEN = Array<GameObject>("UI_INVEN", 3);
				});
				Back();
				break;
			case "17_Reward":
				Add<RewardScene>("RewardScene", r => r.BackScene = "3_Lobby");
				break;
			case "18_Debug":
				Add<Test>("Test", t => t.idid = 19);
				Back();
				break;
			default:
				// Screens whose scripts are not in the code: empty, with a back button.
				Back();
				break;
			}
		}

		/// <summary>The battle: the hero, an enemy prefab in every wave of every stage, and its managers.</summary>
		static void BuildGame()
		{
			Add<IngameEffectManager>("IngameEffectManager", e => {
				e.DAMAGETEXT_EF = new[] { Prefab("DamageText", typeof(DamageText_Script), typeof(Img_Text), typeof(Billboard)) };
			}, typeof(AudioSource));
			Add<InGame_ItemManager>("InGame_ItemManager", i => i.Skill_Ult = Prefab("Skill_Ult", typeof(Skill_Ult_Script)));
			Add<ResourseManager>("ResourseManager");
			Add<InGameBgm>("InGameBgm", null, typeof(AudioSource));
			// Enemy_Script looks up its target with FindWithTag("Player"), so this tag is needed.
			var player = Add<Player_Script>("Player").gameObject;
			player.tag = "Player";
			Add<Cam_Player>("Main Camera", null, typeof(Camera)).gameObject.tag = "MainCamera";
			Add<GameScript>("GameScript", g => {
				g.JS_Object = player; g.JS_PlayerOb = player;
				g.Flame_Get_Wp = Array<UISprite>("Flame_Get_Wp", 3);
				g.Star_Ob_Get_Wp = Add<Weapon_Draw_Item>("Star_Ob_Get_Wp").gameObject;
				g.BTN_ON_MODE_0 = Array<GameObject>("BTN_ON_MODE_0", 2); g.BTN_ON_MODE_1 = Array<GameObject>("BTN_ON_MODE_1", 2);
			});
			Add<Game_Script>("Game_Script", g => {
				g.JS_OBJECT = player; g.PlayerOb = player; g.PlayerObPos = player;
				g.Float_Skill = new float[4]; g.Float_Skill_Stream = new float[4];
				g.Label_Coldtime = Array<UILabel>("Label_Coldtime", 6);
			});
			// Enemy_Script is added after Prefab has returned, so Fill never reaches it, and
			// Death_Ef has to be set here by hand.
			GameObject enemy = Prefab("Enemy");
			enemy.tag = "Enemy";
			enemy.AddComponent<Enemy_Script>().Death_Ef = Prefab("Enemy_Death", typeof(Enemy_Death_Ef));
			Add<InGame_MapManager>("InGame_MapManager", m => {
				// Relies on GameScript having been added above.
				m.Main_Sc_Ob = Find("GameScript");
				// Gives 151 entries, index 0 to 150.
				m.LevelDesign = Stages(151, enemy);
				m.LevelDesign_BossRaid = Stages(31, enemy);
			});
			Add<Map_Manager>("Map_Manager", m => m.MaxStageNumber = 150);
			// The setup sets buttonkey on bTouch_Attack, and the chained call sets it again on the
			// component that GetComponent<bTouch> finds after Add has returned.
			Add<bTouch_Attack>("BTN_ATTACK", a => { a.buttonkey = "attack"; a.PlayerOb = player; }, typeof(bTouch))
				.GetComponent<bTouch>().buttonkey = "attack";
		}

		/// <summary>Stage n: enemies of level n in three waves of 1, 2 and 3 (boss raid: the same).</summary>
		static InGame_MapManager.EnemyManager[] Stages(int count, GameObject enemy)
		{
			// Stage i has enemy level max(i, 1), so stages 0 and 1 are both level 1. Stage 5, for
			// example, is level 5, and its waves of 1, 2 and 3 make six enemies, all the same
			// prefab.
			var stages = new InGame_MapManager.EnemyManager[count];
			for (int i = 0; i < count; i++) {
				var waves = new InGame_MapManager.EnemyWave[3];
				for (int w = 0; w < 3; w++) {
					waves[w] = new InGame_MapManager.EnemyWave { WAVENAME = "WAVE " + (w + 1), EnemyOb = new GameObject[w + 1] };
					for (int e = 0; e <= w; e++) waves[w].EnemyOb[e] = enemy;
				}
				stages[i] = new InGame_MapManager.EnemyManager { STAGENAME = "STAGE " + i, EnemyLv = Math.Max(i, 1), EnemyW = waves };
			}
			return stages;
		}

		/// <summary>
		/// Both buttons return to the lobby.
		/// </summary>
		static void Back()
		{
			Add<ToBackBtn>("ToBackBtn", b => b.BackScene = "3_Lobby");
			Add<Button_ToScene>("BTN_BACK", b => b.NEXTSCENE = "3_Lobby");
		}

		static TextAsset Table(string name)
		{
			return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", name + ".csv")));
		}

		static string[] Ids(string prefix, int count)
		{
			var ids = new string[count];
			for (int i = 0; i < count; i++) ids[i] = prefix + i.ToString("00");
			return ids;
		}

		static GameObject Find(string name)
		{
			// Returns the first object with this name in PlayerLoop.Objects, or null if there is
			// none.
			foreach (GameObject go in PlayerLoop.Objects) if (go.name == name) return go;
			return null;
		}

		/// <summary>A popup of owner's, hidden until the game opens it.</summary>
		static GameObject Popup(Component owner, string name)
		{
			// A GameObject placeholder made as a child of the owner's object and then hidden.
			var go = (GameObject)Placeholder(typeof(GameObject), name, owner.gameObject, 1);
			go.SetActive(false);
			return go;
		}

		/// <summary>
		/// The label gets its own object under parent, and its fields are filled from depth 1.
		/// </summary>
		static UILabel Label(GameObject parent, string name) { return (UILabel)Placeholder(typeof(UILabel), name, parent, 1); }

		static void Keep(Component c) { Object.DontDestroyOnLoad(c.gameObject); }

		/// <summary>A new object with script T (and other components), set up, then filled.</summary>
		static T Add<T>(string name, Action<T> setup = null, params Type[] others) where T : Component
		{
			// Add uses a new root object each time. Keep can then carry the object across scenes.
			var go = new GameObject(name);
			T main = go.AddComponent<T>();
			foreach (Type t in others) go.AddComponent(t);
			setup?.Invoke(main);
			foreach (Component c in go.GetComponents<MonoBehaviour>()) Fill(c, 0);
			return main;
		}

		/// <summary>A prefab asset with these scripts, filled like a scene object.</summary>
		static GameObject Prefab(string name, params Type[] scripts)
		{
			// Each script is filled at depth 0 with the prefab as owner, so its placeholders
			// become children of the prefab.
			GameObject go = PlayerLoop.Prefab(new GameObject(name));
			foreach (Type t in scripts) Fill(go.AddComponent(t), 0);
			return go;
		}

		static T[] Array<T>(string name, int size) where T : class
		{
			var array = new T[size];
			// Passing no owner makes these placeholders root objects named name0, name1 and so on.
			for (int i = 0; i < size; i++) array[i] = (T)Placeholder(typeof(T), name + i, null, 1);
			return array;
		}

		/// <summary>Gives each unassigned public object field of c a placeholder, a child of c's object.</summary>
		static void Fill(object c, int depth)
		{
			// A plain class has no object of its own, so placeholders made for its fields have no
			// parent.
			GameObject owner = (c as Component)?.gameObject;
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
				// Fields marked [HideInInspector] and readonly fields are skipped and keep their
				// values.
				if (f.IsDefined(typeof(HideInInspector)) || f.IsInitOnly) continue;
				object value = f.GetValue(c);
				Type type = f.FieldType;
				// An array field that is null is replaced by a new array of ArraySize. Every empty
				// or destroyed entry then gets a placeholder named after the field and its index.
				// For example, BGM_MANAGER.BGM becomes ten clips, BGM0 to BGM9, so the indexes 0
				// and 1 read by SetBgm both exist.
				if (type.IsArray && Fillable(type.GetElementType())) {
					var array = (Array)value ?? System.Array.CreateInstance(type.GetElementType(), ArraySize);
					for (int i = 0; i < array.Length; i++)
						if (array.GetValue(i) == null || array.GetValue(i) is Object o && o == null)
							array.SetValue(Placeholder(type.GetElementType(), f.Name + i, owner, depth + 1), i);
					f.SetValue(c, array);
				} else if (type.IsArray && value == null) {
					f.SetValue(c, System.Array.CreateInstance(type.GetElementType(), ArraySize));
				} else if (Fillable(type) && (value == null || value is Object o && o == null)) {
					f.SetValue(c, Placeholder(type, f.Name, owner, depth + 1));
				}
			}
		}

		static bool Fillable(Type t)
		{
			// A [Serializable] class counts only if it is in the global namespace. Classes from
			// System or a library, and string, are left alone.
			return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t) || t == typeof(AudioClip)
				|| t == typeof(Sprite) || (t.IsClass && t.IsDefined(typeof(SerializableAttribute)) && t.Namespace == null);
		}

		static object Placeholder(Type type, string name, GameObject owner, int depth)
		{
			// Clips and sprites are made with only a name and have no data.
			if (type == typeof(AudioClip)) return new AudioClip { name = name };
			if (type == typeof(Sprite)) return new Sprite { name = name };
			if (!typeof(Object).IsAssignableFrom(type)) {
				// Activator.CreateInstance needs a public parameterless constructor.
				object plain = Activator.CreateInstance(type);
				if (depth < 4) Fill(plain, depth);
				return plain;
			}
			var go = new GameObject(name);
			// A GameObject or Transform request returns the bare object. Collider is abstract, so
			// a BoxCollider is made in its place.
			if (owner != null) go.transform.parent = owner.transform;
			if (type == typeof(GameObject)) return go;
			if (type == typeof(Transform)) return go.transform;
			Component c = go.AddComponent(type == typeof(Collider) ? typeof(BoxCollider) : type);
			// The depth stops chains of nested placeholders. Add fills at depth 0, and its
			// placeholders are filled at 1, 2 and 3. Those made at depth 4 keep their own
			// defaults.
			if (depth < 4) Fill(c, depth);
			return c;
		}
	}
}
