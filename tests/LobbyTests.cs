/*
 * Checks what the lobby shows on start, its refill timers and the loading scenes around it, with
 * one quest test at the end. Tests edit the save through StartWith, let the clock run, and then
 * read the host's show output line by line, the saved data or the loaded scene name. QuestTests
 * presses a row's reward button by sending it toget_reward directly, after finding the row with
 * Row.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class LobbyTests : GameTest
{

	[Fact]
	public void StartOpensTheLobbyOnTheSaveWithTheStarterMonsterInBattle()
	{
		// Two board monsters in slots 0 and 1 so the normal count reads 2, and stage 7 to check
		// the stage label's suffix.
		StartWith(d => { d.playerLevel = 3; d.Gold = 12345; d.Gem = 67; d.Now_Stage = 7; d.Index_MM_Normal[0] = 2; d.Index_MM_Normal[1] = 5; });
		Do("wait 3");
		Assert.Equal("Gameplay", Application.loadedLevelName);
		string[] screen = Screen();
		DataBaseScript rules = DataBaseScript.instance;
		Assert.Contains("Label_Lv: 3", screen);
		Assert.Contains("Label_Gold: 12,345", screen);
		Assert.Contains("Label_Gem: 67", screen);
		Assert.Contains("Label_Egg: 2 / " + rules.Now_Max_Egg(), screen);
		Assert.Contains("Label_Stage: " + DataTableManager.Instance.GetLanguageData(469) + "-7", screen);
		Assert.Contains("Label_Normal_MM: 2 / " + rules.Now_Max_Normal_Mergemon(), screen);
		// Only the starter rare monster is on the team; three more seconds let the battle place
		// it, and the first team slot must then hold monster 12.
		Assert.Contains("Label_Rare_MM: 1 / " + rules.Now_Max_Rare_Mergemon(), screen);
		Do("wait 3");
		Assert.Equal(12, Find<GameScript_Lobby_Battle>().INS_OB_IN_PLAYERMM_RARE[0].GetComponent<Player_Mergemon>().index_this);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void LobbyTimersRefillEggsAndTicketsUpToTheirCaps()
	{
		// Eight eggs, partly spent tickets and every refill timer at 5 seconds, so each refill
		// lands inside the test's waits.
		StartWith(d =>
		{
			d.Now_Egg = 8;
			d.Ticket = new[] { 1, 1, 0, 0 };
			d.Ticket_Time = new[] { 5f, 5f, 5f, 5f };
			d.Ticket_Tower = 1;
			d.Ticket_Tower_Time = 5;
			d.Ticket_FastMove = 1;
			d.Ticket_FastMove_Time = 5;
		});
		Do("wait 3");
		Assert.Contains("Label_Egg: 8 / 10", Screen());
		Do("wait 1.5");
		// 1.5 seconds on, one egg has come in but the tower ticket has not yet refilled.
		Assert.Contains("Label_Egg: 9 / 10", Screen());
		Assert.Equal(1, Saved.Ticket_Tower);
		Do("wait 4");
		Assert.Contains("Label_Egg: 10 / 10", Screen());
		Assert.Contains("Label_Ticket_FastMove: 2 / 2", Screen());
		DataStreamManager timers = DataStreamManager.instance;
		Assert.Equal(timers.Max_Ticket, Saved.Ticket);
		Assert.Equal(2, Saved.Ticket_Tower);
		Assert.Equal(2, Saved.Ticket_FastMove);
		// With the tickets at their caps, the ticket timers stand at their full lengths.
		Assert.Equal(new float[] { 300, 600, 600, 600 }, timers.Time_TICKET_T);
		Do("wait 8");
		Assert.Contains("Label_Egg: 10 / 10", Screen());
		// Eight more seconds at the cap: the egg timer stays at 0 and no count passes its cap.
		Assert.Equal(0, timers.TimeMakeEgg_Stream);
		Assert.Equal(new float[] { 300, 600, 600, 600 }, timers.Time_TICKET_T);
		Assert.Equal(600, timers.Time_TOWER_TICKET_T);
		Assert.Equal(timers.Time_Max_FASTMOVE_Ticket, timers.Time_FASTMOVE_TICKET_T);
		Assert.Equal(timers.Max_Ticket, Saved.Ticket);
		Assert.Equal(0, Engine.Errors);
	}

	[Theory]
	[InlineData("4_Loading_togame", "Adventure", true, false)]
	[InlineData("5_Loading_tolobby", "Gameplay", false, true)]
	[InlineData("8_Loading_toselectmap", "SelectMap", false, false)]
	public void LoadingScenesLeadOnAfterTimeNext(string loading, string next, bool inLobbyBefore, bool inLobbyAfter)
	{
		Do("wait 3");
		// Three seconds run first, then STAGE_NUMB and InLobby are set before the loading scene is
		// loaded.
		PlayerPrefs.SetInt("STAGE_NUMB", 1);
		DataStreamManager.instance.InLobby = inLobbyBefore;
		Application.LoadLevel(loading);
		// At 1.9 seconds the loading scene still shows and InLobby already has its new value; 0.2
		// seconds later the next scene must be loaded.
		Do("wait 1.9");
		Assert.Equal(loading, Application.loadedLevelName);
		Assert.Equal(inLobbyAfter, DataStreamManager.instance.InLobby);
		Do("wait 0.2");
		Assert.Equal(next, Application.loadedLevelName);
		Assert.Equal(0, Engine.Errors);
	}
}

/// <summary>The quest screen's rows: their reward buttons claim through Quest_Script.</summary>
public class QuestTests : GameTest
{

	[Fact]
	public void ARepeatQuestPaysOnceWhenItsGoalIsMetAndALevelRewardOnlyWhenReached()
	{
		// Fifty egg breaks meet quest 2's goal, which is checked next, and level 6 reaches the
		// level 6 reward but not the level 7 one.
		StartWith(d => { d.Infor_EggBreak = 50; d.playerLevel = 6; });
		Engine.Run(3);
		Do("GameScript_Lobby_RENVATEC Open_Quest_Level");
		int gem = DataManager.Instance.gameData.Gem;
		int goal = DataBaseScript.instance.Quest_Data(2)[0];
		Assert.Equal(50, goal);
		Row<Btn_Quest>(q => q.Numb == 2).Btn_Reward.SendMessage("toget_reward");
		// A second press must pay nothing, because the first one set the egg break count back to
		// 0.
		Row<Btn_Quest>(q => q.Numb == 2).Btn_Reward.SendMessage("toget_reward");
		Assert.Equal(gem + DataBaseScript.instance.Quest_Get_Gem(2), Saved.Gem);
		Assert.Equal(0, Saved.Infor_EggBreak);
		// Level 7's button is pressed first, while the level is still 6, so its flag must stay
		// false.
		Row<Btn_Quest_Level>(q => q.Level_This == 7).Reward_Yet.SendMessage("toget_reward");
		Row<Btn_Quest_Level>(q => q.Level_This == 6).Reward_Yet.SendMessage("toget_reward");
		Assert.False(Saved.Quest_LV_Quest_End_Level[7]);
		Assert.True(Saved.Quest_LV_Quest_End_Level[6]);
		Assert.Equal(0, Engine.Errors);
	}
}
