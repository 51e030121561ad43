using System;
using System.Linq;
using JsonFx.Json;
using Prime31;
using UnityEngine;
using Xunit;

/// <summary>The adventure: going to each mode, clear and fail, pause and exits, taming, the auto and skill buttons.</summary>
public class AdventureTests : GameTest
{
	static GameScript_Adv_RENVATEC Adv { get { return GameScript_Adv_RENVATEC.instance; } }
	static GameScript_Adv_Battle Battle { get { return GameScript_Adv_Battle.instance; } }

	/// <summary>A strong starter monster, 500 gems and tickets that do not refill while a test runs.</summary>
	static void Strong(DataManager.GameData save)
	{
		save.MergeMon_Grade[12] = 5; save.MergeMon_Lv[12] = 50; save.Gem = 500;
		save.Ticket_Time = new[] { 1000f, 1000f, 1000f, 1000f }; save.Ticket_Tower_Time = 1000;
	}

	/// <summary>Waits in the lobby (how long picks what the seed rolls), taps a go button, waits out the loading.</summary>
	static void Go(string tap, float lobby = 3)
	{
		Do("wait " + lobby.ToString(System.Globalization.CultureInfo.InvariantCulture));
		Do("GameScript_Lobby_RENVATEC " + tap);
		Do("wait 2.5");
	}

	static bool Made(string name) { return Engine.All().Any(go => go.name == name + "(Clone)"); }

	static string RedText { get { return Engine.All().Where(go => go.name == "Label_TextUP(Clone)").Select(go => go.GetComponent<UILabel>().text).LastOrDefault(); } }

	[Fact]
	public void EachGoButtonSavesItsModeAndStageAndOpensTheAdventure()
	{
		StartWith(Strong);
		foreach (var (tap, mode, stage) in new[] { ("togo_explore 3", 0, 3), ("togo_golem 2", 1, 2), ("togo_nazaric 4", 2, 4), ("togo_tower", 4, 2), ("togo_event 1", 3, 1) })
		{
			if (mode == 4)
				foreach (string t in new[] { "Select_UI_BATTLE_5_MIDDLE 1", "toright_tower", "toright_tower", "toleft_tower" }) Do("GameScript_Lobby_RENVATEC " + t);
			Go(tap);
			Assert.Equal(new[] { mode, stage }, new[] { Adv.GAME_MODE, Adv.GAME_NUMB });
			Do("wait 5.5");
			if (mode == 4) Assert.Equal(1, Battle.Difficult);
			Assert.Equal(mode == 3, Battle.MAX_OUT_ENEMY == 0);	// the event has no enemy table
			Do("GameScript_Adv_RENVATEC toexit");
			Do("wait 2.5");
			Assert.Equal("Gameplay", Application.loadedLevelName);
		}
		Assert.Equal(new[] { 1, 1, 1, 1 }, Saved.Ticket);
		Assert.Equal(0, Engine.Errors);
	}

	/// <summary>The reward screen shows what the battle rolled and PlayerData_Save_Adv adds it, spends the
	/// ticket, raises the best clear and reports it on the mode's board.</summary>
	[Theory]
	[InlineData("togo_explore 1", 0, 1)]
	[InlineData("togo_golem 1", 1, 1)]
	[InlineData("togo_nazaric 1", 2, 1)]
	[InlineData("togo_tower", 4, 10)]
	public void ClearingAModeSavesItsRewardsSpendsTheTicketAndRaisesTheBest(string tap, int mode, int stage)
	{
		StartWith(save => { Strong(save); save.Max_Tower[0] = 9; });
		Do("wait 2.5");
		Do("Game_Option toleader");
		Go(tap, 1.3f);
		WaitFor(() => Adv.State_UI >= 9, 30, 0.5f);
		Assert.Equal(mode == 0, Adv.UI_TAMING_CHECK.activeSelf);
		if (mode == 0) Do("GameScript_Adv_RENVATEC togiveup_taming");
		Do("wait 0.1");
		Assert.True(Adv.UI_CLEAR.activeSelf);
		DataManager.GameData save = Saved;
		int gold = Battle.GET_MAP_GOLD + Battle.GET_MAP_GOLD_PLUS;
		Assert.Equal("+" + DataBaseScript.instance.Get_String_Number_Gold(gold), Adv.Label_Get_Gold.text);
		Assert.Equal(new double[] { gold, Battle.GET_MAP_RUBY, Battle.GET_CRISTAL_3, Battle.GET_CRISTAL_4, Battle.GET_CRISTAL_5 }, new[] { save.Gold, save.Ruby, save.Cristal[3], save.Cristal[4], save.Cristal[5] });
		Assert.Equal(Battle.GET_EGGS, save.Rare_Egg.Take(6));
		int[][] runes = { save.Inven_Rune_Index_Type_1, save.Inven_Rune_Index_Type_2, save.Inven_Rune_Index_Type_3, save.Inven_Rune_Index_Type_4 };
		Assert.Equal(mode == 1 || mode == 2 ? 1 : 0, runes.Count(r => r[1] != 0 && r[1] == Adv.GetRune_Index));
		Assert.Equal(new[] { 1, 1, 1, 1 }.Select((n, i) => i == mode ? 0 : n), save.Ticket);
		Assert.Equal(mode == 4 ? 0 : 1, save.Ticket_Tower);
		Assert.Equal(stage, mode == 4 ? save.Max_Tower[0] : save.Max_Mode_Clear[mode]);
		Assert.Equal(new[] { "score " + (mode == 4 ? "tower " : "mode" + mode + " ") + stage }, PlayGameServices.Reported);
		Assert.Equal(0, Engine.Errors);
	}

	/// <summary>Enemies killed while more are still coming leave the battle running; once the boss has
	/// come and died too, the stage is cleared.</summary>
	[Fact]
	public void AStageIsNotClearedWhileItsEnemiesAreStillComing()
	{
		StartWith(Strong);
		Go("togo_explore 10");
		WaitFor(() => Battle.InBattle, 3, 0.05f);
		Action killAll = () =>
		{
			foreach (GameObject enemy in Engine.All().Where(go => go.GetComponent<Enemy_Mergemon>() != null).ToArray()) enemy.SendMessage("GetDam_Array", new float[] { 0, 10000000, 0, 0, 0 });
			Engine.Frame();
		};
		Assert.Null(Battle.INS_OB_IN_ENEMYMM_BOSS);
		killAll();
		Assert.True(Battle.InBattle);
		WaitFor(() => Battle.INS_OB_IN_ENEMYMM_BOSS != null, 5, 0.05f);
		killAll();
		Assert.Equal(new[] { Battle.MAX_OUT_ENEMY, 6 }, new[] { Battle.NOW_DEATH_ENEMY, Adv.State_UI });
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void LosingTheTeamShowsTheFailScreenAndSavesNothing()
	{
		Go("togo_explore 30");
		string before = JsonWriter.Serialize(Saved);
		WaitFor(() => Adv.UI_OVER.activeSelf, 40, 0.5f);
		Assert.Equal(before, JsonWriter.Serialize(Saved));
		Assert.Equal(0, Engine.Errors);
	}

	/// <summary>Pause holds the battle, resume or the back key goes on; both exits go through
	/// "5_Loading_tolobby", the bag's opening the lobby on the monster bag.</summary>
	[Fact]
	public void PauseResumeAndBothExitsBackToTheLobby()
	{
		StartWith(Strong);
		Go("togo_explore 1");
		WaitFor(() => Battle.InBattle, 8, 0.5f);
		Do("GameScript_Adv_RENVATEC topause");
		Assert.True(Adv.UI_PAUSE.activeSelf);
		Transform mon = Battle.INS_OB_IN_PLAYERMM_RARE[0].transform;
		float x = mon.position.x;
		Do("wait 1");
		Assert.Equal(x, mon.position.x);
		Do("back");
		Assert.True(Adv.UI_GAME.activeSelf);
		Do("back");
		Do("GameScript_Adv_RENVATEC toresume");
		Do("wait 1");
		Assert.NotEqual(x, mon.position.x);
		Do("GameScript_Adv_RENVATEC topause");
		Do("GameScript_Adv_RENVATEC toexit");
		Assert.Equal("5_Loading_tolobby", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		Go("togo_explore 1");
		Do("GameScript_Adv_RENVATEC toexit_bag");
		Do("wait 2.5");
		GameScript_Lobby_RENVATEC lobby = Find<GameScript_Lobby_RENVATEC>();
		Assert.Equal(new[] { 1, 5 }, new[] { lobby.State_All, lobby.State_Mergemon_T_Top });
		Assert.Equal(new[] { 1, 1, 1, 1 }, Saved.Ticket);
		Assert.Equal(0, Engine.Errors);
	}

	/// <summary>Clears explore 1 and opens the taming screen on the monster found.</summary>
	static void Taming(float lobby, int index)
	{
		Go("togo_explore 1", lobby);
		WaitFor(() => Adv.UI_TAMING_CHECK.activeSelf, 30, 0.5f);
		Assert.StartsWith("(No." + index + ") ", Battle.Label_Taming_MM_No.text);
		Do("GameScript_Adv_RENVATEC togo_taming");
		Assert.True(Adv.UI_TAMING_ING.activeSelf);
	}

	/// <summary>Free tries roll the catch chance (the seed misses twice at 62%); with none left a try does
	/// nothing and a video adds one; the board monster caught goes to the warehouse.</summary>
	[Fact]
	public void FreeTriesAndAVideoTryCatchABoardMonsterIntoTheWarehouse()
	{
		StartWith(Strong);
		Taming(3, 2);
		foreach (string left in new[] { "(1 / 2)", "(0 / 2)", "(0 / 2)" })
		{
			Do("GameScript_Adv_RENVATEC togo_taming_normal");
			Do("wait 4");
			Assert.True(Adv.UI_TAMING_ING.activeSelf);
			Assert.EndsWith(left, Adv.Label_Taming_Price_Free.text);
		}
		Assert.True(Adv.BTN_VIDEO_PLUS_TAMING.activeSelf);
		Do("GameScript_Adv_RENVATEC ToVideo_Taming_Plus");
		Assert.EndsWith("(1 / 2)", Adv.Label_Taming_Price_Free.text);
		Assert.False(Adv.BTN_VIDEO_PLUS_TAMING.activeSelf);
		Do("GameScript_Adv_RENVATEC togo_taming_normal");
		Do("wait 4");
		Assert.True(Adv.UI_CLEAR.activeSelf);
		Assert.Equal(new[] { 1, 500 }, new[] { Saved.MergeMon_Warehouse[2], Saved.Gem });
		Assert.Equal(0, Engine.Errors);
	}

	/// <summary>A gem try always catches: the rare No.13 found (200 gems) is unlocked at grade 1, or one
	/// more is had when owned; too few gems change nothing, and giving up leaves it.</summary>
	[Theory]
	[InlineData(500, false)]
	[InlineData(500, true)]
	[InlineData(199, false)]
	public void AGemTryCatchesARareMonsterAndGivingUpLeavesIt(int gem, bool owned)
	{
		StartWith(save => { Strong(save); save.Gem = gem; save.MergeMon_Bool[13] = owned; save.MergeMon_Grade[13] = owned ? 3 : 0; });
		Taming(9.3f, 13);
		Do("GameScript_Adv_RENVATEC togo_taming_gem");
		Do("wait 4");
		bool paid = gem >= 200;
		Assert.Equal(!paid, Adv.UI_TAMING_ING.activeSelf);
		if (!paid) Do("GameScript_Adv_RENVATEC togiveup_taming");
		Assert.True(Adv.UI_CLEAR.activeSelf);
		DataManager.GameData save = Saved;
		Assert.Equal(paid ? gem - 200 : gem, save.Gem);
		Assert.Equal(paid || owned, save.MergeMon_Bool[13]);
		Assert.Equal(new[] { owned ? 3 : paid ? 1 : 0, owned ? 1 : 0 }, new[] { save.MergeMon_Grade[13], save.MergeMon_Have[13] });
		Assert.Equal(1, save.Max_Mode_Clear[0]);
		Assert.Equal(0, Engine.Errors);
	}

	/// <summary>The auto button (bought as Item_Parts 0) lets the tank fire by itself when charged; a
	/// skill button answers only while its bar shows the skill ready.</summary>
	[Fact]
	public void TheAutoButtonFiresTheTankByItselfAndASkillButtonOnlyAReadySkill()
	{
		StartWith(save => { Strong(save); save.MergeMon_Grade[12] = 2; save.MergeMon_Lv[12] = 10; save.Item_Parts_Bool[0] = true; });
		Go("togo_explore 10");
		Assert.True(Adv.BTN_AUTOSKILL.activeSelf);
		Do("GameScript_Adv_RENVATEC BTN_SK_AUTO");
		Assert.Equal(new object[] { 1, Color.green }, new object[] { PlayerPrefs.GetInt("AUTOSKILL"), Adv.Sprite_AutoSkill.color });
		WaitFor(() => Battle.InBattle, 8, 0.5f);
		Do("GameScript_Adv_Battle to_mm_skill 0");
		Assert.False(Made("UI_Effect[0]"));
		WaitFor(() => Made("Tank_Bullet"), 10, 0.5f);
		for (int i = 0; i < 400 && !Battle.SKILL_ON_MM_RARE[0].activeSelf; i++) Engine.Frame();
		Do("GameScript_Adv_Battle to_mm_skill 0");
		Assert.True(Made("UI_Effect[0]"));
		Do("GameScript_Adv_RENVATEC BTN_SK_AUTO");
		Assert.Equal(new object[] { 0, Color.gray }, new object[] { PlayerPrefs.GetInt("AUTOSKILL"), Adv.Sprite_AutoSkill.color });
		Assert.Equal(0, Engine.Errors);
	}

	/// <summary>Without its ticket a go button does nothing; golem and nazaric also refuse, with the
	/// full-inventory text, while a rune type's last slot is taken.</summary>
	[Fact]
	public void GoButtonsNeedATicketAndGolemAndNazaricRoomForARune()
	{
		StartWith(save => { Strong(save); save.Ticket = new[] { 0, 0, 0, 1 }; save.Ticket_Tower = 0; });
		Do("wait 3");
		foreach (string go in new[] { "togo_explore 1", "togo_golem 1", "togo_nazaric 1", "togo_tower" })
			Assert.Equal("", Do("GameScript_Lobby_RENVATEC " + go));
		Do("wait 0.1");
		Assert.Equal("Gameplay", Application.loadedLevelName);
		Assert.Null(RedText);
		StartWith(save => { save.Ticket = new[] { 1, 1, 1, 1 }; save.Inven_Rune_Index_Type_3[49] = 61; });
		Do("wait 3");
		DataTableManager texts = DataTableManager.Instance;
		foreach (string go in new[] { "togo_golem 1", "togo_nazaric 1" })
		{
			Do("GameScript_Lobby_RENVATEC " + go);
			Do("wait 0.1");
			Assert.Equal("Gameplay", Application.loadedLevelName);
			Assert.Equal(texts.GetLanguageData(214) + " (" + texts.GetLanguageData(215) + ")", RedText);
		}
		Assert.Equal(0, Engine.Errors);
	}
}
