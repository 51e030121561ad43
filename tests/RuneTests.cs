/*
 * Drives the monster screen's rune tab through lobby commands on a prepared save, then checks the
 * saved data, the lobby's buttons and the labels found by name. Each test builds its save through
 * OpenRunes. It then picks an inventory place and taps equip, unequip, upgrade, sell, lock or
 * unlock. Saved is read after each tap, so every step's effect is checked before the next one.
 * Every test ends by asserting that the engine logged no errors.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rune tab of the monster screen: its inventory places, equip, unequip, upgrade, sell and lock.</summary>
public class RuneTests : GameTest
{
	/// <summary>
	/// Prefix of the lobby command strings; a method name and an optional argument are appended to
	/// it to form the string passed to Do.
	/// </summary>
	const string L = "GameScript_Lobby_RENVATEC ";

	static GameScript_Lobby_RENVATEC Lobby { get { return GameScript_Lobby_RENVATEC.instance; } }

	/// <summary>
	/// Returns the UILabel text of the first scene object with exactly this name. First throws when
	/// no object matches, so a renamed label fails the test at once.
	/// </summary>
	static string Label(string name) { return Engine.All().First(go => go.name == name).GetComponent<UILabel>().text; }

	/// <summary>The save with these changes, then the rune tab of the starter monster (12), type 1 open.</summary>
	static void OpenRunes(Action<DataManager.GameData> change)
	{
		StartWith(change);
		// Starts the game with the save changes, waits three seconds, picks bottom tab 0 and opens
		// the rune tab; the tests then start from that tab.
		Do("wait 3");
		Do(L + "Select_Bot 0");
		Do(L + "torune_mmr");
	}

	[Fact]
	public void APickedRuneGoesOnTheMonsterInPlaceOfItsOwnAndUnequipTakesItBackForGems()
	{
		// Place 1 holds rune 3 at +2 and place 2 holds rune 1, while monster 12 already wears rune
		// 2. Equipping place 1 must therefore hand rune 2 back to the inventory.
		OpenRunes(d => { d.Gem = 100; d.Inven_Rune_Index_Type_1[1] = 3; d.Inven_Rune_Lv_Type_1[1] = 2; d.Inven_Rune_Index_Type_1[2] = 1; d.Mergemon_Rune_Equiped_1[12] = 2; });
		Assert.Equal("+2", Label("Rune_Inven_1[1]"));
		// Place 3 is empty, so its level label is blank.
		Assert.Equal("", Label("Rune_Inven_1[3]"));
		// The HP label starts with the number followed by a space; only that first token is
		// parsed, and it is kept for the comparisons after equip and unequip.
		int hp = int.Parse(Label("SELECTED_Label_HP").Split(' ')[0]);
		Do("Btn_Rune_Inven toselect_rune");	// place 1: the HP rune 3 at +2
		Assert.Equal(DataBaseScript.instance.Get_Name_Rune(3), Label("Label_Selected_Rune_Name"));
		Assert.True(Lobby.BTN_Selected_Rune_EQUIP.activeSelf);
		Do(L + "toequip_rune");
		DataManager.GameData save = Saved;
		Assert.Equal(3, save.Mergemon_Rune_Equiped_1[12]);
		Assert.Equal(2, save.Mergemon_Rune_Equiped_Lv_1[12]);
		Assert.Equal(new[] { 0, 2, 1, 0 }, save.Inven_Rune_Index_Type_1.Take(4));	// its own rune 2 came back first
		Assert.Equal(hp + 140, int.Parse(Label("SELECTED_Label_HP").Split(' ')[0]));	// 100 + 2 x 20
		Assert.Equal("+2", Label("Rune_Equiped_Label_Level[0]"));
		Assert.True(Lobby.BTN_Selected_Rune_UNEQUIP.activeSelf);
		// Unequip is paid in gems at Get_Price_Unequip_Rune(1) and needs the 100 gems seeded
		// above.
		Do(L + "tounequip_rune");
		save = Saved;
		Assert.Equal(100 - DataBaseScript.instance.Get_Price_Unequip_Rune(1), save.Gem);
		Assert.Equal(0, save.Mergemon_Rune_Equiped_1[12]);
		// The taken-off rune 3 goes into place 1 with its level 2, and the runes already there
		// move up one place: 2 to place 2 and 1 to place 3.
		Assert.Equal(new[] { 0, 3, 2, 1 }, save.Inven_Rune_Index_Type_1.Take(4));
		Assert.Equal(2, save.Inven_Rune_Lv_Type_1[1]);
		// With no rune worn, the HP label shows its first value again.
		Assert.Equal(hp, int.Parse(Label("SELECTED_Label_HP").Split(' ')[0]));
		Assert.Equal(0, Engine.Errors);
	}

	/// <summary>A flat damage rune (rune 1: 20, +4 a level) adds its value to the monster's damage.</summary>
	[Fact]
	public void AFlatDamageRuneAddsItsValueToTheDamage()
	{
		OpenRunes(d => { d.Inven_Rune_Index_Type_1[1] = 1; d.Inven_Rune_Lv_Type_1[1] = 1; });
		int damage = int.Parse(Label("SELECTED_Label_DAMAGE").Split(' ')[0]);
		Do("Btn_Rune_Inven toselect_rune");
		Do(L + "toequip_rune");
		// Rune 1 at level 1 gives 20 + 1 x 4 = 24.
		Assert.Equal(damage + 24, int.Parse(Label("SELECTED_Label_DAMAGE").Split(' ')[0]));
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void UpgradeSpendsTheGoldAndRaisesTheLevelThatQuestEightCounts()
	{
		// Rune 3 sits at level 0 in place 1, with 1000 gold to pay for one upgrade.
		OpenRunes(d => { d.Gold = 1000; d.Inven_Rune_Index_Type_1[1] = 3; });
		Do("Btn_Rune_Inven toselect_rune");
		// Opens the upgrade popup for the picked rune; at level 0 its percent label reads 100%.
		Do(L + "Select_Rune_Popup 1");
		Assert.Equal("100%", Label("Label_Selected_Rune_Upgrade_Persent"));
		Do(L + "toupgrade_rune");
		DataManager.GameData save = Saved;
		Assert.Equal(1000 - DataBaseScript.instance.Get_Price_Upgrade_Rune(0, 1), save.Gold);
		Assert.Equal(1, save.Inven_Rune_Lv_Type_1[1]);
		// The upgrade count in the save and quest 8's entry 1 both read 1 after this single
		// upgrade.
		Assert.Equal(1, save.Infor_Rune_Lvup);
		Assert.Equal(1, DataBaseScript.instance.Quest_Data(8)[1]);
		Assert.Equal("+1", Label("Rune_Inven_1[1]"));
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void SellingAnInventoryRuneOfAnotherTabPaysItsPriceAndClosesTheGap()
	{
		// Runes 31, 32 and 33 are placed in the second type's inventory, at places 1 to 3.
		OpenRunes(d => { d.Gold = 10; d.Inven_Rune_Index_Type_2[1] = 31; d.Inven_Rune_Index_Type_2[2] = 32; d.Inven_Rune_Index_Type_2[3] = 33; });
		// torune_type 1 shows the second inventory panel and hides the first.
		Do(L + "torune_type 1");
		Assert.True(Lobby.UI_INVEN_RUNE[1].activeSelf);
		Assert.False(Lobby.UI_INVEN_RUNE[0].activeSelf);
		Do(L + "Select_Rune_Inven 2");
		Assert.True(Lobby.BTN_Selected_Rune_SELL.activeSelf);
		Do(L + "tosell_rune");
		DataManager.GameData save = Saved;
		// The price is Get_Price_Sell_Rune at level 0 for rune 32's star, added to the 10 gold the
		// save starts with.
		Assert.Equal(10 + DataBaseScript.instance.Get_Price_Sell_Rune(0, DataTableManager.Instance.refRune[32].R_STAR), save.Gold);
		// Selling place 2 moves 33 down into the gap, which leaves place 3 empty and its label
		// blank.
		Assert.Equal(new[] { 0, 31, 33, 0 }, save.Inven_Rune_Index_Type_2.Take(4));
		Assert.Equal("", Label("Rune_Inven_2[3]"));
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void TooLittleGoldChangesNothingAndMaxLevelLockedOrWornRunesHideTheirButtons()
	{
		// 499 gold is too little to upgrade rune 3. Place 2 holds rune 1 at level 15, and monster
		// 12 wears rune 2.
		OpenRunes(d => { d.Gold = 499; d.Inven_Rune_Index_Type_1[1] = 3; d.Inven_Rune_Index_Type_1[2] = 1; d.Inven_Rune_Lv_Type_1[2] = 15; d.Mergemon_Rune_Equiped_1[12] = 2; });
		Do(L + "Select_Rune_Inven 1");
		// The dimmed upgrade sprite goes with a refused tap: gold, the level and the upgrade count
		// stay as they were.
		Assert.Equal(0.3f, Lobby.Sprite_Selected_Rune_Upgrade.alpha);
		Do(L + "toupgrade_rune");
		Assert.Equal(499, Saved.Gold);
		Assert.Equal(0, Saved.Inven_Rune_Lv_Type_1[1]);
		Assert.Equal(0, Saved.Infor_Rune_Lvup);
		// Locking sets the place's saved flag and swaps the sell button for the unlock button;
		// unlocking reverses both.
		Do(L + "tolock_rune");
		Assert.True(Saved.Inven_Rune_Locked_Type_1[1]);
		Assert.False(Lobby.BTN_Selected_Rune_SELL.activeSelf);	// a locked rune can't be sold
		Assert.True(Lobby.BTN_Selected_Rune_TOUNLOCK.activeSelf);
		Do(L + "tounlock_rune");
		Assert.False(Saved.Inven_Rune_Locked_Type_1[1]);
		Assert.True(Lobby.BTN_Selected_Rune_SELL.activeSelf);
		Do(L + "Select_Rune_Inven 2");	// at MAX_LV_RUNE: MAX in place of UPGRADE
		Assert.Equal(15, DataBaseScript.instance.MAX_LV_RUNE());
		Assert.False(Lobby.BTN_Selected_Rune_UPGRADE.activeSelf || Lobby.BTN_Selected_Rune_UPGRADE_POPUP.activeSelf);
		Assert.True(Lobby.BTN_Selected_Rune_MAX.activeSelf);
		Do(L + "Select_Rune_Inven 0");	// the worn rune: unequip, no sale
		Assert.True(Lobby.BTN_Selected_Rune_UNEQUIP.activeSelf);
		Assert.False(Lobby.BTN_Selected_Rune_SELL.activeSelf || Lobby.BTN_Selected_Rune_EQUIP.activeSelf);
		Assert.Equal(0, Engine.Errors);
	}
}
