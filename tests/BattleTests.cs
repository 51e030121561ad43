using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The lobby battle: stages won and lost, hits and status effects, kills, the tank, skills and the fast move.</summary>
public class BattleTests : GameTest
{
	static GameScript_Lobby_Battle Battle { get { return GameScript_Lobby_Battle.instance; } }
	static GameScript_Lobby_RENVATEC Lobby { get { return GameScript_Lobby_RENVATEC.instance; } }
	static DataBaseScript Rules { get { return DataBaseScript.instance; } }

	/// <summary>Starts on the starter save with the given changes and waits until the lobby's stage battle runs.</summary>
	static void Open(Action<DataManager.GameData> change)
	{
		StartWith(change);
		Do("wait 3");
		WaitFor(() => Battle.InBattle, 3);
	}

	/// <summary>No team: the stage's enemies stay where they came out, for a rule to be tried on them.</summary>
	static void NoTeam(DataManager.GameData save) { save.Index_MM_Rare[0] = 0; }

	static T[] All<T>() where T : Component
	{
		return Engine.All().Select(go => go.GetComponent<T>()).Where(c => c != null).ToArray();
	}

	[Fact]
	public void ClearingAStageShowsClearGoesToTheNextStageAndPaysTheKills()
	{
		Open(save => { });
		WaitFor(() => !Battle.InBattle, 30);
		Assert.Equal("CLEAR", Message);
		Assert.Equal(3 * Rules.Get_Drop_Gold_by_enemy(1), Lobby.Now_Gold());
		Assert.Equal(Rules.Get_String_Number_Gold(Lobby.Now_Gold()), Lobby.Label_Gold.text);
		WaitFor(() => Saved.Now_Stage == 2, 5);
		DataManager.GameData save = Saved;
		Assert.Equal(2, save.Max_Stage);
		Assert.Equal(3, save.Infor_Kill_Monster);
		Assert.Equal(3, save.Total_Kill_Monster);
		Assert.Equal(3 * Rules.Get_Drop_Gold_by_enemy(1), save.Gold);
		Assert.Equal(3 * Rules.Get_Exp_by_PlayerLv(Rules.Get_Exp_by_enemy(1)), save.playerExp);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void LosingTheWholeTeamShowsFailAndGoesBackToTheFirstStageOfItsTen()
	{
		Open(save => { save.Now_Stage = 95; save.Max_Stage = 95; });
		WaitFor(() => Message == "FAIL", 60);
		WaitFor(() => Saved.Now_Stage == 91, 5);
		Assert.Equal(95, Saved.Max_Stage);
		Assert.Equal(91, Battle.NowStage);
		Assert.Equal(0, Engine.Errors);
	}

	/// <summary>A shot of one side meets a monster of the other: its HP and its side's HP fall by the
	/// damage (a crit adds its percent; invulnerable takes 0; a dodge takes nothing), and while "texton1"
	/// is 0 the damage number shows it.</summary>
	[Theory]
	[InlineData(false, 0, false, 0, 0, 10)]
	[InlineData(false, 100, false, 0, 0, 15)]
	[InlineData(false, 0, true, 0, 0, 0)]
	[InlineData(false, 0, false, 100, 0, 0)]
	[InlineData(false, 0, false, 0, 1, 10)]
	[InlineData(true, 100, false, 0, 0, 15)]
	[InlineData(true, 0, false, 100, 0, 0)]
	public void AShotLowersTheHpOfTheMonsterItMeetsAndItsSide(bool onTeam, int crit, bool invulnerable, int dodge, int texton, int lost)
	{
		Open(NoTeam);
		PlayerPrefs.SetInt("texton1", texton);
		Component target;
		GameObject shot;
		if (onTeam)
		{
			Battle.Make_Player_MM_RARE_By_Index(12, 0, -1);
			Player_Mergemon team = Battle.INS_OB_IN_PLAYERMM_RARE_Compo[0];
			team.BOOL_CONDITION[21] = invulnerable;
			team.Persent_Dodge = dodge;
			target = team;
			shot = ItemManager.instance.OB_ENEMY_MERGEMON[1].GetComponent<Enemy_Mergemon>().BIM;
		}
		else
		{
			Enemy_Mergemon enemy = All<Enemy_Mergemon>()[0];
			enemy.BOOL_CONDITION[21] = invulnerable;
			enemy.Persent_Dodge = dodge;
			target = enemy;
			shot = ItemManager.instance.OB_PLAYER_MERGEMON[12].GetComponent<Player_Mergemon>().BIMOB_CHOOSE[0];
		}
		target.transform.position = new Vector3(0, 6, 0);
		Func<double> hp = () => onTeam ? ((Player_Mergemon)target).Hp : ((Enemy_Mergemon)target).Hp;
		Func<double> side = () => onTeam ? Battle.Now_Hp_Player : Battle.Now_Hp_Enemy;
		double hp0 = hp(), side0 = side();
		GameObject bim = (GameObject)UnityEngine.Object.Instantiate(shot, target.transform.position, Quaternion.identity);
		bim.SendMessage("SET_DAMAGE", new float[] { 0, 10, crit, 50, 0 });
		Engine.Frame();
		Assert.Equal(lost, hp0 - hp(), 3);
		Assert.Equal(lost, side0 - side(), 3);
		string[] numbers = All<DamageText_Script>().Select(n => n.Label_DamageTextLabel.text).ToArray();
		Assert.Equal(texton == 0 ? 1 : 0, numbers.Length);
		if (texton == 0 && dodge == 0) Assert.Equal("" + (int)(hp0 - hp()), numbers[0]);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void ABossAtZeroHpDiesTheBattleCountsItAndTheLobbyPaysTheBossRewards()
	{
		Open(save => { NoTeam(save); save.Now_Stage = 10; });
		WaitFor(() => Battle.INS_OB_IN_ENEMYMM_BOSS != null, 5);
		Enemy_Mergemon boss = Battle.INS_OB_IN_ENEMYMM_BOSS.GetComponent<Enemy_Mergemon>();
		Assert.Equal(Rules.Get_Hp_By_Lv(13, 15), boss.Hp_Max);
		double side0 = Battle.Now_Hp_Enemy, exp = Rules.Get_Exp_by_PlayerLv(Rules.Get_Exp_by_enemy_boss(15)) - Rules.Need_Exp(0);
		boss.SendMessage("GetDam_Array", new float[] { 0, 100000, 0, 0, 0 });
		Engine.Frame();
		Assert.True(boss == null);
		Assert.Equal(boss.Hp_Max, side0 - Battle.Now_Hp_Enemy, 3);
		Assert.Equal(1, Battle.NOW_DEATH_ENEMY);
		Assert.Equal(Rules.Get_Drop_Gold_by_enemy_boss(15), Lobby.Now_Gold());
		Assert.Equal(exp, Lobby.EXP);
		Assert.Equal(1, Lobby.Now_Lv());
		Assert.Equal(1, DataManager.Instance.gameData.Total_Kill_Monster);
		Assert.Equal(0, Engine.Errors);
	}

	/// <summary>Enemies killed while more are still coming leave the stage running; once the boss has
	/// come and died too, it is cleared.</summary>
	[Fact]
	public void AStageIsNotClearedWhileItsEnemiesAreStillComing()
	{
		Open(save => save.Now_Stage = 10);
		Battle.INS_OB_IN_PLAYERMM_RARE_Compo[0].BOOL_CONDITION[21] = true;
		Assert.Null(Battle.INS_OB_IN_ENEMYMM_BOSS);
		foreach (Enemy_Mergemon enemy in All<Enemy_Mergemon>()) enemy.SendMessage("GetDam_Array", new float[] { 0, 100000, 0, 0, 0 });
		Engine.Frame();
		Assert.True(Battle.InBattle);
		WaitFor(() => Battle.INS_OB_IN_ENEMYMM_BOSS != null, 5);
		foreach (Enemy_Mergemon enemy in All<Enemy_Mergemon>()) enemy.SendMessage("GetDam_Array", new float[] { 0, 100000, 0, 0, 0 });
		Engine.Frame();
		Assert.False(Battle.InBattle);
		Assert.Equal(Battle.MAX_OUT_ENEMY, Battle.NOW_DEATH_ENEMY);
		Assert.Equal("CLEAR", Message);
		Assert.Equal(0, Engine.Errors);
	}

	/// <summary>A status effect through Condition_Hit, as Player_Mergemon rules: a stop holds the enemy,
	/// a burn hurts it once a second, a resist blocks; each ends after its time.</summary>
	[Theory]
	[InlineData(1, 0, true, false, 1)]
	[InlineData(3, 0, true, true, 1)]
	[InlineData(1, 100, false, true, 0)]
	public void StatusEffectsStopOrHurtOnceASecondUnlessResisted(int id, int regist, bool held, bool moves, int ticks)
	{
		Open(NoTeam);
		Battle.Make_Player_MM_RARE_By_Index(12, 0, -1);
		Do("wait 1");
		Enemy_Mergemon enemy = All<Enemy_Mergemon>()[0];
		enemy.REGIST = regist;
		double hp0 = enemy.Hp;
		float x0 = enemy.transform.position.x;
		enemy.SendMessage("Condition_Hit", new float[] { id, 2 });
		Do("wait 1.1");
		Assert.Equal(held, enemy.BOOL_CONDITION[id]);
		Assert.Equal(moves, enemy.transform.position.x < x0 - 0.5f);
		Assert.Equal(id == 3 ? ticks * Rules.Get_Sp_3_Fire_Dot(enemy.Hp_Max) : 0, hp0 - enemy.Hp, 3);
		Do("wait 1");
		Assert.False(enemy.BOOL_CONDITION[id]);
		Assert.Equal(0, Engine.Errors);
	}

	/// <summary>A burn's tick, or the follow-up hit on a frozen monster, that takes its last HP kills it,
	/// on either side.</summary>
	[Theory]
	[InlineData(true, 3)]
	[InlineData(true, 2)]
	[InlineData(false, 3)]
	[InlineData(false, 2)]
	public void AStatusHitThatTakesTheLastHpKills(bool onTeam, int id)
	{
		Open(NoTeam);
		Component target;
		if (onTeam)
		{
			Battle.Make_Player_MM_RARE_By_Index(12, 0, -1);
			Player_Mergemon team = Battle.INS_OB_IN_PLAYERMM_RARE_Compo[0];
			team.REGIST = 0;
			team.Hp = id == 3 ? 0.1 : 10.5;
			team.BOOL_CONDITION[21] = id == 3;	// shots take nothing: only the burn hurts
			target = team;
		}
		else
		{
			Enemy_Mergemon enemy = All<Enemy_Mergemon>()[0];
			enemy.REGIST = 0;
			enemy.Hp = id == 3 ? 0.1 : 10.5;
			enemy.BOOL_CONDITION[21] = id == 3;
			target = enemy;
		}
		target.SendMessage("Condition_Hit", new float[] { id, 2 });
		if (id == 3) Do("wait 1.1");
		else target.SendMessage("GetDam_Array", new float[] { 0, 10, 0, 0, 0 });	// 10, then the frozen follow-up 1
		Engine.Frame();
		Assert.True(target == null);
		Assert.Equal(1, onTeam ? Battle.NOW_DEATH_PLAYER : Battle.NOW_DEATH_ENEMY);
		Assert.Equal(0, Engine.Errors);
	}

	/// <summary>An exploding skill shot that meets an enemy hands its status to the blast it spawns, on
	/// the shot's 25% roll.</summary>
	[Fact]
	public void AnExplodingShotHandsItsStatusToItsBlast()
	{
		Open(NoTeam);
		Enemy_Mergemon enemy = All<Enemy_Mergemon>()[0];
		enemy.transform.position = new Vector3(0, 6, 0);
		GameObject skill = ItemManager.instance.OB_PLAYER_MERGEMON[12].GetComponent<Player_Mergemon>().SKILLOB_CHOOSE[0];
		var blasts = new System.Collections.Generic.List<Bim_Trigger_Skill>();
		for (int i = 0; i < 20; i++)
		{
			Bim_Trigger_Skill shot = ((GameObject)UnityEngine.Object.Instantiate(skill, enemy.transform.position, Quaternion.identity)).GetComponent<Bim_Trigger_Skill>();
			shot.EXPLOSION = true;
			shot.SP_INDEX = 3;
			shot.SP_TIME = 2;
			shot.FX_HIT = ItemManager.instance.TANK_BULLET[1];
			Engine.Frame();
			blasts.AddRange(All<Bim_Trigger_Skill>().Where(b => b.name == "Tank_Bullet(Clone)"));
		}
		Assert.Contains(blasts, b => b.SP_INDEX == 3 && b.SP_TIME == 2);
		Assert.Equal(0, Engine.Errors);
	}

	[Theory]
	[InlineData(true, true, true)]
	[InlineData(false, true, false)]
	[InlineData(true, false, false)]
	public void TheTankFiresABulletAtTheEnemiesOnlyWhenChargedAndInBattle(bool charged, bool inBattle, bool fires)
	{
		Open(NoTeam);
		WaitFor(() => Tank_Script.instance.Bool_Charged == charged, 20);
		DataStreamManager.instance.InBattle = inBattle;
		double hp0 = Battle.Now_Hp_Enemy;
		Do("GameScript_Lobby_RENVATEC totank");
		Assert.Equal(fires, All<Bim_Trigger_Skill>().Any(b => b.name == "Tank_Bullet(Clone)"));
		Do("wait 1.5");
		Assert.Equal(fires, Battle.Now_Hp_Enemy < hp0);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void ATwoStarMonsterFiresItsSkillWhenItsTimerFillsWhileItsSlotShowsTheCharge()
	{
		Open(save => save.MergeMon_Grade[12] = 2);
		foreach (Enemy_Mergemon enemy in All<Enemy_Mergemon>()) enemy.BOOL_CONDITION[21] = true;
		Player_Mergemon team = Battle.INS_OB_IN_PLAYERMM_RARE_Compo[0];
		Do("wait 1");
		Assert.True(Battle.OB_MM_RARE_SKILL[0].activeSelf);
		Assert.InRange(Battle.Bar_MM_RARE_SKILL[0].value, 0.05f, 0.95f);
		float charge = team.SKILL_P_STREAM / team.SKILL_P_PERSENT;
		Assert.InRange(Battle.Bar_MM_RARE_SKILL[0].value, charge - 0.01f, charge);
		WaitFor(() => team.SKILL_P_STREAM < 0.2f, 12);
		Do("wait 0.45");
		Assert.Contains(All<Bim_Trigger_Skill>(), s => s.name == "Skill(Clone)");
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void AOneStarMonsterFiresItsSkillByChanceOnItsAttacks()
	{
		Open(save => { });
		foreach (Enemy_Mergemon enemy in All<Enemy_Mergemon>()) enemy.BOOL_CONDITION[21] = true;
		WaitFor(() => All<Bim_Trigger_Skill>().Any(s => s.name == "Skill(Clone)"), 12);
		Assert.Equal(0, Engine.Errors);
	}

	/// <summary>A ticket and a best stage two or more ahead move the stage on, else nothing happens or
	/// the red text says the best stage is too near.</summary>
	[Theory]
	[InlineData(1, 10, true, 0)]
	[InlineData(0, 10, false, 0)]
	[InlineData(1, 2, false, 581)]
	public void FastMoveSpendsATicketToJumpTowardTheBestStageAndReloadsTheLobby(int tickets, int best, bool moves, int refusal)
	{
		Open(save => { save.Ticket_FastMove = tickets; save.Ticket_FastMove_Time = 1000; save.Max_Stage = best; });
		Do("GameScript_Lobby_Battle Move_Skill");
		int stage = Saved.Now_Stage;
		Assert.Equal(moves, stage > 1 && stage <= best);
		Assert.Equal(moves ? tickets - 1 : tickets, Saved.Ticket_FastMove);
		string red = refusal == 0 ? null : DataTableManager.Instance.GetLanguageData(refusal);
		Assert.Equal(red, All<UILabel>().Where(l => l.color.Equals(Color.red) && l.name == "Label_TextUP(Clone)").Select(l => l.text).SingleOrDefault());
		Do("wait 7");
		Assert.Equal(moves ? "5_Loading_tolobby_move" : "Gameplay", Application.loadedLevelName);
		if (moves)
		{
			Do("wait 3");
			Assert.Equal(stage, Battle.NowStage);
		}
		Assert.Equal(0, Engine.Errors);
	}
}
