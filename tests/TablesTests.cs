/*
 * Checks the tables loaded at start and the DataBaseScript rules that read them: localized labels,
 * tips, draws, prices, lab values, experience, return rewards and time formats. The constructor
 * runs one frame so the tables are loaded before each test. Random draws are sampled many times,
 * and each result is checked against the table row it names. Fixed rules are checked with worked
 * numbers.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The tables "0_Logo" loads and the DataBaseScript rules that rest on them, on the shipped data.</summary>
public class TablesTests : GameTest
{
	static DataBaseScript Db { get { return DataBaseScript.instance; } }
	static DataTableManager Tables { get { return DataTableManager.Instance; } }

	public TablesTests() { Engine.Frame(); }

	/// <summary>
	/// Builds a new object carrying a UILabel and the asked component, returns the component and
	/// hands the label back through out.
	/// </summary>
	static T Label<T>(out UILabel label) where T : Component
	{
		GameObject go = new GameObject("Label");
		label = go.AddComponent<UILabel>();
		return go.AddComponent<T>();
	}

	[Theory]
	[InlineData(9)]
	public void CsvLabelShowsItsLanguageTextInTheFontOfTheLanguage(int language)
	{
		PlayerPrefs.SetInt("Language", language);
		UILabel label;
		Set_Csv_Added csv = Label<Set_Csv_Added>(out label);
		// FOR and BAC wrap the text of entry 542, giving [Unlocked] in language 9, and the label
		// takes that language's entry in Font_UI.
		csv.FOR = "[";
		csv.CSVNUM = 542;
		csv.BAC = "]";
		Engine.Frame();
		Assert.Equal("[Unlocked]", label.text);
		Assert.NotNull(label.trueTypeFont);
		Assert.Same(FontManager.Instance.Font_UI[language], label.trueTypeFont);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void TipTextShowsOneOfTheTips110To114()
	{
		List<UILabel> labels = new List<UILabel>();
		for (int i = 0; i < 30; i++)
		{
			UILabel label;
			Label<TipText>(out label).Label_TipText = label;
			labels.Add(label);
		}
		Engine.Frame();
		// The texts of entries 110 to 114 in the current language.
		string[] tips = Enumerable.Range(110, 5).Select(Tables.GetLanguageData).ToArray();
		Assert.All(labels, l => Assert.Contains(l.text, tips));
		// Each of the 30 labels shows a tip; five distinct texts mean every tip turned up at least
		// once.
		Assert.Equal(5, labels.Select(l => l.text).Distinct().Count());
		Assert.Equal(0, Engine.Errors);
	}

	[Theory]
	[InlineData(0, 1)]
	[InlineData(20, 7)]
	public void AnEggHatchesANormalBoardTierUpToTheBuiltHatchLab(int labLevel, int topTier)
	{
		// Sets hatch labs 40 to 45 to the same level. At 0, 300 hatches give only tier 1; at 20
		// the top tier seen is 7, and every result has rarity 1.
		for (int lab = 40; lab <= 45; lab++) DataManager.Instance.gameData.Lab_Upgrade_Lv[lab] = labLevel;
		int[] tiers = Enumerable.Range(0, 300).Select(i => Db.Egg_To_Elemental_Mergemon()).ToArray();
		Assert.Equal(topTier, tiers.Max());
		Assert.All(tiers, t => Assert.Equal(1, Tables.refMergemon[t].MM_RARE));
	}

	[Theory]
	[InlineData(3)]
	public void MergemonDrawGivesTheAskedRarityOfEveryElementAndTheFirstDrawGives25(int rare)
	{
		// The first draw gives 25 and sets FIRST_DRAW_MM. Later draws give an index from 13 up
		// with the asked rarity, and the typed draw also matches elements 1 to 5.
		Assert.Equal(25, Db.Get_Index_Draw_Mergemon(rare));
		Assert.True(DataManager.Instance.gameData.FIRST_DRAW_MM);
		int index = Db.Get_Index_Draw_Mergemon(rare);
		Assert.InRange(index, 13, Db.MAX_MERGEMON_INDEX);
		Assert.Equal(rare, Tables.refMergemon[index].MM_RARE);
		for (int element = 1; element <= 5; element++)
		{
			index = Db.Get_Index_Draw_Mergemon_With_Type(rare, element);
			Assert.InRange(index, 13, Db.MAX_MERGEMON_INDEX);
			Assert.Equal(rare, Tables.refMergemon[index].MM_RARE);
			Assert.Equal(element, Tables.refMergemon[index].MM_ELEMENTAL);
		}
	}

	[Fact]
	public void SkinShopAndRuneDrawsGiveARowOfTheDrawnStar()
	{
		for (int i = 0; i < 20; i++)
		{
			int star = Db.Get_Star_Draw_Skin_Rare();
			// The drawn star's skin row must carry that star, and magic shop draws stay between 2
			// and MAX_MAGICSHOP_INDEX.
			Assert.Equal(star, Tables.refSkin[Db.Get_Index_Skin_By_Star(star)].B_STAR);
			int shop = Db.Get_Index_Draw_Magicshop();
			Assert.InRange(shop, 2, Db.MAX_MAGICSHOP_INDEX);
		}
		for (int star = 1; star <= 5; star++)
		{
			Assert.Equal(star, Tables.refSkin[Db.Get_Index_Skin_By_Star(star)].B_STAR);
			Assert.Equal(star, Tables.refMagicshop[Db.Get_Index_Magicshop_By_Star(star)].MGS_RARE);
			for (int type = 1; type <= 4; type++)
				for (int grade = 1; grade <= 5; grade++)
				{
					// Each star 1-5, type 1-4 and grade 1-5 maps to a rune row holding exactly
					// those three values.
					DataTableManager.Rune rune = Tables.refRune[Db.Get_Rune_Index_By_Star_Type_Grade(star, type, grade)];
					Assert.Equal(new[] { star, type, grade }, new[] { rune.R_STAR, rune.R_TYPE, rune.R_GRADE });
				}
		}
	}

	[Theory]
	[InlineData(5, 60, 260, 185)]
	public void LevelUpAndUpgradePricesGrowWithLevel(int level, double normal, double rare, double upgrade)
	{
		// At level 5, normal level-up costs 60, rare costs 260 and a rare upgrade 185.
		Assert.Equal(normal, Db.Get_Price_Lvup_Mergemon_Normal(level));
		Assert.Equal(rare, Db.Get_Price_Lvup_Mergemon_Rare(level));
		Assert.Equal(upgrade, Db.Get_Price_Upgrade_Mergemon_Rare(level));
		Assert.Equal(25, Db.MAX_Lv_Mergemon_Normal());
	}

	[Theory]
	[InlineData(1, 1, 10, 3000, 25)]
	[InlineData(2, 4, 50, 100000, 50)]
	[InlineData(3, 8, 250, 3000000, 75)]
	[InlineData(4, 16, 1000, 10000000, 100)]
	[InlineData(5, 16, 5000, 100000000, 125)]
	public void EvolutionNeedsCopiesSoulStonesAndGoldAndRaisesTheLevelCap(int grade, double copies, double soul, double gold, int cap)
	{
		// The cap rises by 25 a grade, from 25 to 125. Copies double up to 16 at grade 4 and stay
		// at 16 for grade 5.
		Assert.Equal(new[] { copies, soul, gold }, Db.Get_Need_Price_Evolution(grade));
		Assert.Equal(cap, Db.MAX_Lv_Mergemon_Rare(grade));
	}

	[Theory]
	[InlineData(0, 0, 0f, 70f, 3f)]
	[InlineData(0, 1, 1f, 50000f, 3f)]
	[InlineData(0, 3, 3f, 1000f, 3f)]
	[InlineData(3, 2, 0.1f, 13000f, 20f)]
	[InlineData(40, 0, 0f, 1f, 20f)]
	[InlineData(40, 1, 10f, 4f, 20f)]
	[InlineData(41, 0, 0f, 250f, 20f)]
	public void LabGivesValueCostAndMaxLevel(int lab, int level, float value, float cost, float max)
	{
		// One array of value, cost and max level; lab 40 at level 1 gives value 10, cost 4 and max
		// 20.
		Assert.Equal(new[] { value, cost, max }, Db.Get_Data_Lab_Value(lab, level));
	}

	[Theory]
	[InlineData(1, 100, 150, 400)]
	[InlineData(4, 100, 400, 3400)]
	[InlineData(15, 100, 33, 45200)]
	[InlineData(25, 100, 3, 125200)]
	[InlineData(45, 750, 10, 405200)]
	[InlineData(65, 3000, 1, 845200)]
	[InlineData(80, 100, 1, 1280200)]
	public void PlayerExpIsScaledByLevelAndTheNextLevelNeedsMore(int level, int exp, int gained, int need)
	{
		DataManager.Instance.gameData.playerLevel = level;
		// Exp gained shrinks as the level rises: 100 is worth 150 at level 1 and 33 at level 15,
		// and 750 at level 45 is worth 10. The exp needed grows from 400 to 1280200.
		Assert.Equal(gained, Db.Get_Exp_by_PlayerLv(exp));
		Assert.Equal(need, Db.Need_Exp(level));
	}

	[Theory]
	[InlineData(50)]
	[InlineData(137)]
	public void ReturnRewardGrowsWithTheArea(int area)
	{
		// Area 50 gives 50 x 1000 = 50000 gold and 50 x 5 = 250 in each of the six stone entries;
		// 50 is also the minimum return stage.
		Assert.Equal(new double[] { area * 1000, area * 5, area * 5, area * 5, area * 5, area * 5, area * 5 }, Db.Get_Return_Reward(area));
		Assert.Equal(50, Db.Get_Minium_Return_Stage());
	}

	[Theory]
	[InlineData(0, "0:00", "0:00")]
	[InlineData(75, "01:15", "00:01:15")]
	[InlineData(3700, "01:40", "01:01:40")]
	public void SecondToTimeShowsMinutesAndSecondsAndTheLongFormHours(int seconds, string shortForm, string longForm)
	{
		// The short form is mm:ss and drops the hours, with 0 shown as 0:00. The long form adds
		// hours, so 3700 s is 01:01:40 long and 01:40 short.
		Assert.Equal(shortForm, Db.SecondToTime(seconds));
		Assert.Equal(longForm, Db.SecondToTime_3(seconds));
	}

	[Fact]
	public void EveryNameAndTextTheRulesAskForExists()
	{
		// Gathers every name and text the rules build from the table rows and fixed indexes; none
		// may be blank or only whitespace.
		List<string> texts = new List<string>();
		foreach (int i in Tables.refMergemon.Keys)
		{
			texts.Add(Db.Get_Name_Mergemon(i));
			texts.Add(Db.Get_Skill_Name_With_Star(Tables.refMergemon[i].MM_SP1_INDEX, 2));
			texts.Add(Db.Get_Name_Type(Tables.refMergemon[i].MM_TYPE));
			texts.Add(Db.Get_Name_Elemental(Tables.refMergemon[i].MM_ELEMENTAL));
			texts.Add(Db.Get_Name_Rare(Tables.refMergemon[i].MM_RARE));
		}
		foreach (int i in Tables.refRune.Keys) texts.Add(Db.Get_Name_Rune(i) + Db.Get_Name_RuneAbility(Tables.refRune[i].R_AB_INDEX));
		foreach (DataTableManager.Skin skin in Tables.refSkin.Values) texts.Add(Tables.GetData_Name(skin.B_NAME) + Db.Get_String_Sp_Name(skin.B_SP_INDEX));
		foreach (DataTableManager.SkinCollect set in Tables.refSkinCollect.Values)
			texts.Add(Tables.GetData_Name(set.S_SCO_NAME_INT) + Db.Get_String_Skin_Collection_Data(set.S_SCO_SP_INDEX, set.S_SCO_SP_VALUE));
		for (int i = 0; i <= 10; i++) texts.Add(Db.Quest_Text_Normal(i));
		for (int i = 0; i <= 9; i++) texts.Add(Db.Quest_Text(i));
		for (int i = 0; i <= 4; i++) texts.Add(Db.Get_String_Mode(i));
		for (int i = 1; i <= 5; i++) texts.Add(Db.Get_String_Trainer_Skill_Name(i));
		texts.Add(Db.Get_Skill_Name_With_Star(1, 1) + Db.Get_String_Area_Name(1) + Db.Get_String_Hatch_Lab_Name(40) + Db.Get_String_Lab_FB(3)[1]);
		Assert.DoesNotContain(texts, t => t.Trim() == "");
		// At grade 1, skill 1's name is the locked text.
		Assert.Equal("[Unlocks at grade 2]", Db.Get_Skill_Name_With_Star(1, 1));
	}
}
