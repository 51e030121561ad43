/*
 * Checks the Game_Option screen by typing commands for its methods and then reading PlayerPrefs
 * keys, shown sprites and labels, and what the host printed for links and Play Games calls. Each
 * test opens the lobby through Open, which edits a fresh save, starts the game again and waits
 * three seconds. Shown reads an option field by reflection and turns a sprite into its name and
 * colour, a GameObject into its active state, and anything else into null, so a toggle whose field
 * is neither gets no check of its screen. Several tests start the game again on the same file to
 * see what it reads back.
 */
using System;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

/// <summary>The option screen (Game_Option): toggles, frame rate, language, links, reset and exit,
/// cloud save and load, achievements and leaderboards.</summary>
public class OptionTests : GameTest
{
	static Game_Option Option { get { return Game_Option.instance; } }
	static GameScript_Lobby_RENVATEC Lobby { get { return GameScript_Lobby_RENVATEC.instance; } }

	static void Open(Action<DataManager.GameData> change) { StartWith(change); Do("wait 3"); }

	/// <summary>What the option screen shows in one of its fields: a sprite's name and colour, a marker's state.</summary>
	static string Shown(string field)
	{
		// A name that Game_Option lacks gives a null FieldInfo, and the GetValue call on it then
		// throws.
		object o = typeof(Game_Option).GetField(field).GetValue(Option);
		return o is UISprite sprite ? sprite.spriteName + sprite.color : o is GameObject go ? "" + go.activeSelf : null;
	}

	[Fact]
	public void EveryToggleFlipsItsKeyAndTheOptionScreenShowsTheNewState()
	{
		Open(d => d.playerLevel = 5);
		// Each entry holds the button method, the PlayerPrefs key it flips and the Game_Option
		// field that shows it, separated by spaces.
		string[] toggles =
		{
			"Btn_BGM bgmoff Sprite_OnOff_Bgm", "Btn_EFFECTSOUND effectoff Sprite_OnOff_EffectSound", "Btn_GoldEf goldef Sprite_OnOff_GoldEf",
			"Btn_Notattack normalattack Sprite_OnOff_NormalMM_Attack", "Btn_Bone option_bone Sprite_OnOff_Bone", "Btn_Weather option_weather OB_WEATHER",
			"Btn_TT Trainer_Text Sprite_Trainer_Text", "Btn_DT texton1 Sprite_OnOff_DamageText", "Btn_Effect2d effect2d_on Sprite_OnOff_Effect2d",
			"Btn_TamingFast option_fast Sprite_OnOff_TamingFast", "BTN_SK_AUTO AUTOSKILL Sprite_AutoSkill", "Btn_AutoHatch auto_hatch Auto_Hatch_OFF",
			"Btn_AutoMerge auto_merge Auto_Merge_OFF", "toadsbanner ADS_BANNER Sprite_Banner",
		};
		foreach (string[] t in toggles.Select(line => line.Split(' ')))
		{
			// Each toggle must set its key to 1 and then back to 0, and the shown state must
			// return to what it was before the first tap.
			string before = Shown(t[2]);
			Do("Game_Option " + t[0]);
			Assert.Equal(1, PlayerPrefs.GetInt(t[1]));
			if (before != null) Assert.NotEqual(before, Shown(t[2]));
			Do("Game_Option " + t[0]);
			Assert.Equal(0, PlayerPrefs.GetInt(t[1]));
			Assert.Equal(before, Shown(t[2]));
		}
		// With every key back at 0, bgmoff shows BTN_ON while option_fast shows BTN_OFF.
		Assert.Equal("BTN_ON BTN_OFF", Option.Sprite_OnOff_Bgm.spriteName + " " + Option.Sprite_OnOff_TamingFast.spriteName);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void FrameRateIsStoredAndFrameManagerAppliesItNowAndOnTheNextStart()
	{
		Open(d => { });
		Do("Game_Option Btn_Fps 1");
		Assert.Equal(1, PlayerPrefs.GetInt("fps"));
		Assert.Equal(60, Application.targetFrameRate);
		Assert.Equal(Color.green, Option.Sprite_Fps[1].color);
		// The frame rate is cleared before the restart, so the 60 seen after it can only come from
		// the stored fps key.
		Application.targetFrameRate = -1;
		Program.Start(Seed);
		Engine.Frame();
		Assert.Equal(60, Application.targetFrameRate);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void LanguageReloadsTheLobbyInItsTextsAndFontAndSwitchesTheCommunityLink()
	{
		Open(d => { });
		Do("Game_Option BTN_LANGUAGE 1");
		Do("wait 1");
		Assert.Equal(1, PlayerPrefs.GetInt("Language"));
		Assert.True(Option.Language_Selected[1].activeSelf);
		Assert.Equal(DataTableManager.Instance.GetLanguageData(269), Option.Label_AutoSkill.text);
		Assert.Same(FontManager.Instance.Font_UI[1], Option.Label_AutoSkill.trueTypeFont);
		// In language 1 the community link prints URL_NAVER, while the links test below, with no
		// language set, sees it print URL_FACEBOOK.
		Assert.Contains("open URL " + Global_GameData.instance.URL_NAVER, Printed("Game_Option tocommunity"));
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void LinksOpenTheirGlobalGameDataAddresses()
	{
		Open(d => { });
		Global_GameData urls = Global_GameData.instance;
		string printed = Printed("Game_Option tofacebook", "Game_Option toreview", "Game_Option tocommunity", "Game_Option tomoregames");
		string[] expected = { urls.URL_FACEBOOK, urls.URL_REVIEW, urls.URL_FACEBOOK, urls.URL_MOREGAMES };
		Assert.Equal(expected.Select(u => "open URL " + u), printed.Split(Environment.NewLine).Where(l => l.StartsWith("open URL")));
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void ResetDeletesAllDataAndQuitsSoTheNextStartIsAFirstStart()
	{
		Open(d => { d.Gold = 5000; d.playerLevel = 9; });
		// Reset has to request a quit and log no errors before the restart.
		Do("Game_Option toreset");
		Assert.True(Engine.QuitRequested);
		Assert.Equal(0, Engine.Errors);
		// The restart must find no gameData and no USERID; one frame later a new save exists with
		// 0 gold and 2 eggs.
		Program.Start(Seed);
		Assert.False(PlayerPrefsPro2.HasKey("gameData"));
		Assert.Equal("", PlayerPrefs.GetString("USERID"));
		Engine.Frame();
		Assert.Equal(0, Saved.Gold);
		Assert.Equal(2, Saved.Now_Egg);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void ExitPopupClosesAndExitSavesAndQuits()
	{
		Open(d => { });
		// Back from the lobby opens the exit popup, and tox_exit closes it.
		Do("back");
		Assert.True(Lobby.UI_ALL[2].activeSelf);
		Do("Game_Option tox_exit");
		Assert.False(Lobby.UI_ALL[2].activeSelf);
		// The gold is added through the lobby and not saved here, so 700 can reach the save only
		// through toexit.
		Lobby.GetGold(700);
		Do("Game_Option toexit");
		Assert.True(Engine.QuitRequested);
		Assert.Equal(700, Saved.Gold);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void CloudSaveKeepsTheDataAndLoadBringsItBackIntoTheReloadedLobby()
	{
		Open(d => d.Gold = 1234);
		// toachieve signs in first, so the save goes to the USERDATA_GSO snapshot.
		Do("Game_Option toachieve");
		Do("Game_Option tosave");
		Assert.Equal("Data Save(Complete)", Message);
		Assert.False(Lobby.UI_ALL[3].activeSelf);
		Assert.Contains("[Play Games saved games: USERDATA_GSO]", Printed("Game_Option to_check_data"));
		// The local gold is overwritten with 99 and saved, so only a load of the cloud copy can
		// bring 1234 back; the wait lets the lobby reload.
		DataManager.Instance.gameData.Gold = 99;
		DataManager.Instance.SaveData();
		Do("Game_Option toload");
		Assert.Equal("Data Load(Complete)", Message);
		Do("wait 1");
		Assert.Equal(1234, Saved.Gold);
		Assert.Equal("1,234", Lobby.Label_Gold.text);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void SignedOutSaveOrLoadOnlySignsInAndAMissingSnapshotEndsTheBusyScreenWithLoadendError()
	{
		Open(d => { });
		// While signed out, tosave only signs in: no snapshot is listed and no message shows.
		Do("Game_Option tosave");
		Assert.True(PlayGameServices.isSignedIn());
		Assert.Equal("[Play Games saved games: ]", Printed("Game_Option to_check_data").Trim());
		Assert.Equal("", Message);
		// The load then finds no snapshot: the message reads hasDataAvailable, State_All is back
		// at 0 and the busy screen UI_ALL[3] is hidden.
		Do("Game_Option toload");
		Assert.Equal("hasDataAvailable", Message);
		Assert.Equal(0, Lobby.State_All);
		Assert.False(Lobby.UI_ALL[3].activeSelf);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void LevelsFiveToTwentyFiveUnlockAchievementsAndTheLobbyPostsTheRankings()
	{
		// From level 4, 21 taps of totest_lvup reach 25 and pass each of the five achievement
		// levels once.
		Open(d => d.playerLevel = 4);
		Assert.Equal("PLAYER", Option.Label_UserName.text);
		Assert.Equal(PlayerPrefs.GetString("USERID"), Option.Label_UserId.text);
		Assert.Empty(PlayGameServices.Reported);
		Do("Game_Option toachieve");
		Assert.True(PlayGameServices.isSignedIn());
		for (int lv = 5; lv <= 25; lv++) Do("GameScript_Lobby_RENVATEC totest_lvup");
		Assert.Equal(25, Saved.playerLevel);
		Assert.Contains("[Play Games achievements: level5, level10, level15, level20, level25]", Printed("Game_Option toachieve"));
		// Reloading Gameplay lets the lobby post its scores, and the expected line is built from
		// the same rules the game reads.
		Application.LoadLevel("Gameplay");
		Do("wait 1");
		string scores = "power " + (int)DataBaseScript.instance.Check_Now_Team_Power() + ", level 25, stage " + Saved.Max_Stage + ", honor " + DataBaseScript.instance.Get_Trainer_Honor();
		Assert.Contains("[Play Games leaderboards: " + scores + "]", Printed("Game_Option toleader"));
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void WhatReadsEachKeyFollowsIt()
	{
		Open(d => { d.playerLevel = 5; d.Index_MM_Normal[0] = 2; d.Item_Parts_Bool[0] = true; });
		AudioSource bgm = BGM_MANAGER.instance.GetComponent<AudioSource>(), effect = EffectManager.instance.GetComponent<AudioSource>();
		Assert.True(bgm.isPlaying);
		Do("Game_Option Btn_BGM");
		Assert.False(bgm.isPlaying);
		Do("Game_Option Btn_BGM");
		Assert.True(bgm.isPlaying);
		Do("Game_Option Btn_EFFECTSOUND");
		Do("Game_Option tox");	// a sound of the effect manager
		// With effect sound off, tox plays nothing, so LastPlayed stays null.
		Assert.Null(effect.LastPlayed);
		Do("Game_Option Btn_EFFECTSOUND");
		Do("Game_Option tox");
		Assert.Same(EffectManager.instance.Sound_Effect[0], effect.LastPlayed);
		// Auto hatch runs its bar only while on.
		float bar = Option.Sprite_Bar_Auto_Hatch.fillAmount;
		Do("Game_Option Btn_AutoHatch");
		Do("wait 1");
		// Compared to three decimal places: while auto hatch is off, the bar must not move over a
		// whole second.
		Assert.Equal(bar, Option.Sprite_Bar_Auto_Hatch.fillAmount, 3);
		Do("Game_Option Btn_AutoHatch");
		Do("wait 1");
		Assert.True(Option.Sprite_Bar_Auto_Hatch.fillAmount > bar);
		// The bought auto skill: its button shows, and the tank then fires by itself once charged.
		Assert.True(Shop_Script.instance.BTN_AUTOSKILL.activeSelf);
		Do("Game_Option BTN_SK_AUTO");
		// Polls in 0.1 second steps for up to 15 seconds for a tank bullet, and fails if none
		// appears.
		WaitFor(() => Engine.All().Any(go => go.name == "Tank_Bullet(Clone)"), 15);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void TheLobbyBattleLeavesOutNormalUnitsHitEffectsAndBonesByTheirKeys()
	{
		// The keys are set before Open so the lobby reads them while it starts.
		PlayerPrefs.SetInt("normalattack", 1);
		PlayerPrefs.SetInt("effect2d_on", 1);
		PlayerPrefs.SetInt("option_bone", 1);
		Open(d => d.Index_MM_Normal[0] = 2);
		WaitFor(() => GameScript_Lobby_Battle.instance.InBattle, 3);
		// With normalattack at 1, no normal unit may stand in any player slot.
		Assert.All(GameScript_Lobby_Battle.instance.INS_OB_IN_PLAYERMM, mon => Assert.True(mon == null));
		Enemy_Mergemon enemy = Find<Enemy_Mergemon>();
		// The enemy is given a bone, moved to 0, 6 and hit by a shot of monster 12 for 100000
		// damage, so a single frame kills it.
		enemy.With_Bone = true;
		enemy.transform.position = new Vector3(0, 6, 0);
		GameObject shot = ItemManager.instance.OB_PLAYER_MERGEMON[12].GetComponent<Player_Mergemon>().BIMOB_CHOOSE[0];
		((GameObject)UnityEngine.Object.Instantiate(shot, enemy.transform.position, Quaternion.identity)).SendMessage("SET_DAMAGE", new float[] { 0, 100000, 0, 0, 0 });
		Engine.Frame();
		Assert.True(enemy == null);
		// After the kill, no hit or death effect may be in the scene, while a dust effect must be.
		Assert.DoesNotContain(Engine.All(), go => go.name == "FX_HIT(Clone)" || go.name == "FX_DIE(Clone)");
		Assert.Contains(Engine.All(), go => go.name == "FX_DUST_0(Clone)");
		Assert.Equal(0, Engine.Errors);
	}
}
