/*
 * Checks the lobby's growth screens by typing commands for methods on GameScript_Lobby_RENVATEC
 * and then reading the save and the shown labels. Each test starts through Open, which writes its
 * changes into a fresh save, starts the game again and waits three seconds. Panels reads a
 * GameObject array field of the lobby script by reflection. Costs are checked as exact
 * subtractions from the starting gold, stones, soul stones or rubies. The last test checks that
 * each action leaves the save unchanged when its cost can't be paid.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Monster growth in the lobby and picking on its screens: navigation, team, lock, level up,
/// plus, evolve, lab and soul stones.</summary>
public class GrowthTests : GameTest
{
	/// <summary>
	/// A command prefix: the lobby script's type name and a space, to which a method name and an
	/// optional argument are added.
	/// </summary>
	const string L = "GameScript_Lobby_RENVATEC ";

	static GameScript_Lobby_RENVATEC Lobby { get { return GameScript_Lobby_RENVATEC.instance; } }

	static string Label(string name) { return Engine.All().First(go => go.name == name).GetComponent<UILabel>().text; }

	/// <summary>
	/// GetField returns null for a name the lobby script lacks, and the GetValue call on it then
	/// throws, so a field that is not there fails the test here.
	/// </summary>
	static GameObject[] Panels(string field) { return (GameObject[])typeof(GameScript_Lobby_RENVATEC).GetField(field).GetValue(Lobby); }

	static void Open(Action<DataManager.GameData> change)
	{
		StartWith(change);
		Do("wait 3");
	}

	[Fact]
	public void BottomButtonsSubTabsAndTheBackKeySwitchThePanels()
	{
		Open(d => { });
		// Select_Bot 0 to 9 must open the inventory screen UI_ALL[1], and the first active
		// UI_INVEN panel must be the one with the same index.
		for (int n = 0; n < 10; n++)
		{
			Do(L + "Select_Bot " + n);
			Assert.True(Lobby.UI_ALL[1].activeSelf);
			Assert.Equal(n, Array.FindIndex(Lobby.UI_INVEN, p => p.activeSelf));
		}
		// Each name is used both for a Select_UI_ command and for the UI_INVEN_ field whose panel
		// 1 must then be the first active one.
		foreach (string tab in new[] { "BOOK", "INFOR", "OPTION", "MERGEMON_WAREHOUSE", "TRAINER_4_Lab_Rush", "BATTLE_2_MIDDLE", "BATTLE_3_MIDDLE", "BATTLE_5_MIDDLE", "SHOP_1_GEMSHOP", "SHOP_3_MM", "SHOP_4_Mileage", "SKIN_1_Skin", "SKIN_2_mix" })
		{
			Do(L + "Select_UI_" + tab + " 1");
			Assert.Equal(1, Array.FindIndex(Panels("UI_INVEN_" + tab), p => p.activeSelf));
		}
		Assert.Equal(DataBaseScript.instance.Get_String_Mode(4) + " " + Lobby.NowStage_Tower[1], Label("Label_Tower_Label"));
		Do(L + "Select_UI_SKIN_2_star 2");
		Assert.Equal(DataBaseScript.instance.Get_Color_Green(), Lobby.SPRITE_INVEN_SKIN_2_star[2].color);
		Do(L + "CloseUI");
		Assert.True(Lobby.UI_ALL[0].activeSelf && !Lobby.UI_ALL[1].activeSelf);
		// From the lobby, the first back opens the exit popup UI_ALL[2] and the second back closes
		// it.
		Do("back");
		Assert.True(Lobby.UI_ALL[2].activeSelf && !Lobby.UI_ALL[0].activeSelf);
		Do("back");
		Assert.True(Lobby.UI_ALL[0].activeSelf && !Lobby.UI_ALL[2].activeSelf);
		Do(L + "OpenUI");
		Assert.True(Lobby.UI_ALL[1].activeSelf);
		Do("back");
		Assert.True(Lobby.UI_ALL[0].activeSelf && !Lobby.UI_ALL[1].activeSelf);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void APickedMonsterJoinsTheTeamSwapsSlotsLeavesAndFightsFromTheNextWave()
	{
		// Lab 0 at level 1 and monster 13 owned at grade 1 make room for a second team slot and
		// give the test a monster to fill it; monster 12 must already be in slot 0.
		Open(d => { d.Lab_Upgrade_Lv[0] = 1; d.MergeMon_Bool[13] = true; d.MergeMon_Grade[13] = 1; });
		GameScript_Lobby_Battle battle = GameScript_Lobby_Battle.instance;
		Do("wait 3");
		Assert.True(battle.InBattle);
		Do(L + "Open_Monster_Inven 1");
		Do(L + "Select_Mergemon_Inven 13");
		Assert.Equal(DataBaseScript.instance.Get_Name_Mergemon(13), Label("SELECTED_Label_NAME"));
		// From list 1 the equip puts 13 after 12; the same tap from list 0 then leaves the two
		// swapped.
		Do(L + "toequip_mmr");
		Assert.Equal(new[] { 12, 13, 0, 0, 0, 0 }, Saved.Index_MM_Rare);
		Assert.Equal("2 / 2", Label("Label_Rare_MM"));
		Do(L + "Open_Monster_Inven 0");
		Do(L + "Select_Mergemon_Inven 13");
		Do(L + "toequip_mmr");
		Assert.Equal(new[] { 13, 12, 0, 0, 0, 0 }, Saved.Index_MM_Rare);
		Do(L + "Open_Monster_Inven 1");
		Do(L + "Select_Mergemon_Inven 12");
		Do(L + "toeunquip_mmr");
		Assert.Equal(new[] { 13, 0, 0, 0, 0, 0 }, Saved.Index_MM_Rare);
		// The wave already fighting keeps monster 12 in its first slot after 12 has left the team.
		Assert.Equal(12, battle.INS_OB_IN_PLAYERMM_RARE[0].GetComponent<Player_Mergemon>().index_this);
		// Waits up to sixty one-second steps for the saved stage to leave 1, then three more
		// seconds so the next wave places its team.
		for (int s = 0; s < 60 && Saved.Now_Stage == 1; s++) Do("wait 1");
		Do("wait 3");
		Assert.Equal(2, battle.NowStage);
		Assert.Equal(13, battle.INS_OB_IN_PLAYERMM_RARE[0].GetComponent<Player_Mergemon>().index_this);
		Assert.Null(battle.INS_OB_IN_PLAYERMM_RARE[1]);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void LockAndUnlockMarkThePickedMonster()
	{
		Open(d => { });
		// Select_Bot 0 picks monster 12, so its lock flag is the one read.
		Do(L + "Select_Bot 0");
		Do(L + "tolock_mergemon");
		Assert.True(Saved.MergeMon_Lock[12]);
		Assert.True(Lobby.SELECTED_BTN_TOUNLOCK.activeSelf);
		Do(L + "tounlock_mergemon");
		Assert.False(Saved.MergeMon_Lock[12]);
		Assert.True(Lobby.SELECTED_BTN_TOLOCK.activeSelf);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void LevelUpSpendsGoldOnThePickedMonsterAndOnABoardTier()
	{
		Open(d => d.Gold = 100);
		Do(L + "Select_Bot 0");
		Do(L + "tolvup_mm");
		Do(L + "tolvup_mm");
		// The two level ups cost 10 and then 20: 100 - 10 - 20 = 70 gold left.
		Assert.Equal(100 - 10 - 20, Saved.Gold);
		Assert.Equal(2, Saved.MergeMon_Lv[12]);
		Assert.Equal("Lv.2", Label("SELECTED_Label_Lv_Rare_MM"));
		// Board tier 3 goes from level 0 to 1 for 10 more gold, 70 - 10 = 60, and Infor_MM_Lvup
		// counts all three level ups.
		Do(L + "tolvup_mm_normal 3");
		Assert.Equal(70 - 10, Saved.Gold);
		Assert.Equal(1, Saved.MergeMon_Lv[3]);
		Assert.Equal(3, Saved.Infor_MM_Lvup);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void PlusSpendsStonesOfTheMonstersElement()
	{
		// Element 2 has stones but is never spent, so its 40 must stay and show that only the
		// monster's own element is charged.
		Open(d => { d.Stone_Elemental[1] = 40; d.Stone_Elemental[2] = 40; });
		Do(L + "Select_Bot 0");
		Do(L + "toupgrade_mmr");
		Assert.True(Lobby.UI_INVEN_MERGEMON[2].activeSelf);
		Assert.Equal("50% + [FF9933]0%", Label("UPGRADE_Label_CRI_DAM"));	// the crit damage's own default
		Do(L + "upgrade_plus 1");
		Do(L + "upgrade_plus 1");
		Do(L + "upgrade_plus 4");
		// Plus 1 costs 10 and then 17, and plus 4 costs 10, all from element 1: 40 - 37 = 3 left.
		Assert.Equal(new double[] { 40 - 10 - 17 - 10, 40 }, new[] { Saved.Stone_Elemental[1], Saved.Stone_Elemental[2] });
		Assert.Equal(2, Saved.MergeMon_Plus_1[12]);
		Assert.Equal(1, Saved.MergeMon_Plus_4[12]);
		// The label adds both kinds of plus: 2 + 1 = 3.
		Assert.Equal("+3", Label("SELECTED_Label_Plus_Rare_MM"));
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void EvolveSpendsCopiesSoulStonesAndGoldRaisesTheGradeAndShowsThePopup()
	{
		// One copy, ten soul stones and 3000 gold are exactly what one evolve spends, so all three
		// must come to 0 while grade goes from 1 to 2.
		Open(d => { d.MergeMon_Have[12] = 1; d.SoulStone = 10; d.Gold = 3000; });
		Do(L + "Select_Bot 0");
		Do(L + "toevolve");
		DataManager.GameData save = Saved;
		Assert.Equal(new double[] { 2, 0, 0, 0 }, new double[] { save.MergeMon_Grade[12], save.MergeMon_Have[12], save.SoulStone, save.Gold });
		Assert.Equal(DataBaseScript.instance.Get_Name_Mergemon(12), Find<Get_Mergemon_Script>().Label_Name.text);
		Assert.True(Lobby.UI_ALL[0].activeSelf);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void LabUpgradesRaiseTeamSlotsBoardEggsEggTimeAndTheAutoHatchTimer()
	{
		Open(d => { d.playerLevel = 5; d.Gold = 10000; d.Ruby = 1000; });
		// Gold labs 0, 1, 3 and 5 once each, ruby lab 22 once and ruby lab 25 twice; the second
		// lab 25 cost is read from level 1 of its table.
		foreach (int lab in new[] { 0, 1, 3, 5 }) Do(L + "toupgrade_lab_1_gold " + lab);
		Do(L + "toupgrade_lab_1 22");
		Do(L + "toupgrade_lab_1 25");
		Do(L + "toupgrade_lab_1 25");
		DataBaseScript rules = DataBaseScript.instance;
		// Get_Data_Lab_Value(lab, level)[1] is the cost at that level, so the expected balance is
		// worked out from the same rules the game reads.
		Assert.Equal(10000 - new[] { 0, 1, 3, 5 }.Sum(i => rules.Get_Data_Lab_Value(i, 0)[1]), Saved.Gold);
		Assert.Equal(1000 - rules.Get_Data_Lab_Value(22, 0)[1] - rules.Get_Data_Lab_Value(25, 0)[1] - rules.Get_Data_Lab_Value(25, 1)[1], Saved.Ruby);
		Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { 0, 1, 3, 5 }.Select(i => Saved.Lab_Upgrade_Lv[i]));
		Assert.Equal("1 / 2", Label("Label_Rare_MM"));
		Assert.Equal(3.95f, DataStreamManager.instance.TimeMakeEgg, 3);
		Do("wait 1");
		// After one more second the board cap reads 11 and no monster has hatched yet.
		Assert.Equal("0 / 11", Label("Label_Normal_MM"));
		Assert.EndsWith(" / 11", Label("Label_Egg"));
		// Auto hatch every 60 - 0.5 (gold lab 5) - 2 x 0.5 (ruby lab 25) = 58.5 s from the lobby's start
		Do("wait 57");
		Assert.Equal("1 / 11", Label("Label_Normal_MM"));
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void ConversionTurnsOneCopyOfTheBookPickIntoSoulStones()
	{
		// Two copies of monster 27 and five soul stones; the conversion must leave one copy and
		// add the soul amount for rarity 4.
		Open(d => { d.MergeMon_Have[27] = 2; d.SoulStone = 5; });
		Do(L + "Select_Mergemon_Book 27");
		Do(L + "toconversion");
		Assert.Equal(5 + DataBaseScript.instance.Get_Soul_By_Rare(4), Saved.SoulStone);
		Assert.Equal(1, Saved.MergeMon_Have[27]);
		Assert.Equal("+40 Soulstone", EffectManager.instance.Label_Message.text);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void TooLittleOfACostChangesNothing()
	{
		// Gold and element 1 stones are each one short of the first cost seen above, and 9 gold is
		// far below the evolve's cost even though the copy and soul stones are there.
		Open(d => { d.Gold = 9; d.Stone_Elemental[1] = 9; d.MergeMon_Have[12] = 1; d.SoulStone = 10; });
		Do(L + "Select_Bot 0");
		foreach (string tap in new[] { "tolvup_mm", "tolvup_mm_normal 3", "upgrade_plus 1", "toevolve", "toupgrade_lab_1_gold 0", "toupgrade_lab_1 20" })
			Do(L + tap);
		// Monster 13 has no copies, so this conversion has nothing to spend.
		Do(L + "Select_Mergemon_Book 13");
		Do(L + "toconversion");
		DataManager.GameData save = Saved;
		Assert.Equal(new double[] { 9, 9, 10, 1, 0 }, new double[] { save.Gold, save.Stone_Elemental[1], save.SoulStone, save.MergeMon_Have[12], save.Ruby });
		// Grade 12 stays at its starting 1, and every level, plus, lab level and level-up count
		// stays 0.
		Assert.Equal(new[] { 0, 0, 1, 0, 0, 0, 0 }, new[] { save.MergeMon_Lv[12], save.MergeMon_Lv[3], save.MergeMon_Grade[12], save.MergeMon_Plus_1[12], save.Lab_Upgrade_Lv[0], save.Lab_Upgrade_Lv[20], save.Infor_MM_Lvup });
		Assert.Equal(0, save.MergeMon_Have[13]);
		Assert.Equal(0, Engine.Errors);
	}
}
