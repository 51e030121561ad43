/*
 * Each test seeds the saved game, drives the lobby through text commands sent with Do, and then
 * checks the saved data, the screen lines and the live objects. The helpers read the normal merge
 * board as a list of tiers and drag one board slot onto another. The tests cover the warehouse and
 * rare eggs, quest and merge rewards, level-ups with their tutorials, the level-zero finger hints,
 * the 7-day check-in and the free chest. Each test ends by asserting that the engine logged no
 * errors.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The warehouse and rare eggs, quest rewards, level-ups and tutorials, the 7-day check-in and the free chest.</summary>
public class WarehouseTests : GameTest
{
	/// <summary>
	/// A getter, so each use reads the singleton as it stands at that moment.
	/// </summary>
	static GameScript_Lobby_RENVATEC Lobby { get { return GameScript_Lobby_RENVATEC.instance; } }

	/// <summary>
	/// Empty slots are skipped, so the result lists tiers in slot order and holds only occupied
	/// slots; a board with one tier-3 monster gives {3}.
	/// </summary>
	static int[] Board() { return Lobby.OB_MM_Normal_Merge.Where(m => m != null).Select(m => m.GetComponent<M_Merge>().Tier).ToArray(); }

	static void Merge(int from, int onto)
	{
		// Both slots must hold a monster, because a null slot throws here.
		Vector3 a = Lobby.OB_MM_Normal_Merge[from].transform.position, b = Lobby.OB_MM_Normal_Merge[onto].transform.position;
		// Invariant formatting keeps '.' as the decimal point whatever the machine's culture.
		Do(FormattableString.Invariant($"drag {a.x} {a.y} {b.x} {b.y}"));
	}

	[Fact]
	public void TheWarehouseMovesAStoredMonsterOntoTheBoardAndHatchesAStoredRareEgg()
	{
		StartWith(d => { d.MergeMon_Warehouse[3] = 2; d.Rare_Egg[2] = 1; });
		Do("wait 3");
		// Warehouse index 3 held two; taking one leaves 1 and puts a tier-3 monster on the board,
		// as the next asserts show.
		Do("GameScript_Lobby_RENVATEC towarehouse_get 3");
		Assert.Equal(1, Saved.MergeMon_Warehouse[3]);
		Assert.Equal(new[] { 3 }, Board());
		Assert.Contains("Label_Normal_MM: 1 / 10", Screen());
		Do("GameScript_Lobby_RENVATEC towarehouse_get_rare 2");
		Assert.Equal(0, Saved.Rare_Egg[2]);
		// Exactly one found flag among indices 13 to 38 must be set, and that is the hatched
		// monster; its element must match rare egg index 2.
		int drawn = Enumerable.Range(13, 26).Single(i => Saved.MergeMon_Bool[i]);
		Assert.Equal(2, DataTableManager.Instance.refMergemon[drawn].MM_ELEMENTAL);
		Assert.Equal(DataBaseScript.instance.Get_Name_Mergemon(drawn), Find<Get_Mergemon_Script>().Label_Name.text);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void AnEmptyWarehouseSlotGivesNothingAndAFullBoardKeepsTheStoredMonster()
	{
		// All ten normal slots are filled, so the board has no free slot.
		StartWith(d => { d.MergeMon_Warehouse[3] = 1; for (int i = 0; i < 10; i++) d.Index_MM_Normal[i] = 1; });
		Do("wait 3");
		// Slot 4 and rare egg 1 are both empty, so no popup may appear.
		Do("GameScript_Lobby_RENVATEC towarehouse_get 4");
		Do("GameScript_Lobby_RENVATEC towarehouse_get_rare 1");
		Assert.Null(Find<Get_Mergemon_Script>());
		Do("GameScript_Lobby_RENVATEC towarehouse_get 3");
		Assert.Equal(1, Saved.MergeMon_Warehouse[3]);
		Assert.Equal(10, Board().Length);
		// The refusal shows as a floating clone label, found by name, with text 214 in red.
		UILabel red = Engine.All().Select(go => go.GetComponent<UILabel>()).First(l => l != null && l.name == "Label_TextUP(Clone)");
		Assert.StartsWith(DataTableManager.Instance.GetLanguageData(214), red.text);
		Assert.Equal(Color.red, red.color);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void AfterHatchingAndMergingTheMergeQuestPaysGemsAndTheFoundMonsterPaysItsReward()
	{
		// The counter starts one merge early so the single merge below completes quest 3, whose
		// payout resets it to 0.
		StartWith(d => d.Infor_Merge = 49);
		Do("wait 3");
		Do("GameScript_Lobby_RENVATEC Btn_Make_Merge_Mon");
		Do("GameScript_Lobby_RENVATEC Btn_Make_Merge_Mon");
		Do("wait 2");
		Merge(0, 1);
		// Closing the found-monster popup first, before the quest panel opens.
		Do("Get_Mergemon_Script DesThis");
		Do("GameScript_Lobby_RENVATEC Open_Quest_Discovery");
		int gem = Saved.Gem;
		Row<Btn_Quest>(q => q.Numb == 3).Btn_Reward.SendMessage("toget_reward");
		Assert.Equal(gem + DataBaseScript.instance.Quest_Get_Gem(3), Saved.Gem);
		Assert.Equal(0, Saved.Infor_Merge);
		Row<Btn_Quest_Merge>(q => q.Index_This == 2).Reward_Yet.SendMessage("toget_reward");
		Assert.True(Saved.Quest_LV_Quest_End_Build[2]);
		Assert.Equal(1, Saved.MergeMon_Warehouse[DataBaseScript.instance.Get_Quest_Merge_Item(2)]);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void AMergeRewardPaysOnlyForAFoundMonsterAndOnlyOnce()
	{
		StartWith(d => d.MergeMon_Bool[5] = true);
		Do("wait 3");
		Do("GameScript_Lobby_RENVATEC Open_Quest_Discovery");
		// Monster 6 was never found, so its row must pay nothing.
		Row<Btn_Quest_Merge>(q => q.Index_This == 6).Reward_Yet.SendMessage("toget_reward");
		GameObject found = Row<Btn_Quest_Merge>(q => q.Index_This == 5).Reward_Yet;
		found.SendMessage("toget_reward");
		// A second press on the same row must not pay twice, which leaves exactly 1 in warehouse
		// slot 5.
		found.SendMessage("toget_reward");
		Assert.False(Saved.Quest_LV_Quest_End_Build[6]);
		Assert.Equal(0, Saved.MergeMon_Warehouse[6]);
		Assert.Equal(1, Saved.MergeMon_Warehouse[5]);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void ExpPastTheNeedRaisesTheLevelAndThePopupLeadsToTheUnlockTutorialAndItsScreen()
	{
		// Exp one short of the need, so the next kill raises level 4 to 5.
		StartWith(d => { d.playerLevel = 4; d.playerExp = DataBaseScript.instance.Need_Exp(4) - 1; });
		Do("wait 3");
		Do("wait 7");	// the lobby battle's first kill on the seed
		Assert.Equal(5, Saved.playerLevel);
		Assert.Contains(Screen(), l => l.StartsWith("Label_Lvup: LEVEL UP  Lv.5  [" + DataTableManager.Instance.GetLanguageData(542) + "]"));
		Assert.Contains("Label_Lv: 5", Screen());
		Do("EffectManager Close_Lvup");
		Assert.False(EffectManager.instance.Label_Lvup.gameObject.activeSelf);
		Assert.True(EffectManager.instance.Sprite_Tuto.gameObject.activeSelf);
		Assert.Equal("tuto_15", EffectManager.instance.Sprite_Tuto.spriteName);
		Do("EffectManager Close_Tuto");
		Assert.True(Lobby.UI_INVEN[5].activeInHierarchy);
		Assert.True(Lobby.UI_INVEN_QUEST_1_MIDDLE[0].activeSelf);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void TwoLevelUpsBeforeOneCloseOpenBothLevelsUnlocks()
	{
		// Both level-ups happen before the popup closes; closing it must still apply level 5's
		// unlock.
		StartWith(d => d.playerLevel = 4);
		Do("wait 3");
		Do("GameScript_Lobby_RENVATEC totest_lvup");
		Do("GameScript_Lobby_RENVATEC totest_lvup");
		Assert.Equal(6, Saved.playerLevel);
		Assert.False(Game_Option.instance.BTNS_Auto_Make.activeSelf);
		Do("EffectManager Close_Lvup");
		Assert.True(Game_Option.instance.BTNS_Auto_Make.activeSelf);	// level 5's auto-make
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void AtLevelZeroTheFingerHintsPointToHatchThenMergeThenGo()
	{
		Do("wait 3");
		Assert.Equal("tuto_0", EffectManager.instance.Sprite_Tuto.spriteName);
		GameObject[] finger = Lobby.OB_LV_0_FINGER;
		Do("EffectManager Close_Tuto");
		// After the first tutorial, only the hatch finger shows; one hatch moves it to the second
		// finger, and the merge hides both.
		Assert.True(finger[0].activeSelf && !finger[1].activeSelf);
		Do("GameScript_Lobby_RENVATEC Btn_Make_Merge_Mon");
		Assert.True(!finger[0].activeSelf && finger[1].activeSelf);
		Do("GameScript_Lobby_RENVATEC Btn_Make_Merge_Mon");
		Do("wait 2");
		Merge(0, 1);
		Assert.True(!finger[0].activeSelf && !finger[1].activeSelf);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void TheCheckInPaysDayOneOnceAndOpensTheNextDayAfterADay()
	{
		Do("wait 3");
		Do("Check_7 toget_day_7 0");
		// Pressing day 0 again and pressing day 1 before a day has passed both pay nothing, so
		// gems stay at 200.
		Do("Check_7 toget_day_7 0");
		Do("Check_7 toget_day_7 1");
		Assert.Equal(200, Saved.Gem);
		Assert.Equal(new[] { true, false }, Saved.Get_Reward_7_Day.Take(2));
		Assert.Equal(0, Saved.Rare_Egg[0]);
		// Moving the saved time back one day makes the next day open.
		DataManager.Instance.gameData.Saved_7_Day_Time_long -= TimeSpan.TicksPerDay;
		// Day 2 is refused because day 1 is still unclaimed; day 1 then pays 3 rare eggs.
		Do("Check_7 toget_day_7 2");
		Do("Check_7 toget_day_7 1");
		Assert.Equal(3, Saved.Rare_Egg[0]);
		Assert.Equal(new[] { true, true, false }, Saved.Get_Reward_7_Day.Take(3));
		Assert.Equal(200, Saved.Gem);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void TheFreeChestPaysItsDropAndComesBackAfterItsCooldown()
	{
		// A zero last-use time makes the chest ready from the start.
		StartWith(d => d.LastTime_Buff[10] = 0);
		Do("wait 3");
		Assert.Contains("Free_Chest [Chest] at 8.00 -9.00", Screen());
		// A drag that starts and ends on the same point acts as a tap.
		Do("drag 8 -9 8 -9");
		Assert.Contains("Label_Message: +1 Ruby", Screen());	// the seed rolls chest type 2, one ruby
		Assert.Equal(1, Saved.Ruby);
		Assert.DoesNotContain("Free_Chest [Chest] at 8.00 -9.00", Screen());
		Assert.InRange(DataStreamManager.instance.TimeBuff[10], 119.5f, 120f);
		DataStreamManager.instance.TimeBuff[10] = 2;	// the cooldown's last two seconds
		Do("wait 1");
		Do("drag 8 -9 8 -9");
		// Tapping during the cooldown leaves the timer running, about 1 of the 2 seconds left;
		// after 1.5 more seconds the chest is back and a tap restarts the full 120.
		Assert.InRange(DataStreamManager.instance.TimeBuff[10], 0.5f, 1f);
		Do("wait 1.5");
		Assert.Contains("Free_Chest [Chest] at 8.00 -9.00", Screen());
		Do("drag 8 -9 8 -9");
		Assert.InRange(DataStreamManager.instance.TimeBuff[10], 119.5f, 120f);
		Assert.Equal(0, Engine.Errors);
	}
}
