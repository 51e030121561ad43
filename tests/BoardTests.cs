/*
 * Drives the lobby board through the host's typed commands and then checks both the live scene and
 * the save that PlayerPrefsPro2 holds. Each test opens the lobby through OpenLobby, which edits
 * the live game data before the game reaches the Gameplay scene, so that the lobby loads with the
 * chosen tiers. The tests then tap the hatch button, type drag commands that Drag builds from two
 * board slots, or let the game clock run. Board and Label scan the live scene each time they are
 * read, so they show the state after the last frame that ran.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The lobby board: hatching, merging by drag, the auto timers and the board kept in the save.</summary>
public class BoardTests : GameTest
{
	/// <summary>
	/// The host command for Btn_Make_Merge_Mon: the lobby script's type name, a space, then the
	/// method name.
	/// </summary>
	const string Hatch = "GameScript_Lobby_RENVATEC Btn_Make_Merge_Mon";

	static GameScript_Lobby_RENVATEC Lobby { get { return GameScript_Lobby_RENVATEC.instance; } }

	/// <summary>
	/// This scans every live object on each read, so a count taken before a command has to be kept
	/// in a local to compare with the count after it.
	/// </summary>
	static M_Merge[] Board { get { return Engine.All().Select(go => go.GetComponent<M_Merge>()).Where(m => m != null).ToArray(); } }

	/// <summary>
	/// First throws if no live object has that name.
	/// </summary>
	static UILabel Label(string name) { return Engine.All().First(go => go.name == name).GetComponent<UILabel>(); }

	/// <summary>The starter save with these tiers in slots 0.. (at spots along the board), then the lobby.</summary>
	static void OpenLobby(int level = 0, params int[] tiers)
	{
		// One frame has to run before DataManager.Instance.gameData is edited, and the Run that
		// follows must end with Gameplay loaded.
		Engine.Frame();
		DataManager.GameData data = DataManager.Instance.gameData;
		data.playerLevel = level;
		for (int i = 0; i < tiers.Length; i++)
		{
			data.Index_MM_Normal[i] = tiers[i];
			// Spots run along x from -8 in steps of 2, all at y -10: slot 0 is at -8, slot 1 at -6
			// and slot 9 at 10.
			data.Pos_MM_Normal_x[i] = -8 + 2 * i;
			data.Pos_MM_Normal_y[i] = -10;
		}
		Engine.Run(3);
		Assert.Equal("Gameplay", Application.loadedLevelName);
	}

	static string Drag(int from, int onto)
	{
		// Both slots must hold a monster object; Invariant keeps the decimal point a dot whatever
		// the current culture is.
		Vector3 a = Lobby.OB_MM_Normal_Merge[from].transform.position, b = Lobby.OB_MM_Normal_Merge[onto].transform.position;
		return FormattableString.Invariant($"drag {a.x} {a.y} {b.x} {b.y}");
	}

	[Fact]
	public void HatchUsesAnEggPutsATierOneMonsterOnTheBoardAndUnlocksItTheFirstTime()
	{
		OpenLobby();
		// Clears the tier 1 unlock flag so the test can see the hatch set it again.
		DataManager.Instance.gameData.MergeMon_Bool[1] = false;
		int eggs = DataStreamManager.instance.NowEgg;
		Do(Hatch);
		Assert.Equal(eggs - 1, DataStreamManager.instance.NowEgg);
		Assert.Equal((eggs - 1) + " / " + DataStreamManager.instance.MaxEgg, Label("Label_Egg").text);
		Assert.Equal("1 / " + Lobby.MAX_MERGEMON_NORMAL, Label("Label_Normal_MM").text);
		Assert.True(Saved.MergeMon_Bool[1]);
		Assert.Equal(DataBaseScript.instance.Get_Name_Mergemon(1), Find<Get_Mergemon_Script>().Label_Name.text);
		// The hatched monster is read only after this wait, by which time it must have stopped
		// moving and its spot must be saved.
		Do("wait 2");
		M_Merge mon = Assert.Single(Board);
		Assert.Equal(1, mon.Tier);
		Assert.False(mon.Moving);
		Assert.Equal(1, Saved.Index_MM_Normal[0]);
		Assert.Equal(mon.transform.position.x, Saved.Pos_MM_Normal_x[0]);
		Assert.Equal(1, Saved.Total_EggBreak);
		Assert.Equal(0, Engine.Errors);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void HatchWithNoEggOrAFullBoardMakesNothing(bool fullBoard)
	{
		// With a full board, ten tier 1 monsters fill the slots and the eggs stay as the start
		// gives them; otherwise the board stays empty and every egg is taken away, so each case
		// hits only one limit.
		OpenLobby(0, fullBoard ? Enumerable.Repeat(1, 10).ToArray() : new int[0]);
		if (!fullBoard) DataStreamManager.instance.NowEgg = 0;
		int eggs = DataStreamManager.instance.NowEgg, monsters = Board.Length;
		Do(Hatch);
		Assert.Equal(eggs, DataStreamManager.instance.NowEgg);
		Assert.Equal(monsters, Board.Length);
		// Finds any label whose text begins with language entry 214; it must exist and be red only
		// when the board is full.
		UILabel full = Engine.All().Select(go => go.GetComponent<UILabel>()).FirstOrDefault(l => l != null && l.text.StartsWith(DataTableManager.Instance.GetLanguageData(214)));
		Assert.Equal(fullBoard, full != null && full.color.Equals(Color.red));
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void DraggingOntoTheSameTierLeavesOneOfTheNextTierPaysTheBookGemsAndShowsThePopup()
	{
		// Two tier 1 monsters, in slots 0 and 1.
		OpenLobby(0, 1, 1);
		int gems = Saved.Gem;
		Do(Drag(0, 1));
		M_Merge mon = Assert.Single(Board);
		Assert.Equal(2, mon.Tier);
		DataManager.GameData save = Saved;
		Assert.Equal(1, save.Infor_Merge);
		Assert.Equal(1, save.Total_Merge);
		Assert.True(save.MergeMon_Bool[2]);
		Assert.Equal(gems + DataBaseScript.instance.Get_Gem_Book_by_mm_index(2), save.Gem);
		Get_Mergemon_Script popup = Find<Get_Mergemon_Script>();
		Assert.True(popup.OB_NEW_T.activeSelf);
		// The first two star sprites of the popup: the first is shown and the second is hidden.
		Assert.Equal(new[] { true, false }, popup.OB_STAR.GetComponent<SetStar_Script>().Sprite_Star.Take(2).Select(s => s.gameObject.activeSelf));
		Do("Get_Mergemon_Script DesThis");
		Assert.Null(Find<Get_Mergemon_Script>());
		Do("wait 1");
		// Once the popup closes and a second passes, slot 0 holds the tier 2 and slot 1 is cleared
		// to 0.
		Assert.Equal(new[] { 2, 0 }, Saved.Index_MM_Normal.Take(2));
		Assert.Equal(0, Engine.Errors);
	}

	[Theory]
	[InlineData(1, 2, false)]	// another tier: nothing merges, the new spot is kept
	[InlineData(9, 9, true)]	// tier 9 pair: two crystals and a drawn rare monster, nothing on the board
	public void DropOntoAnotherTierOrATierNinePair(int tier, int onto, bool merged)
	{
		OpenLobby(0, tier, onto);
		// Slot 1's spot before the drag; when the tiers differ, slot 0 must be saved at this spot
		// where it was dropped.
		Vector3 spot = Lobby.OB_MM_Normal_Merge[1].transform.position;
		Do(Drag(0, 1));
		Do("wait 1");
		DataManager.GameData save = Saved;
		Assert.Equal(merged ? 0 : 2, Board.Length);
		Assert.Equal(merged ? 2 : 0, save.Cristal[4]);
		Assert.Equal(merged ? 1 : 0, save.Total_Merge);
		if (!merged) Assert.Equal(spot.x, save.Pos_MM_Normal_x[0]);
		Assert.Equal(merged, Find<Get_Mergemon_Script>() != null);
		Assert.Equal(0, Engine.Errors);
	}

	[Theory]
	[InlineData(5, true)]	// the first tier 6: closing its popup shows the tutorial First_Hatch_7tier opens
	[InlineData(6, false)]	// a new tier above 6: closing opens the discovery quests
	public void ClosingTheNewTierPopupLeadsOn(int tier, bool tutorial)
	{
		// Two monsters of one tier, so the merge makes tier + 1: a 6 in the first case and a 7 in
		// the second.
		OpenLobby(0, tier, tier);
		Do(Drag(0, 1));
		Do("Get_Mergemon_Script DesThis");
		Assert.Equal(tutorial, EffectManager.instance.Sprite_Tuto.spriteName == "tuto_12");
		Assert.Equal(tutorial ? 0 : 5, Lobby.State_UI);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void AtTheAutoLevelTheTimersHatchAndMergeTheLowestPair()
	{
		// At the auto level, with tiers 3, 1, 1, the timers must hatch one more tier 1 and merge
		// the two tier 1s into a 2, which leaves tiers 1, 2 and 3.
		OpenLobby(Unlock_Lv_Manager.instance.LV_AUTO_MAKE, 3, 1, 1);
		// Two seconds past the egg timer give the hatch and the merge time to finish.
		Do("wait " + (DataBaseScript.instance.Time_Auto_Build_Egg() + 2));
		Assert.Equal(1, Saved.Total_EggBreak);
		Assert.Equal(new[] { 1, 2, 3 }, Board.Select(m => m.Tier).OrderBy(t => t));
		Assert.Equal(1, Saved.Total_Merge);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void TheBoardComesBackAfterARestart()
	{
		OpenLobby();
		Do(Hatch);
		Do(Hatch);
		Do("wait 2");
		Assert.Equal(0, Engine.Errors);
		// Each monster's tier and position in scan order, joined into one string, so the board
		// after the restart must match in order too.
		string before = string.Join(";", Board.Select(m => m.Tier + " " + m.transform.position));
		// The restart uses the same PlayerPrefs file, because the constructor's environment
		// variable still points to it.
		Program.Start(Seed);
		Engine.Run(3);
		Assert.Equal(before, string.Join(";", Board.Select(m => m.Tier + " " + m.transform.position)));
		Assert.All(Board, m => Assert.InRange(m.transform.position.y, -19f, -6.6f));
		Assert.Equal(0, Engine.Errors);
	}
}
