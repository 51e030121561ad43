/*
 * Drives the lobby's ads end to end: each test runs text commands, then checks the ad lines in
 * what Printed returns, PlayerPrefs counters, the save, and that Engine.Errors stayed 0. StartWith
 * with INAPP[4] set to 1 restarts on a save for which the tests expect no interstitial and no
 * banner.
 */
using System;
using IgaworksUnityAOS;
using UnityEngine;
using Xunit;

/// <summary>Ads in the lobby: interstitials by start count, the bottom banner, rewarded videos through
/// AdMob, and the offerwall's rewards paid through Adpopcon_Script.</summary>
public class AdsTests : GameTest
{

	/// <summary>
	/// Reloads Gameplay and returns what the next second printed, so each call is one more lobby
	/// start.
	/// </summary>
	static string Lobby()
	{
		Application.LoadLevel("Gameplay");
		return Printed("wait 1");
	}

	[Fact]
	public void InterstitialShowsFromTheThirdStartOnAndNeverWithAdRemoval()
	{
		// Start one comes from "wait 3" and start two from Lobby(): ADCOUNT reaches 2 with no
		// interstitial, and starts three and four each show one.
		Assert.DoesNotContain("interstitial", Printed("wait 3"));
		Assert.DoesNotContain("interstitial", Lobby());
		Assert.Equal(2, PlayerPrefs.GetInt("ADCOUNT"));
		Assert.Contains("[ad] interstitial shown", Lobby());
		Assert.Contains("[ad] interstitial shown", Lobby());
		StartWith(d => d.INAPP[4] = 1);
		Assert.DoesNotContain("[ad]", Printed("wait 3").Replace("[ad] video requested", ""));
		Assert.Equal(2, PlayerPrefs.GetInt("ADCOUNT"));
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void BannerShowsBelowWithTheTopUiMovedAndTheOptionFlipsAdsBanner()
	{
		Assert.Contains("[ad] banner at BottomCenter", Printed("wait 3"));
		Shop_Script shop = Shop_Script.instance;
		// With the bottom banner, the top UI sits at y -105 and TOP_ADS_UIOB shows; with INAPP[4]
		// set, y is 0 and it is hidden.
		Assert.Equal(-105, shop.TOP_UI_POS[0].transform.localPosition.y);
		Assert.True(shop.TOP_ADS_UIOB.activeSelf);
		// Each toadsbanner call flips ADS_BANNER: the first call gives 1 and shows the banner
		// again, and the second gives 0.
		Assert.Contains("[ad] banner at BottomCenter", Printed("Game_Option toadsbanner"));
		Assert.Equal(1, PlayerPrefs.GetInt("ADS_BANNER"));
		Printed("Game_Option toadsbanner");
		Assert.Equal(0, PlayerPrefs.GetInt("ADS_BANNER"));
		StartWith(d => d.INAPP[4] = 1);
		Assert.DoesNotContain("banner", Printed("wait 3", "Game_Option toadsbanner"));
		Assert.Equal(0, Shop_Script.instance.TOP_UI_POS[0].transform.localPosition.y);
		Assert.False(Shop_Script.instance.TOP_ADS_UIOB.activeSelf);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void AdMobVideoIsRequestedOnStartAndAFinishedOnePaysThroughVideoEndAdmob()
	{
		Assert.Contains("[ad] video requested", Printed("wait 3"));
		Assert.Contains("[ad] video shown to the end", Printed("Shop_Script tofree_video 3"));
		Assert.Equal(15, Saved.Gem);
		Assert.True(DataStreamManager.instance.BuffBool[3]);
		// Used up: AdMob is asked again and Unity Ads fills in; the next one is AdMob's again.
		string printed = Printed("Shop_Script tofree_video 4", "Shop_Script tobuy_skin_video");
		// Dropping carriage returns keeps this ordered three-line match independent of line
		// endings.
		Assert.Contains("[ad] video requested\n[ad] rewardedVideo shown to the end\n[ad] video shown to the end", printed.Replace("\r", ""));
		Assert.Equal(10, Saved.Ruby);
		Assert.True(DataStreamManager.instance.BuffBool[1]);
		Assert.Equal(3, Saved.Infor_ViewVideo);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void OfferwallPaysAQueuedRewardOnceThroughGetGold()
	{
		Do("wait 3");
		Assert.Contains("[offerwall] opened and closed", Printed("Adpopcon_Script ViewFreeShop"));
		Assert.Equal(0, Saved.Gem);
		IgaworksUnityPluginAOS.QueueReward("c1", "Install", 50, "r1");
		// The queued reward is paid once: 50 gems, with r1 stored as 1, and the next open adds
		// nothing.
		Assert.Contains("rewardkey >>>>> r1", Printed("Adpopcon_Script ViewFreeShop"));
		Assert.Equal(50, Saved.Gem);
		Assert.Equal(1, PlayerPrefs.GetInt("r1"));
		Do("Adpopcon_Script ViewFreeShop");
		Assert.Equal(50, Saved.Gem);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void OfferwallNeverPaysTheSameKeyTwiceNorARewardOfZero()
	{
		Do("wait 3");
		IgaworksUnityPluginAOS.QueueReward("c1", "Install", 50, "r1");
		Do("Adpopcon_Script ViewFreeShop");
		// Key r1 queued again is skipped, and r2, worth 0, is logged but pays nothing, so gems
		// stay 50 in the save and in the lobby.
		IgaworksUnityPluginAOS.QueueReward("c1", "Install", 50, "r1");
		IgaworksUnityPluginAOS.QueueReward("c2", "Survey", 0, "r2");
		Assert.Contains("rewardkey >>>>> r2", Printed("Adpopcon_Script ViewFreeShop"));
		Assert.Equal(50, Saved.Gem);
		Assert.Equal(50, GameScript_Lobby_RENVATEC.instance.Now_Gem());
		Assert.Equal(0, Engine.Errors);
	}
}
