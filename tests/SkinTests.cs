/*
 * Tests the lobby's skin screen and the tank purchase on a save prepared by Open. Open starts the
 * game with the given changes, waits three seconds and picks bottom tab 2. Spares seeds spare
 * copies from skin 2 upward. Copies counts owned skins plus spares, so a mix shows as a drop equal
 * to the spares it takes and a rise of one for each result. Results are read from Saved, the
 * lobby's buttons, the battle and tank scripts, EffectManager's message label and the screen dump.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The skin screen: equip, the 4x and 44x mixes, the collection, book gems; and the tanks.</summary>
public class SkinTests : GameTest
{
	static GameScript_Lobby_RENVATEC Lobby { get { return GameScript_Lobby_RENVATEC.instance; } }
	/// <summary>
	/// The skin's star, read from B_STAR in the skin table.
	/// </summary>
	static int Star(int skin) { return DataTableManager.Instance.refSkin[skin].B_STAR; }

	/// <summary>Starts on the starter save with the given changes, on the skin screen.</summary>
	static void Open(Action<DataManager.GameData> change)
	{
		StartWith(change);
		Do("wait 3");
		Do("GameScript_Lobby_RENVATEC Select_Bot 2");
	}

	/// <summary>Skins and spare copies: a mix takes its spares and each result adds one.</summary>
	static int Copies(DataManager.GameData save) { return save.Trainer_Have.Sum() + save.Trainer_Bool.Count(b => b); }

	/// <summary>Spare copies of 1-star skins 2.. : four each, and the rest on the last.</summary>
	static void Spares(DataManager.GameData save, int count)
	{
		// Count 5 gives skin 2 four spares and skin 3 one. Count 45 gives skins 2 to 12 four each
		// and skin 13 one, and count 43 leaves skin 12 with three. Each skin touched is also
		// marked owned.
		for (int i = 2; count > 0; i++) { save.Trainer_Bool[i] = true; save.Trainer_Have[i] = Math.Min(4, count); count -= 4; }
	}

	[Fact]
	public void EquippingAnOwnedSkinSavesItAndTheBattleAndTankTakeIt()
	{
		// Skin 21 is owned and skin 30 is not, so 30 shows the locked button and 21 shows the
		// equip button.
		Open(save => save.Trainer_Bool[21] = true);
		Do("GameScript_Lobby_RENVATEC Select_Skin 30");
		Assert.False(Lobby.BTN_OB_SKIN_SELECTED_EQUIP.activeSelf);
		Assert.True(Lobby.BTN_OB_SKIN_SELECTED_LOCKED.activeSelf);
		Do("GameScript_Lobby_RENVATEC Select_Skin 21");
		Assert.True(Lobby.BTN_OB_SKIN_SELECTED_EQUIP.activeSelf);
		Assert.Contains("Label_Selected_Skin_No: No.21", Screen());
		Do("GameScript_Lobby_RENVATEC toequip_skin");
		Assert.Equal(21, Saved.Selected_Trainer);
		Assert.True(Lobby.BTN_OB_SKIN_SELECTED_EQUIPPED.activeSelf);
		// Equipping skin 21 changes the battle sprite to c_21 and sets the tank's skill time to 8
		// and its SP_INDEX to 6.
		Assert.Equal("c_21", GameScript_Lobby_Battle.instance.Sprite_Trainer_Skin.spriteName);
		Assert.Equal(8, Tank_Script.instance.Max_Time_Skill);
		Assert.Equal(6, Tank_Script.instance.SP_INDEX);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void AFourMixSpendsFourSparesOfTheStarForOneSkinOfThatStarOrTheNext()
	{
		Open(save => Spares(save, 5));
		Do("GameScript_Lobby_RENVATEC Select_UI_SKIN_2_star 0");
		Do("GameScript_Lobby_RENVATEC to_into_skinmix");
		// Entering the mix from star tab 0 lights the 4x button. Reset dims it back to 0.3, so the
		// mix is entered again before mixing.
		Assert.Equal(1f, Lobby.Sprite_Btn_Mix_4x.alpha);
		Do("GameScript_Lobby_RENVATEC toreset_skin_mix");
		Assert.Equal(0.3f, Lobby.Sprite_Btn_Mix_4x.alpha);
		DataManager.GameData before = Saved;
		Do("GameScript_Lobby_RENVATEC to_into_skinmix");
		Do("GameScript_Lobby_RENVATEC tomix_skin");
		DataManager.GameData after = Saved;
		// All four spares come from skin 2, and skin 3 keeps its one; four spares go and one skin
		// comes, so Copies drops by 3.
		Assert.Equal(new[] { 0, 1 }, new[] { after.Trainer_Have[2], after.Trainer_Have[3] });
		Assert.Equal(Copies(before) - 3, Copies(after));
		// The result, skin 23, is a 2-star skin, and the message gives its name with (+1).
		Assert.True(after.Trainer_Bool[23]);
		Assert.Equal(2, Star(23));
		Assert.Equal(DataTableManager.Instance.GetData_Name(DataTableManager.Instance.refSkin[23].B_NAME) + " (+1)", EffectManager.instance.Label_Message.text);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void AFortyFourMixSpendsFortyFourSparesForElevenResults()
	{
		Open(save => Spares(save, 45));
		Do("GameScript_Lobby_RENVATEC to_into_skinmix_44x");
		// With 45 spares the counter shows 44 / 44.
		Assert.Contains("Label_numb_Mix_44x: 44 / 44", Screen());
		DataManager.GameData before = Saved;
		Do("GameScript_Lobby_RENVATEC tomix_skin_44x");
		// 44 spares go and 11 results come, a net drop of 33. The message lists the 11 results
		// separated by ", ".
		Assert.Equal(Copies(before) - 44 + 11, Copies(Saved));
		Assert.Equal(11, EffectManager.instance.Label_Message.text.Split(", ").Length);
		Assert.Contains("Label_numb_Mix_44x: 0 / 44", Screen());
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void TheCollectionShowsOwnedSetsAndTheirBonuses()
	{
		// With skin 2 owned, set 1 reads 2/2 and set 2 reads 0/2.
		Open(save => save.Trainer_Bool[2] = true);
		Do("GameScript_Lobby_RENVATEC Select_UI_SKIN 1");
		string[] screen = Screen();
		Assert.Contains("Label_Name[1]: " + DataTableManager.Instance.GetData_Name(301) + " (2/2)", screen);
		Assert.Contains("Label_Name[2]: " + DataTableManager.Instance.GetData_Name(302) + " (0/2)", screen);
		// Collection rows sorted by SCL_Numb: the complete first set's bonus value is green and
		// the second's is gray.
		BTN_SkinCollect[] rows = Engine.All().Select(go => go.GetComponent<BTN_SkinCollect>()).Where(r => r != null).OrderBy(r => r.SCL_Numb).ToArray();
		Assert.Equal(new[] { Color.green, Color.gray }, new[] { rows[0].Label_SP_INDEX_VALUE.color, rows[1].Label_SP_INDEX_VALUE.color });
		SkinCollect_Icon[] icons = Engine.All().Select(go => go.GetComponent<SkinCollect_Icon>()).Where(i => i != null).ToArray();
		// Icons of owned skins are white, and unowned ones are black.
		Assert.Equal(Color.white, icons.First(i => i.skin_num == 2).Sprite_Icon.color);
		Assert.Equal(Color.black, icons.First(i => i.skin_num == 3).Sprite_Icon.color);
		Lobby_Skin_Data bonus = Find<Lobby_Skin_Data>();
		// The complete set adds 3% to element 1's damage, while element 2 gets +0%.
		Assert.Equal("+3%", bonus.Label_Elemental_Damage[1].text);
		Assert.Equal("+0%", bonus.Label_Elemental_Damage[2].text);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void BookGemsPayTheSkinsStarPriceAndMarkTheReward()
	{
		Open(save => save.Trainer_Bool[48] = true);
		Do("GameScript_Lobby_RENVATEC togetgem_book_skin 48");
		// The book reward for owned skin 48 pays 50 gems, sets its reward flag and updates the gem
		// label.
		Assert.Equal(50, Saved.Gem);
		Assert.True(Saved.Trainer_Book_Reward[48]);
		Assert.Contains("Label_Gem: 50", Screen());
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void ABoughtTankCanBeSelectedForTheBattle()
	{
		// 600 gems buy tank 2, and 100 are left after the purchase.
		Open(save => save.Gem = 600);
		Do("GameScript_Lobby_RENVATEC tobuy_tank 2");
		Assert.Equal(100, Saved.Gem);
		Assert.True(Saved.Tank_Bool[2]);
		Do("GameScript_Lobby_RENVATEC toselect_tank 2");
		Assert.Equal(2, Saved.Selected_Tank);
		// Selecting tank 2 shows only its top object and switches the battle's tank sprite to t2.
		Assert.Equal(2, Tank_Script.instance.Tank_Index);
		Assert.True(Tank_Script.instance.Tank_Ob_Top[2].activeSelf);
		Assert.False(Tank_Script.instance.Tank_Ob_Top[1].activeSelf);
		Assert.Equal("t2", GameScript_Lobby_Battle.instance.Sprite_Tank_Skin.spriteName);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void TooFewSparesOrGemsChangeNothing()
	{
		// 43 spares leave skin 12 one short for the 44x mix. Skin 21 has only three spares for the
		// mix on star tab 1, and 1499 gems are too few for tank 3.
		Open(save => { Spares(save, 43); save.Trainer_Bool[21] = true; save.Trainer_Have[21] = 3; save.Gem = 1499; });
		// The whole save is serialized before and after the taps, so a change to any field by a
		// refused action fails the test.
		string start = JsonFx.Json.JsonWriter.Serialize(Saved);
		Do("GameScript_Lobby_RENVATEC Select_UI_SKIN_2_star 1");
		Do("GameScript_Lobby_RENVATEC to_into_skinmix");
		Do("GameScript_Lobby_RENVATEC tomix_skin");
		Do("GameScript_Lobby_RENVATEC Select_UI_SKIN_2_star 0");
		Do("GameScript_Lobby_RENVATEC to_into_skinmix_44x");
		Do("GameScript_Lobby_RENVATEC tomix_skin_44x");
		Do("GameScript_Lobby_RENVATEC tobuy_tank 3");
		Assert.Equal(start, JsonFx.Json.JsonWriter.Serialize(Saved));
		Assert.Equal(0, Engine.Errors);
	}
}
