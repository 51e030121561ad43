/*
 * Checks the program's first start: the starter save, reloading it, the title's timing and the ban
 * check. Tests run engine frames and restart with Program.Start(Seed); the save written by one
 * start is still there for the next.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void FirstStartCreatesTheStarterSaveAndTheNextStartLoadsIt()
	{
		Engine.Frame();
		DataManager.GameData save = Saved;
		Assert.Equal(2, save.Now_Egg);
		Assert.Equal(12, save.Index_MM_Rare[0]);
		Assert.Equal(10, save.SoulStone);
		Assert.Equal(1, save.Season);
		Assert.Equal(PlayerPrefs.GetString("USERID"), save.playerName);
		Assert.EndsWith("Player", save.playerName);

		DataManager.Instance.gameData.Gem = 77;
		DataManager.Instance.SaveData();
		Program.Start(Seed);
		Engine.Frame();
		// After the restart the 77 gems are still there, so the second start loads the save and
		// doesn't write a fresh starter one.
		Assert.Equal(77, DataManager.Instance.gameData.Gem);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void StartingInASceneOtherThanThisSceneCreatesNoStarterSave()
	{
		// Setting another scene name before the first frame skips the starter save.
		Find<DataManager>().ThisScene = "Gameplay";
		Engine.Frame();
		// DataStreamManager's season check still saves the blank data it fills the magic shop into.
		Assert.Null(Saved.playerName);
		Assert.Equal(0, Saved.Now_Egg);
	}

	[Fact]
	public void TitleShowsForLanguagesOneToThreeAndLeadsOnOnceAfterTimeNext()
	{
		Engine.Frame();
		for (int language = 0; language <= 3; language++)
		{
			PlayerPrefs.SetInt("Language", language);
			Program.Start(Seed);
			int loads = 0;
			// Counts Gameplay loads: none by 1.8 s, and exactly one after 3 s more.
			Engine.AddScene("Gameplay", () => loads++);
			Engine.Frame();
			Assert.Equal(language != 0, Find<loading_tofirst>().OB_TEXT_TITLE.activeSelf);
			Engine.Run(1.8f);
			Assert.Equal(0, loads);
			Engine.Run(3f);
			Assert.Equal(1, loads);
			Assert.Equal("Gameplay", Application.loadedLevelName);
		}
	}

	[Theory]
	[InlineData("BAN_USER", true, false)]
	[InlineData("BAN_USER_OUT", true, true)]
	[InlineData("", false, false)]
	public void BanCheckZeroesInappOnlyForListedUsers(string list, bool zeroed, bool quits)
	{
		Engine.Frame();
		// All seven INAPP counters start at 1. A list holding this user's id zeroes them, and
		// BAN_USER_OUT also asks to quit; an id with a leading "1" doesn't match.
		for (int i = 0; i < 7; i++) DataManager.Instance.gameData.INAPP[i] = 1;
		DataManager.Instance.SaveData();
		Program.Start(Seed);
		Check_Reset_User check = Find<Check_Reset_User>();
		string id = PlayerPrefs.GetString("USERID");
		if (list == "BAN_USER") check.BAN_USER = new[] { "someone", id };
		if (list == "BAN_USER_OUT") check.BAN_USER_OUT = new[] { id };
		if (list == "") check.BAN_USER = new[] { "1" + id };
		Engine.Frame();
		for (int i = 0; i < 7; i++) Assert.Equal(zeroed ? 0 : 1, Saved.INAPP[i]);
		Assert.Equal(quits, Engine.QuitRequested);
	}
}
