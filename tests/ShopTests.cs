/*
 * Taps Shop_Script's handlers on a lobby started from a prepared save. Each test checks gems,
 * gold, mileage, crystals, skins and pack flags in the saved data, along with button states. Lobby
 * starts the game with the given changes and waits three seconds before any tap. Cooldowns live in
 * DataStreamManager.TimeBuff: a test reads a slot after a purchase, then cuts the slot to about
 * one second and waits past it to see the ready button return. Billing goes through
 * Prime31.GoogleIAB; a purchase goes through only after PayNext, and otherwise the shop reports
 * ERROR 707.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The shop's taps (Shop_Script): purchases through billing, draws, items bought with gems,
/// gold, crystals or mileage, the magic shop, goal packs, free gifts and videos, coupons.</summary>
public class ShopTests : GameTest
{
	static Shop_Script Shop { get { return Shop_Script.instance; } }

	static void Lobby(Action<DataManager.GameData> change)
	{
		StartWith(change);
		Do("wait 3");
	}

	/// <summary>
	/// Owned skins plus spare copies; the tests compare this before and after their taps to count
	/// the skins gained.
	/// </summary>
	static int Skins(DataManager.GameData d) { return d.Trainer_Bool.Count(b => b) + d.Trainer_Have.Sum(); }

	[Fact]
	public void InAppPurchaseIsRefusedAsError707AndOnlyAPaidOneGrantsItsPack()
	{
		Lobby(d => { });
		Application.LoadLevel("Gameplay");	// a lobby loaded again hears each result once
		Do("wait 1");
		// BuySuccess can't be reached as a tap, and Do answers with a message saying so.
		Assert.Contains("not a tap", Do("Shop_Script BuySuccess 7"));
		Do("Shop_Script purchase_inapp 0");
		Assert.Equal("ERROR 707", Message);
		// Without PayNext, neither the gems nor any INAPP counter change.
		Assert.Equal(0, Saved.Gem + Saved.INAPP.Sum());
		Prime31.GoogleIAB.PayNext();
		Do("Shop_Script purchase_inapp 0");
		// Pack 0 grants 220 gems and marks INAPP[0].
		Assert.Equal(220, Saved.Gem);
		Assert.Equal(1, Saved.INAPP[0]);
		Prime31.GoogleIAB.PayNext();
		// Pack 4 sets the AUTOSKILL pref and part 0, shows the auto skill and bought buttons, and
		// hides the top ads panel. It grants no gems, so the total stays at 220.
		Do("Shop_Script purchase_inapp 4");
		Assert.Equal(1, Saved.INAPP[4]);
		Assert.Equal(1, PlayerPrefs.GetInt("AUTOSKILL"));
		Assert.True(Saved.Item_Parts_Bool[0]);
		Assert.True(Shop.BTN_AUTOSKILL.activeSelf && Shop.BTN_ONEBUY_BUYED[4].activeSelf);
		Assert.False(Shop.TOP_ADS_UIOB.activeSelf);
		Assert.Equal(220, Saved.Gem);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void SkinDrawsFreeGiftGemAndElevenfoldAddSkins()
	{
		// 2200 gems, a million gold and one gift box are just enough for the five draws below,
		// which leave all three at zero.
		Lobby(d => { d.Gem = 2200; d.Gold = 1000000; d.Gift[0] = 1; });
		int skins = Skins(Saved);
		Do("Shop_Script tobuy_skin_gold");
		Assert.True(Shop.BTN_BUY_SKIN_GOLD[1].activeSelf);	// its cooldown of 600 s
		// The comparison rounds to 0 decimal places, so a value a little under 600 still matches.
		Assert.Equal(600, DataStreamManager.instance.TimeBuff[2], 0);
		Do("Shop_Script tobuy_skin_gift");
		Do("Shop_Script tobuy_skin_gem");
		// One gem skin draw adds 10 mileage.
		Assert.Equal(10, Saved.Mileage);
		Do("Shop_Script tobuy_skin_gem_11x");
		Do("Shop_Script tobuy_skin_gold_11x");
		// 1 gold + 1 gift + 1 gem + 11 + 11 = 25 skins gained; the two elevenfold draws take
		// mileage from 10 to 110.
		Assert.Equal(skins + 25, Skins(Saved));
		Assert.Equal(0, Saved.Gem + Saved.Gold + Saved.Gift[0]);
		Assert.Equal(110, Saved.Mileage);
		// Cuts the gold draw's cooldown to 1 s, so the 1.1 s wait ends it and the ready face [0]
		// shows again.
		DataStreamManager.instance.TimeBuff[2] = 1;
		Do("wait 1.1");
		Assert.True(Shop.BTN_BUY_SKIN_GOLD[0].activeSelf);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void TicketsCostGemsAndGiveMileage()
	{
		Lobby(d => { d.Gem = 420; });
		GameScript_Lobby_RENVATEC lobby = GameScript_Lobby_RENVATEC.instance;
		// The lobby's ticket counts with the tower ticket appended; each should be one higher
		// after the five taps.
		int[] tickets = lobby.Ticket.Append(lobby.Ticket_Tower).ToArray();
		for (int i = 1; i <= 5; i++) Do("Shop_Script tobuy_ticket " + i);
		Assert.Equal(tickets.Select(t => t + 1), Saved.Ticket.Append(Saved.Ticket_Tower));
		Assert.Equal(0, Saved.Gem);
		// The five purchases use all 420 gems and give 20 mileage in all.
		Assert.Equal(20, Saved.Mileage);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void BoardAndRareMonstersAreBoughtWithGemsCrystalsOrMileage()
	{
		// Two purchases use gems or crystal 3, and two use mileage. Together they spend 200 gems,
		// 50 crystals and 1190 of the 1200 mileage.
		Lobby(d => { d.Gem = 200; d.Mileage = 1200; d.Cristal[3] = 50; });
		Do("Shop_Script buy_mat_mergemon 3");
		Do("Shop_Script buy_mat_mergemon_mileage 4");
		Do("Shop_Script buy_rare_mergemon 13");
		Do("Shop_Script buy_rare_mergemon_mileage 14");
		// Only the two bought board monsters, 3 and 4, appear as nonzero entries, in that order.
		Assert.Equal(new[] { 3, 4 }, Saved.Index_MM_Normal.Where(t => t > 0));
		Assert.True(Saved.MergeMon_Bool[13] && Saved.MergeMon_Bool[14]);
		Assert.Equal(0, Saved.Gem + Saved.Cristal[3]);
		Assert.Equal(10, Saved.Mileage);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void MileageShopAndPartsPayTheirPriceForTheirItem()
	{
		// 8200 mileage and 3000 gems exactly cover the skin box, the three crystals and the two
		// parts.
		Lobby(d => { d.Mileage = 8200; d.Gem = 3000; });
		Do("Shop_Script tobuy_m_skinbox");
		for (int i = 3; i <= 5; i++) Do("Shop_Script tobuy_m_cristal " + i);
		Do("Shop_Script tobuy_parts 0");
		Do("Shop_Script tobuy_parts 1");
		Assert.Equal(1, Saved.Gift[0]);
		Assert.Equal(new double[] { 10, 10, 10 }, Saved.Cristal.Skip(3).Take(3));
		Assert.True(Saved.Item_Parts_Bool[0] && Saved.Item_Parts_Bool[1]);
		// After the parts are bought, the auto skill button shows, as it does after pack 4.
		Assert.True(Shop.BTN_AUTOSKILL.activeSelf);
		Assert.Equal(0, Saved.Mileage + Saved.Gem);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void MagicShopSellsItsSlotsAndResetRedrawsThemWithACooldown()
	{
		// 20 gems and 5000 gold are used up exactly by the gold and gem slots. Soul stones start
		// at 0 so the free slot's 5 can be counted.
		Lobby(d => { d.Gem = 20; d.Gold = 5000; d.SoulStone = 0; });
		Do("Shop_Script tobuy_ms_free 0");	// the first slots: 7, 12, 27, 32, 38
		Do("Shop_Script tobuy_ms_gold 1");
		Do("Shop_Script tobuy_ms_gem 3");
		Assert.Equal(5, Saved.SoulStone);
		Assert.Equal(1, Saved.Cristal[3]);
		Assert.Equal(1, Saved.Gift[0]);
		Assert.Equal(0, Saved.Gem + Saved.Gold);
		Assert.Equal(new[] { true, true, false, true, false }, Saved.Magic_Shop_Buyed);
		// Reset clears every bought flag and draws new slot indexes. It starts TimeBuff[6] at 7200
		// s and shows the reset button's cooldown face [1].
		Do("Shop_Script toreset_magicshop");
		Assert.All(Saved.Magic_Shop_Buyed, Assert.False);
		Assert.NotEqual(new[] { 7, 12, 27, 32, 38 }, Saved.Magic_Shop_Index);
		Assert.True(Shop.BTN_BUY_MAGICSHOP_RESET[1].activeSelf);
		Assert.Equal(7200, DataStreamManager.instance.TimeBuff[6], 0);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void GoalPackGivesItsLevelRewardOnlyWithPackSeven()
	{
		// Level 6 with pack 7 bought: claiming goal 0 pays 200 gems and 10000 gold, marks the goal
		// ended and shows its done button.
		Lobby(d => { d.playerLevel = 6; d.INAPP[7] = 1; });
		Do("Shop_Script get_reward_goalpack 0");
		Assert.Equal(200, Saved.Gem);
		Assert.Equal(10000, Saved.Gold);
		Assert.True(Saved.GOALPACK_END[0]);
		Assert.True(Shop.BTN_GOALPACK_GET_END[0].activeSelf);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void FreeGiftAndVideosPayAndComeBackWhenTheirCooldownsEnd()
	{
		Lobby(d => { });
		int skins = Skins(Saved);
		Do("Shop_Script tofree_gem");
		Do("Shop_Script tofree_video 3");
		Do("Shop_Script tofree_video 4");
		Do("Shop_Script tobuy_skin_video");
		Assert.Equal(5 + 15, Saved.Gem);
		Assert.Equal(10, Saved.Ruby);
		Assert.True(Saved.Gold > 0);
		Assert.Equal(skins + 1, Skins(Saved));
		Assert.Equal(3, Saved.Infor_ViewVideo);
		// Each entry pairs a ready face [0] with a cooldown face [1]; after the taps all four show
		// [1].
		GameObject[][] buttons = { Shop.BTN_BUY_FREE_0, Shop.BTN_BUY_FREE_3, Shop.BTN_BUY_FREE_4, Shop.BTN_BUY_SKIN_VIDEO };
		Assert.All(buttons, b => Assert.True(b[1].activeSelf && !b[0].activeSelf));
		// Cuts slots 0 to 4 to at most 1 s and leaves shorter ones alone, so the 1.1 s wait ends
		// every cooldown.
		for (int i = 0; i < 5; i++) DataStreamManager.instance.TimeBuff[i] = Math.Min(DataStreamManager.instance.TimeBuff[i], 1);
		Do("wait 1.1");
		Assert.All(buttons, b => Assert.True(b[0].activeSelf && !b[1].activeSelf));
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void CouponsGrantTheirItems()
	{
		Lobby(d => { });
		// The two coupons together give 6 eggs in Rare_Egg[0], 3 gift boxes and skin 28.
		Do("Shop_Script Coupon_Zzi");
		Do("Shop_Script Coupon_ziro");
		Assert.Equal(6, Saved.Rare_Egg[0]);
		Assert.Equal(3, Saved.Gift[0]);
		Assert.True(Saved.Trainer_Bool[28]);
		Assert.Equal("Success", Message);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void TooLittleMoneyNoGiftBoxAFullBoardOrNoPackSevenChangeNothing()
	{
		// 199 gems and 200 mileage are too little, all ten board places are filled with monster 1,
		// and no gift box or pack 7 is set.
		Lobby(d => { d.Gem = 199; d.Mileage = 200; for (int i = 0; i < 10; i++) d.Index_MM_Normal[i] = 1; });
		int skins = Skins(Saved);
		Do("Shop_Script buy_mat_mergemon_mileage 3");
		// The refused mileage purchase shows a floating label in red.
		Assert.Equal(Color.red, Engine.All().First(go => go.name == "Label_TextUP(Clone)").GetComponent<UILabel>().color);
		Do("Shop_Script tobuy_skin_gem");
		Do("Shop_Script tobuy_skin_gift");
		Do("Shop_Script get_reward_goalpack 0");
		Assert.Equal(skins, Skins(Saved));
		Assert.Equal(new[] { 199, 200, 10 }, new[] { Saved.Gem, Saved.Mileage, Saved.Index_MM_Normal.Count(t => t > 0) });
		Assert.False(Saved.GOALPACK_END[0]);
		Assert.Equal(0, Engine.Errors);
	}
}
