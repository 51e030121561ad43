using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The return from the lobby's stage (State_UI 9) and the map select it goes through.</summary>
public class ReturnTests : GameTest
{
	static Lobby_Return_Data Panel { get { return Find<Lobby_Return_Data>(); } }

	/// <summary>Starts on the given stage (best 80) and gems, and opens the return panel.</summary>
	static void Open(int stage, int gem = 0)
	{
		StartWith(save => { save.Now_Stage = stage; save.Max_Stage = 80; save.Gem = gem; });
		Do("wait 3");
		Do("GameScript_Lobby_RENVATEC Select_Bot 9");
	}

	static void Paid(double gold, double stones, int gem, int returns)
	{
		DataManager.GameData save = Saved;
		Assert.Equal(gold, save.Gold);
		Assert.Equal(new[] { 0, stones, stones, stones, stones, stones }, save.Stone_Elemental.Take(6));
		Assert.Equal(new[] { gem, 1, 80, returns, returns }, new[] { save.Gem, save.Now_Stage, save.Max_Stage, save.Infor_Return_Number, save.Total_Return_Number });
	}

	[Fact]
	public void ReturnPaysTheStagesRewardAndGoesThroughTheMapSelectToStageOne()
	{
		Open(DataBaseScript.instance.Get_Minium_Return_Stage());
		Assert.Equal(new[] { true, false }, new[] { Panel.BTN_RETURN.activeSelf, Panel.BTN_LOCKED.activeSelf });
		Assert.Equal(new[] { "+50,000", "+250", "250" }, new[] { Panel.Label_Gold.text, Panel.Label_Ele_Stone[1].text, Panel.Label_Price_Return.text });
		Do("GameScript_Lobby_RENVATEC togo_Return");
		Paid(50000, 250, 0, 1);
		Assert.Equal("8_Loading_toselectmap", Application.loadedLevelName);
		Do("wait 2.1");
		Assert.Equal("SelectMap", Application.loadedLevelName);
		Do("wait 1");
		Assert.Equal("5_Loading_tolobby_move", Application.loadedLevelName);
		Do("wait 2.1");
		Assert.Equal(1, GameScript_Lobby_Battle.instance.NowStage);
		Assert.Equal(0, Engine.Errors);
	}

	/// <summary>The doubled return pays twice for its gems and counts as a return; with too few gems it
	/// does nothing.</summary>
	[Theory]
	[InlineData(400, true)]
	[InlineData(299, false)]
	public void TheDoubledReturnPaysTwiceForItsGems(int gem, bool paid)
	{
		Open(60, gem);
		Assert.Equal(paid ? 1 : 0.3f, Panel.Sprite_Btn_2x_Return.alpha);
		Do("GameScript_Lobby_RENVATEC togo_Return_2x");
		if (paid) Paid(120000, 600, gem - 300, 1);
		else Assert.Equal(new[] { 60, gem }, new[] { Saved.Now_Stage, Saved.Gem });
		Assert.Equal(paid ? "8_Loading_toselectmap" : "Gameplay", Application.loadedLevelName);
		Assert.Equal(0, Engine.Errors);
	}

	/// <summary>Below the minimum stage the panel shows the lock and no reward; the return button, reached
	/// while hidden, still pays the stage's reward and goes back to stage 1, as the code has it.</summary>
	[Fact]
	public void BelowTheMinimumStageThePanelShowsTheLock()
	{
		Open(10);
		Assert.Equal(new[] { false, true }, new[] { Panel.BTN_RETURN.activeSelf, Panel.BTN_LOCKED.activeSelf });
		Assert.Equal(new[] { "", "" }, new[] { Panel.Label_Gold.text, Panel.Label_Ele_Stone[1].text });
		Do("GameScript_Lobby_RENVATEC togo_Return");
		Paid(10000, 50, 0, 1);
		Assert.Equal(0, Engine.Errors);
	}

	/// <summary>An area marks itself and lights the go button; go with no area does nothing, with one it
	/// saves stage 1 and goes to the lobby.</summary>
	[Fact]
	public void TheMapSelectGoesOnOnlyWithAnArea()
	{
		Open(50);
		Do("GameScript_Lobby_RENVATEC togo_Return");
		Do("wait 2.1");
		Script_Select_Area map = Find<Script_Select_Area>();
		Assert.Equal(0.3f, map.Sprite_alpha_btn_go.alpha);
		Do("Script_Select_Area togo_area");
		Assert.Equal("SelectMap", Application.loadedLevelName);
		Do("Script_Select_Area Select_Area 2");
		Assert.Equal(new[] { false, false, true, false, false, false }, map.OB_SELECT_AREA.Select(a => a.activeSelf));
		Assert.Equal(1, map.Sprite_alpha_btn_go.alpha);
		Do("Script_Select_Area togo_area");
		Assert.Equal("5_Loading_tolobby_move", Application.loadedLevelName);
		Assert.Equal(1, Saved.Now_Stage);
		Assert.Equal(0, Engine.Errors);
	}
}
