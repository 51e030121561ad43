// Each scene's objects and the inspector values the scene would hold; what is not set here is filled
// by the engine stand-in the way an unedited scene of blank placeholders would be.
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Engine.AddScene("0_Logo", Logo);
		Engine.AddScene("Gameplay", Lobby);
		Engine.AddScene("4_Loading_togame", () => Loading<loading_togame>("Adventure"));
		Engine.AddScene("5_Loading_tolobby", () => Loading<loading_tolobby>("Gameplay"));
		Engine.AddScene("5_Loading_tolobby_move", () => Loading<loading_tolobby>("Gameplay"));
		Engine.AddScene("8_Loading_toselectmap", () => Loading<loading_tomapselect>("SelectMap"));
		Engine.AddScene("Adventure", Adventure);
		Engine.AddScene("SelectMap", SelectMap);
	}

	static T Add<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>A script that plays its clips through the AudioSource beside it.</summary>
	static T Sounding<T>(string name) where T : Component
	{
		GameObject go = new GameObject(name);
		go.AddComponent<AudioSource>();
		return go.AddComponent<T>();
	}

	/// <summary>An inspector value of a field that scripts of different classes share by name.</summary>
	static void Set(Component c, string field, object value)
	{
		c.GetType().GetField(field).SetValue(c, value);
	}

	/// <summary>The persistent managers in script-execution order, then the title that leads on.</summary>
	static void Logo()
	{
		DataManager data = Add<DataManager>("DataManager");
		data.ThisScene = "0_Logo";
		data.gameData.UserName = "";	// the scene's serialized save: the serializer keeps an empty name as "", not None
		Add<DataTableManager>("DataTableManager");
		// Sets its instance in Start: it comes before every script whose Start reads it.
		Add<DataBaseScript>("DataBaseScript");
		Add<FontManager>("FontManager");
		loading_tofirst title = Add<loading_tofirst>("Loading");
		title.NextScene = "Gameplay";
		title.Time_Next = 2;
		Check_Reset_User ban = Add<Check_Reset_User>("Check_Reset_User");
		ban.BAN_USER = new string[0];
		ban.BAN_USER_OUT = new string[0];
		Add<DataStreamManager>("DataStreamManager");
		Sounding<BGM_MANAGER>("BGM_MANAGER");
		Add<FrameManager>("FrameManager");
	}

	/// <summary>The lobby: board, lobby battle, shop, options and the managers their scripts reach.</summary>
	static void Lobby()
	{
		Shop_Script shop = Add<Shop_Script>("Shop_Script");
		shop.BTN_ONEBUY = new GameObject[13];
		shop.BTN_ONEBUY_BUYED = new GameObject[13];
		shop.GOAL_LV = new[] { 5, 10, 15, 20, 25 };
		shop.Free_Chest_Ob = Chest();
		Managers();
		Items();
		Add<Unlock_Lv_Manager>("Unlock_Lv_Manager");
		Add<Quest_Script>("Quest_Script");
		Add<Check_7>("Check_7");
		Global_GameData urls = Add<Global_GameData>("Global_GameData");
		urls.URL_REVIEW = "https://example.com/review";
		urls.URL_FACEBOOK = "https://example.com/community";
		urls.URL_NAVER = "https://example.com/cafe";
		urls.URL_MOREGAMES = "https://example.com/games";
		Add<FullAD_Ingame>("FullAD_Ingame");
		Add<Admob_Full>("Admob_Full");
		Add<Admob_Main>("Admob_Main");
		Add<Admob_Video>("Admob_Video");	// after FullAD_Ingame: its Awake reads that one's ids
		Add<Adpopcon_Listener>("Adpopcon_Listener").SENDGETGOLDOB = Add<Adpopcon_Script>("Adpopcon_Script").gameObject;
		Add<Lobby_UI_Script>("Lobby_UI_Script");
		Game_Option option = Add<Game_Option>("Game_Option");
		option.Sprite_Fps = new UISprite[2];
		option.Language_Selected = new GameObject[10];
		option.Label_AutoSkill = Add<UILabel>("Label_AutoSkill");
		option.Label_AutoSkill.gameObject.AddComponent<Set_Csv_Added>().CSVNUM = 269;	// its text, in the language's font
		Tank_Script tank = Tank();
		Battle(Add<GameScript_Lobby_Battle>("GameScript_Lobby_Battle"));
		GameScript_Lobby_RENVATEC lobby = Add<GameScript_Lobby_RENVATEC>("GameScript_Lobby_RENVATEC");
		lobby.Player_Tank = tank.gameObject;
		lobby.Player_Tank_Script = tank;
		lobby.Label_Elemental_Stone = new UILabel[6];
		lobby.TEAM_OB_STAR = Stars("TEAM_OB_STAR", 6);
		lobby.Rune_OB_STAR_Equiped = Stars("Rune_OB_STAR_Equiped", 4);
		lobby.SELECTED_OB_STAR = Stars("SELECTED_OB_STAR", 1)[0];
		lobby.UPGRADE_OB_STAR = Stars("UPGRADE_OB_STAR", 1)[0];
		lobby.Evol_OB_STAR_Now = Stars("Evol_OB_STAR_Now", 1)[0];
		lobby.Evol_OB_STAR_Next = Stars("Evol_OB_STAR_Next", 1)[0];
		lobby.Rune_Mergemon_OB_STAR = Stars("Rune_Mergemon_OB_STAR", 1)[0];
		lobby.OB_STAR_Selected_Rune = Stars("OB_STAR_Selected_Rune", 1)[0];
		lobby.Ob_Selected_Skin_Star = Stars("Ob_Selected_Skin_Star", 1)[0];
		Engine.LeaveEmpty(lobby, "OB_MM_Normal_Merge");
		// The panels that fill themselves when they open: the notice on the main screen (State_All 0);
		// in the open screen (State_All 1) the return (State_UI 9), the info tabs and the skin collection.
		lobby.UI_ALL = new GameObject[8];
		lobby.UI_ALL[0] = Panel<Lobby_Event>(null, "UI_ALL[0]");
		GameObject screen = lobby.UI_ALL[1] = new GameObject("UI_ALL[1]");
		lobby.UI_INVEN = new GameObject[10];
		lobby.UI_INVEN[9] = Panel<Lobby_Return_Data>(screen, "UI_INVEN[9]");
		lobby.UI_INVEN_INFOR = new[] { Panel<Lobby_Infor_Data>(screen, "UI_INVEN_INFOR[0]"), Panel<Lobby_Infor_Data_Property>(screen, "UI_INVEN_INFOR[1]"), Panel<Lobby_Infor_Detail>(screen, "UI_INVEN_INFOR[2]") };
		lobby.UI_INVEN_SKIN = new GameObject[4];
		lobby.UI_INVEN_SKIN[1] = Panel<Lobby_Skin_Data>(screen, "UI_INVEN_SKIN[1]");
		SkinCollection(lobby.UI_INVEN_SKIN[1]);
		Quests(lobby, screen);
		Runes(lobby, screen);
	}

	/// <summary>The rune screen (the monster screen's tab 4): in each of its four type tabs the places
	/// 1..MAX_RUNE_INVEN of that type's inventory (Btn_Rune_Inven), each showing its rune's level on its
	/// own label, named after the place.</summary>
	static void Runes(GameScript_Lobby_RENVATEC lobby, GameObject screen)
	{
		lobby.UI_INVEN_MERGEMON = new GameObject[6];
		GameObject runes = lobby.UI_INVEN_MERGEMON[4] = Child(lobby.UI_INVEN[0] = Child(screen, "UI_INVEN[0]"), "UI_INVEN_MERGEMON[4]");
		GameObject[][] inven = new GameObject[4][];
		for (int t = 0; t < 4; t++)
		{
			lobby.UI_INVEN_RUNE[t] = Child(runes, "UI_INVEN_RUNE[" + t + "]");
			inven[t] = new GameObject[49];
			for (int n = 1; n <= inven[t].Length; n++)
			{
				Btn_Rune_Inven place = Child(lobby.UI_INVEN_RUNE[t], "Rune_Inven_" + (t + 1) + "[" + n + "]").AddComponent<Btn_Rune_Inven>();
				place.Type = t;
				place.Numb = n;
				place.Label_Rune_Lv = place.gameObject.AddComponent<UILabel>();
				inven[t][n - 1] = place.gameObject;
			}
		}
		lobby.All_Rune_Inven_1 = inven[0];
		lobby.All_Rune_Inven_2 = inven[1];
		lobby.All_Rune_Inven_3 = inven[2];
		lobby.All_Rune_Inven_4 = inven[3];
	}

	/// <summary>The quest screen (State_UI 5): the repeat quests 1..9, and in its two tabs the level
	/// rewards (the levels Get_Quest_Level_Item gives for) and the discovery rewards of tiers 2..11 (tier 1's
	/// Get_Quest_Merge_Item is 0, no monster);
	/// each row's reward button claims it through Quest_Script.</summary>
	static void Quests(GameScript_Lobby_RENVATEC lobby, GameObject screen)
	{
		GameObject quest = lobby.UI_INVEN[5] = Child(screen, "UI_INVEN[5]");
		GameObject repeat = Child(quest, "UI_INVEN_QUEST[0]");
		GameObject levels = Child(repeat, "UI_INVEN_QUEST_1_MIDDLE[0]"), found = Child(repeat, "UI_INVEN_QUEST_1_MIDDLE[1]");
		lobby.UI_INVEN_QUEST = new[] { repeat };
		lobby.UI_INVEN_QUEST_1_MIDDLE = new[] { levels, found };
		for (int n = 1; n <= 9; n++) Row<Btn_Quest>(repeat, "Numb", n, "Btn_Reward", 0);
		foreach (int lv in new[] { 6, 7, 10, 15, 20, 25, 30, 35, 40, 45, 50, 55, 60, 65, 70, 75, 80, 85, 90, 95 })
			Row<Btn_Quest_Level>(levels, "Level_This", lv, "Reward_Yet", 1);
		for (int i = 2; i <= 11; i++) Row<Btn_Quest_Merge>(found, "Index_This", i, "Reward_Yet", 2);
	}

	/// <summary>The skin collection beside its bonuses: a row for each set of SkinCollect.csv shows its
	/// name with the owned count and its bonus, and an icon for each of its six skins.</summary>
	static void SkinCollection(GameObject tab)
	{
		for (int n = 1; n <= DataTableManager.Instance.refSkinCollect.Count; n++)
		{
			BTN_SkinCollect row = Child(tab, "BTN_SkinCollect_" + n).AddComponent<BTN_SkinCollect>();
			row.SCL_Numb = n;
			row.Label_Name = Child(row.gameObject, "Label_Name[" + n + "]").AddComponent<UILabel>();
			row.Label_SP_INDEX_VALUE = Child(row.gameObject, "Label_SP_INDEX_VALUE[" + n + "]").AddComponent<UILabel>();
			row.Ob_Skin = new GameObject[6];
			for (int i = 0; i < row.Ob_Skin.Length; i++)
			{
				SkinCollect_Icon icon = Child(row.gameObject, "SkinCollect_Icon").AddComponent<SkinCollect_Icon>();
				icon.Ob_Active = Child(icon.gameObject, "Ob_Active");
				icon.Label_No = Child(icon.Ob_Active, "Label_No").AddComponent<UILabel>();
				row.Ob_Skin[i] = icon.gameObject;
			}
		}
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	static void Row<T>(GameObject tab, string numbField, int numb, string buttonField, int kind) where T : Component
	{
		T row = Child(tab, typeof(T).Name + "_" + numb).AddComponent<T>();
		Set(row, numbField, numb);
		Btn_Quest_Reward button = Child(row.gameObject, buttonField).AddComponent<Btn_Quest_Reward>();
		button.Quest_Kind = kind;
		Set(row, buttonField, button.gameObject);
	}

	/// <summary>Star rows: each shows as many of its five stars as it is sent.</summary>
	static GameObject[] Stars(string name, int n)
	{
		GameObject[] stars = new GameObject[n];
		for (int i = 0; i < n; i++) stars[i] = Add<SetStar_Script>(n == 1 ? name : name + "[" + i + "]").gameObject;
		return stars;
	}

	static GameObject Panel<T>(GameObject screen, string name) where T : Component
	{
		T panel = Add<T>(name);
		if (screen != null) panel.transform.parent = screen.transform;
		return panel.gameObject;
	}

	/// <summary>The managers every play scene reaches through their instances.</summary>
	static void Managers()
	{
		EffectManager effects = Sounding<EffectManager>("EffectManager");
		effects.OB_GET_Mergemon = Popup("OB_GET_Mergemon");
		effects.OB_GET_Mergemon_With_Egg = Popup("OB_GET_Mergemon_With_Egg");
		effects.OB_GET_Mergemon_With_Evol = Popup("OB_GET_Mergemon_With_Evol");
		Sounding<EffectManager_Click>("EffectManager_Click");
		EffectManager_Game game = Add<EffectManager_Game>("EffectManager_Game");
		game.Effect_UI = Prefabs("Effect_UI", 1);
		game.Effect_UI_ALPHA = Prefabs("Effect_UI_ALPHA", 2);
		game.Effect_1 = Prefabs("Effect_1", 3);
		game.FX_DUST = Prefabs("FX_DUST", 1);
		Add<UIEF_W_Script>("UIEF_W_Script");
		SocialManager social = Add<SocialManager>("SocialManager");
		social.Leaderboard_ID = new[] { "power", "level", "stage", "mode0", "mode1", "mode2", "tower", "honor" };
		social.Achievement_ID = new[] { "level5", "level10", "level15", "level20", "level25" };
		Add<UnityAds_RENVATEC>("UnityAds_RENVATEC");
	}

	/// <summary>A "new mergemon" popup: it shows the monster it is sent and its grade in a star row;
	/// a tap (Get_Mergemon_Script DesThis) closes it.</summary>
	static GameObject Popup(string name)
	{
		GameObject popup = Engine.Prefab(name);
		GameObject stars = new GameObject("OB_STAR");
		stars.transform.parent = popup.transform;
		stars.AddComponent<SetStar_Script>();
		popup.AddComponent<Get_Mergemon_Script>().OB_STAR = stars;
		return popup;
	}

	/// <summary>The prefab holder: board monsters by tier and the team's monsters by index.</summary>
	static void Items()
	{
		ItemManager items = Add<ItemManager>("ItemManager");
		items.OB_Merge_Mon = new GameObject[12];
		for (int t = 1; t < items.OB_Merge_Mon.Length; t++) items.OB_Merge_Mon[t] = BoardMonster(t);
		GameObject shot = Shot<Bim_Trigger>("Bim"), skill = Shot<Bim_Trigger_Skill>("Skill");
		items.OB_PLAYER_MERGEMON = new GameObject[39];
		for (int i = 1; i < items.OB_PLAYER_MERGEMON.Length; i++) items.OB_PLAYER_MERGEMON[i] = TeamMonster(i, shot, skill);
		Fight(items);
	}

	/// <summary>The rest of the fight: enemies and bosses (tag "ENEMYMM") by index with their shot and
	/// skill, the tank's bullet by trainer, the damage numbers and the skill and passive effects.</summary>
	static void Fight(ItemManager items)
	{
		GameObject shot = Shot<Bim_Trigger_Enemy>("Bim_Enemy"), skill = Shot<Bim_Trigger_Enemy_Skill>("Skill_Enemy");
		items.OB_ENEMY_MERGEMON = Enemies("Enemy_Mergemon_", shot, skill);
		items.OB_BOSS_ENEMY_MERGEMON = Enemies("Boss_Mergemon_", shot, skill);
		items.OB_BOSS_ENEMY_GOLEM = Enemies("Boss_Golem_", shot, skill);
		items.OB_BOSS_ENEMY_GOLEM_Small = Enemies("Golem_", shot, skill);
		items.OB_BOSS_ENEMY_ANCIENT = Enemies("Boss_Ancient_", shot, skill);
		items.OB_BOSS_ENEMY_ANCIENT_Small = Enemies("Ancient_", shot, skill);
		GameObject bullet = Shot<Bim_Trigger_Skill>("Tank_Bullet");
		items.TANK_BULLET = new GameObject[51];
		for (int i = 1; i < items.TANK_BULLET.Length; i++) items.TANK_BULLET[i] = bullet;
		items.Sprite_Number = Numbers("Sprite_Number", 4);
		items.Sprite_Number_Damage = Numbers("Sprite_Number_Damage", 4);
		items.Sprite_Number_Condition = Numbers("Sprite_Number_Condition", 23);
		items.EF_PING = Prefabs("EF_PING", 1);
		items.EF_Passive = Prefabs("EF_Passive", 2);
	}

	static GameObject[] Enemies(string name, GameObject shot, GameObject skill)
	{
		GameObject[] all = new GameObject[39];
		for (int i = 1; i < all.Length; i++)
		{
			GameObject mon = all[i] = Engine.Prefab(name + i);
			mon.tag = "ENEMYMM";
			mon.AddComponent<Rigidbody2D>().isKinematic = true;
			mon.AddComponent<BoxCollider2D>();
			Enemy_Mergemon em = mon.AddComponent<Enemy_Mergemon>();
			em.BIM = shot;
			em.SKILL = skill;
			em.AttackRange = 3;	// as the team
			em.EF_CONDITION = new GameObject[em.BOOL_CONDITION.Length];
		}
		return all;
	}

	/// <summary>A floating number (DamageText_Script shows what SetTextData gives), one for each kind.</summary>
	static GameObject[] Numbers(string name, int n)
	{
		GameObject number = Engine.Prefab(name);
		number.AddComponent<DamageText_Script>();
		GameObject[] all = new GameObject[n];
		for (int i = 0; i < n; i++) all[i] = number;
		return all;
	}

	/// <summary>The tank beside the battle line: tapped (tag "TANK") it fires when charged.</summary>
	static Tank_Script Tank()
	{
		Tank_Script tank = Add<Tank_Script>("Tank");
		tank.tag = "TANK";
		tank.gameObject.AddComponent<BoxCollider2D>();
		tank.transform.position = new Vector3(-8, 1.5f, 0);
		tank.Tank_Ob_Top = new GameObject[4];
		tank.Tank_Ob_Bot = new GameObject[4];
		tank.Pos_Attack = At("Pos_Attack", -8, 1.5f);	// its bullets fly right along the line
		return tank;
	}

	/// <summary>The free chest on the board, right of where board monsters land: tapped (tag "Chest") it
	/// pays its drop, and the shop hides it for its cooldown.</summary>
	static GameObject Chest()
	{
		Free_Chest chest = Add<Free_Chest>("Free_Chest");
		chest.tag = "Chest";
		chest.gameObject.AddComponent<BoxCollider2D>();
		chest.transform.position = new Vector3(8, -9, 0);
		return chest.gameObject;
	}

	/// <summary>Blank effect prefabs (nothing of them but their look).</summary>
	static GameObject[] Prefabs(string name, int n)
	{
		GameObject[] all = new GameObject[n];
		for (int i = 0; i < n; i++) all[i] = Engine.Prefab(name + "_" + i);
		return all;
	}

	static Transform At(string name, float x, float y)
	{
		Transform t = new GameObject(name).transform;
		t.position = new Vector3(x, y, 0);
		return t;
	}

	/// <summary>A battle: its line (team from the left, enemies from the right) and its lists of the
	/// monsters it spawns, which the scene leaves empty for the battle to fill (up to 50 from the board,
	/// 6 from the team, 10 enemies and a boss).</summary>
	static void Battle(MonoBehaviour battle)
	{
		Set(battle, "Pos_P_MM", At("Pos_P_MM", -5, 0));
		Set(battle, "Pos_E_MM", At("Pos_E_MM", 5, 0));
		Set(battle, "INS_OB_IN_PLAYERMM", new GameObject[50]);
		Set(battle, "INS_OB_IN_PLAYERMM_RARE", new GameObject[6]);
		Set(battle, "INS_OB_IN_ENEMYMM", new GameObject[10]);
		Engine.LeaveEmpty(battle, "INS_OB_IN_PLAYERMM", "INS_OB_IN_PLAYERMM_RARE", "INS_OB_IN_PLAYERMM_RARE_Compo", "INS_OB_IN_ENEMYMM", "INS_OB_IN_ENEMYMM_BOSS");
	}

	/// <summary>A board monster of tier t: the lobby's raycast picks up tag "DRAG", M_Merge merges it.</summary>
	static GameObject BoardMonster(int tier)
	{
		GameObject mon = Engine.Prefab("Merge_Mon_" + tier);
		mon.tag = "DRAG";
		mon.AddComponent<BoxCollider2D>();
		mon.AddComponent<M_Merge>().Tier = tier;
		return mon;
	}

	/// <summary>A team monster: it fights in the battles (tag "PLAYERMM") with its shot and skill prefabs;
	/// the board's tiers 1..11 are merge monsters (Mix_Mon: no grade), 12 on the rare ones.</summary>
	static GameObject TeamMonster(int index, GameObject shot, GameObject skill)
	{
		GameObject mon = Engine.Prefab("Player_Mergemon_" + index);
		mon.tag = "PLAYERMM";
		mon.AddComponent<Rigidbody2D>();
		mon.AddComponent<BoxCollider2D>();
		Player_Mergemon pm = mon.AddComponent<Player_Mergemon>();
		pm.Mix_Mon = index < 12;
		pm.AttackRange = 3;	// shoots across the rows of the line (y 1 to 2.5)
		pm.BIMOB_CHOOSE = new[] { shot, shot, shot, shot, shot };
		pm.SKILLOB_CHOOSE = new[] { skill, skill, skill, skill, skill };
		pm.EF_CONDITION = new GameObject[pm.BOOL_CONDITION.Length];
		return mon;
	}

	/// <summary>A shot: a trigger collider on a body that flies along its right axis.</summary>
	static GameObject Shot<T>(string name) where T : MonoBehaviour
	{
		GameObject shot = Engine.Prefab(name);
		shot.AddComponent<Rigidbody2D>();
		shot.AddComponent<CircleCollider2D>().radius = 0.3f;
		Set(shot.AddComponent<T>(), "Speed", 500f);
		return shot;
	}

	/// <summary>A loading screen: a tip while its loader waits Time_Next seconds, then NextScene.</summary>
	static void Loading<T>(string next) where T : Component
	{
		T load = Add<T>("Loading");
		Set(load, "NextScene", next);
		Set(load, "Time_Next", 2f);
		Add<TipText>("TipText");
	}

	/// <summary>An adventure stage (mode and number from PlayerPrefs "MODE" and "STAGE_NUMB").</summary>
	static void Adventure()
	{
		Managers();
		Items();
		Add<UIEF_Battle_Script>("UIEF_Battle_Script");
		Tank_Script tank = Tank();
		GameScript_Adv_Battle battle = Add<GameScript_Adv_Battle>("GameScript_Adv_Battle");
		Battle(battle);
		battle.Pos_E_MM_Tower = At("Pos_E_MM_Tower", 5, 0);
		battle.TAMING_POS = At("TAMING_POS", 0, 1);
		GameScript_Adv_RENVATEC adv = Add<GameScript_Adv_RENVATEC>("GameScript_Adv_RENVATEC");
		adv.Player_Tank = tank.gameObject;
		adv.Player_Tank_Script = tank;
		adv.UI_Monster_Rare_Star = Stars("UI_Monster_Rare_Star", 6);
	}

	static void SelectMap()
	{
		Add<Script_Select_Area>("Script_Select_Area");
	}
}
