/*
 * Runs the lobby's automatic stage battle. SetWave_Setting turns a stage number into a table row
 * and level bonus, sets up the map and enemy list, and starts two coroutines at once: one spawns
 * player units (normal, then rare), the other spawns enemies and then the boss. Spawned units
 * report deaths through Death_Player and Death_Enemy, which update counters and call
 * Check_Clear_Over. A clear moves on to the next stage and a failure drops back to the first stage
 * of its block of ten; both go through WaitGoStage, which calls SetWave_Setting again, so stages
 * loop. Update redraws the HP bars and rare-skill gauges every frame.
 */
using System.Collections;
using UnityEngine;

public class GameScript_Lobby_Battle : MonoBehaviour {

	/// <summary>
	/// Set in Awake so spawned units and other scripts can reach this battle; if several instances
	/// exist, the last one to wake wins.
	/// </summary>
	public static GameScript_Lobby_Battle instance;
	public Transform Pos_Trainer_Skill;
	public UISprite Sprite_Tank_Skin;
	public UISprite Sprite_Trainer_Skin;
	public Trainer_Move Trainer_Move_Script;
	public GameObject OB_BG_IMG;
	public GameObject OB_WEATHER_IMG;
	public GameObject OB_OBSTACLE_IMG;
	public int NowStage;
	/// <summary>
	/// Row of the stage table actually read, always 1..100; stages above 100 reuse rows with a
	/// level bonus added.
	/// </summary>
	private int Csv_Stage;
	public Transform Pos_P_MM;
	public Transform Pos_E_MM;
	private float Term_Make_Stream;
	private float Term_Make = 0.5f;
	/// <summary>
	/// Added to the table's unit levels for stages past 100; recomputed by every SetWave_Setting
	/// call.
	/// </summary>
	public int LV_PLUS;
	public int LV_BOSS_MM;
	public int BOSS_INDEX;
	public int LV_MM;
	/// <summary>
	/// Enemy prefab indices for the current stage, taken from the table's ten slots; a zero entry
	/// means an empty slot and spawns nothing.
	/// </summary>
	public int[] INDEX_MM = new int[10];
	public int BG;
	public int BG_WEATHER;
	public int BG_OBSTACLE;
	public int BG_BGM;
	public int GET_MAP_ITEM;
	public int GET_MAP_GOLD;
	public int GET_MAP_BONE;
	/// <summary>
	/// Spawn and death counters, reset per wave; Check_Clear_Over compares each death count against
	/// its spawn count.
	/// </summary>
	[HideInInspector] public int MAX_OUT_PLAYER;
	[HideInInspector] public int NOW_DEATH_PLAYER;
	[HideInInspector] public int MAX_OUT_ENEMY;
	[HideInInspector] public int NOW_DEATH_ENEMY;
	[HideInInspector] public bool InBattle;
	/// <summary>
	/// Stays false until the enemy coroutine has spawned everything including the boss, so early
	/// kills cannot clear the stage.
	/// </summary>
	bool Enemy_Make_End;
	public GameObject[] INS_OB_IN_PLAYERMM;
	public GameObject[] INS_OB_IN_PLAYERMM_RARE;
	/// <summary>
	/// Parallel to INS_OB_IN_PLAYERMM_RARE by slot, cached so Stream_Skill_Bar can read skill
	/// progress without GetComponent each frame.
	/// </summary>
	public Player_Mergemon[] INS_OB_IN_PLAYERMM_RARE_Compo = new Player_Mergemon[6];
	public GameObject[] INS_OB_IN_ENEMYMM;
	public GameObject INS_OB_IN_ENEMYMM_BOSS;
	private int INS_INT_OB_IN_PLAYERMM;
	private int INS_INT_OB_IN_PLAYERMM_RARE;
	private int INS_INT_OB_IN_ENEMYMM;
	private int[] GETDATA_ARRAY_INDEX_NORMAL;
	private int[] GETDATA_ARRAY_INDEX_RARE;
	public UISlider Bar_Player;
	public UISlider Bar_Enemy;
	public UILabel Label_Player_Hp;
	public UILabel Label_Enemy_Hp;
	/// <summary>
	/// Every wave resets all four values to 1, so the bars start at 1/1 and never divide by zero at
	/// wave start.
	/// </summary>
	public double Max_Hp_Player;
	public double Max_Hp_Enemy;
	public double Now_Hp_Player;
	public double Now_Hp_Enemy;

	public GameObject[] OB_MM_RARE_SKILL = new GameObject[6];
	public UISlider[] Bar_MM_RARE_SKILL = new UISlider[6];
	public GameObject[] SKILL_ON_MM_RARE = new GameObject[6];
	/// <summary>
	/// Per-slot skill gauge fraction and ready flag, refreshed each frame by Stream_Skill_Bar;
	/// to_mm_skill fires only when the slot's flag is true.
	/// </summary>
	private float[] Skill_MM_Rare_Float = new float[6];
	private bool[] Skill_MM_Rare_On = new bool[6];

	/// <summary>
	/// Applies the saved trainer and tank choices to the lobby sprites before any Start runs.
	/// </summary>
	void Awake()
	{
		instance = this;

		// sync
		int nowtrainer = Singleton<DataManager>.Instance.gameData.Selected_Trainer;
		SetSkin (nowtrainer);
		int nowskin = Singleton<DataManager>.Instance.gameData.Selected_Tank;
		SetTank (nowskin);
	}

	void Start () {
	}

	public void SetSkin(int numb_)
	{
		// Sprite names are built from the number, e.g. trainer 3 selects sprite "c_3".
		Sprite_Trainer_Skin.spriteName = "c_"+numb_;
	}

	public void SetTank(int numb_)
	{
		// Tank 2 selects sprite "t2".
		Sprite_Tank_Skin.spriteName = "t"+numb_;
	}

	void SetHP_Bars()
	{
		// Bar fill is current over max, e.g. 250 of 1000 gives 0.25; labels format both numbers
		// with the shared number formatter.
		Bar_Player.value = (float)(Now_Hp_Player/Max_Hp_Player);
		Bar_Enemy.value = (float)(Now_Hp_Enemy/Max_Hp_Enemy);

		Label_Player_Hp.text = DataBaseScript.instance.Get_String_Number_Gold (Now_Hp_Player)+" / "+DataBaseScript.instance.Get_String_Number_Gold (Max_Hp_Player);
		Label_Enemy_Hp.text = DataBaseScript.instance.Get_String_Number_Gold (Now_Hp_Enemy)+" / "+DataBaseScript.instance.Get_String_Number_Gold (Max_Hp_Enemy);
	}
	
	public void SetWave_Setting(int stage_numb_, int[] getmonarray_, int[] getmonarray_rare_)
	{
		// Every tenth stage (10, 20, ...) shows the boss warning; stage 0 is excluded.
		if (stage_numb_ % 10 == 0 && stage_numb_ != 0)
			EffectManager.instance.SystemMessage_BossWarning();

		// Copies the caller's arrays so the spawn coroutines read a fixed snapshot even if the
		// team arrays change during the wave.
		int[] this_mon_index_ = new int[getmonarray_.Length];
		int[] this_mon_index_rare = new int[getmonarray_rare_.Length];
		for (int i = 0; i<this_mon_index_.Length; i++) {
			this_mon_index_ [i] = getmonarray_ [i];
		}
		for (int i = 0; i<this_mon_index_rare.Length; i++) {
			this_mon_index_rare [i] = getmonarray_rare_ [i];
		}

		LV_PLUS = 0;

		// index 정의
		this.NowStage = stage_numb_;
		this.Csv_Stage = this.NowStage;

		// Stage numbers of zero or below are treated as stage 1.
		if(this.NowStage <= 0){
			this.NowStage = 1;
			this.Csv_Stage = this.NowStage;
		}

		// Multiples of 100 map to row 100 so the row never becomes 0; e.g. 250 gives row 50 and
		// bonus 2*400=800, while 300 gives row 100 and bonus (3-1)*400=800. Stage 100 itself skips
		// this block and keeps bonus 0.
		if(this.NowStage > 100)
		{
			if(this.NowStage % 100 == 0){
				this.Csv_Stage = 100;
				LV_PLUS = (this.NowStage/100 - 1) * 400;
			} else {
				this.Csv_Stage = this.NowStage % 100;
				LV_PLUS = this.NowStage / 100 * 400;
			}
		}

		// print
		GameScript_Lobby_RENVATEC.instance.Now_Set_Stage (this.NowStage);

		// count
		this.MAX_OUT_PLAYER = 0;
		this.NOW_DEATH_PLAYER = 0;
		this.MAX_OUT_ENEMY = 0;
		this.NOW_DEATH_ENEMY = 0;
		this.Enemy_Make_End = false;
		// index
		INS_INT_OB_IN_PLAYERMM = 0;
		INS_INT_OB_IN_PLAYERMM_RARE = 0;
		INS_INT_OB_IN_ENEMYMM = 0;
		GETDATA_ARRAY_INDEX_NORMAL = null;
		GETDATA_ARRAY_INDEX_RARE = null;
		GETDATA_ARRAY_INDEX_NORMAL = this_mon_index_;
		GETDATA_ARRAY_INDEX_RARE = this_mon_index_rare;

		// stage setting
		this.LV_BOSS_MM = DataTableManager.Instance.refStage[this.Csv_Stage].STAGE_LV_B+LV_PLUS;
		this.BOSS_INDEX = DataTableManager.Instance.refStage[this.Csv_Stage].STAGE_INDEX_B;
		this.LV_MM = DataTableManager.Instance.refStage[this.Csv_Stage].STAGE_LV+LV_PLUS;

		INDEX_MM [0] = DataTableManager.Instance.refStage [this.Csv_Stage].STAGE_M1;
		INDEX_MM [1] = DataTableManager.Instance.refStage [this.Csv_Stage].STAGE_M2;
		INDEX_MM [2] = DataTableManager.Instance.refStage [this.Csv_Stage].STAGE_M3;
		INDEX_MM [3] = DataTableManager.Instance.refStage [this.Csv_Stage].STAGE_M4;
		INDEX_MM [4] = DataTableManager.Instance.refStage [this.Csv_Stage].STAGE_M5;
		INDEX_MM [5] = DataTableManager.Instance.refStage [this.Csv_Stage].STAGE_M6;
		INDEX_MM [6] = DataTableManager.Instance.refStage [this.Csv_Stage].STAGE_M7;
		INDEX_MM [7] = DataTableManager.Instance.refStage [this.Csv_Stage].STAGE_M8;
		INDEX_MM [8] = DataTableManager.Instance.refStage [this.Csv_Stage].STAGE_M9;
		INDEX_MM [9] = DataTableManager.Instance.refStage [this.Csv_Stage].STAGE_M10;

		BG = DataTableManager.Instance.refStage[this.Csv_Stage].STAGE_BG_MAP;
		BG_WEATHER = DataTableManager.Instance.refStage[this.Csv_Stage].STAGE_BG_WEATHER;
		BG_OBSTACLE = DataTableManager.Instance.refStage[this.Csv_Stage].STAGE_OBSTACLE;
		BG_BGM = DataTableManager.Instance.refStage[this.Csv_Stage].STAGE_BGM;
		GET_MAP_ITEM = DataTableManager.Instance.refStage[this.Csv_Stage].STAGE_GETITEM;
		GET_MAP_GOLD = DataTableManager.Instance.refStage[this.Csv_Stage].STAGE_GETGOLD;
		GET_MAP_BONE = DataTableManager.Instance.refStage[this.Csv_Stage].STAGE_GETBONE;

		// this system setting
		SetMap(BG, BG_WEATHER, BG_OBSTACLE);
		Max_Hp_Player = 1;
		Now_Hp_Player = 1;
		Now_Hp_Enemy = 1;
		Max_Hp_Enemy = 1;

		// Player and enemy spawning run concurrently; the rare-unit coroutine is chained from
		// Wait_Make_Player_MM, not started here.
		StartCoroutine ("Wait_Make_Player_MM",GETDATA_ARRAY_INDEX_NORMAL);
		StartCoroutine ("Wait_Make_Enemy_MM",INDEX_MM);

		GameScript_Lobby_RENVATEC.instance.SetUI_View_Stage_Text ();

		GameScript_Lobby_RENVATEC.instance.CheckUI_Mergemon_CloseUI ();
	}

	/// <summary>
	/// Spawns rare units slot by slot and only then marks the battle as running. Slot i of the list
	/// becomes egg number i, so each rare unit sits in the matching skill-gauge slot.
	/// </summary>
	IEnumerator Wait_Make_Player_MM_RARE(int[] getdata_mon_index_)
	{
		// make position and index
		int[] ARRAY_GET = getdata_mon_index_;
		INS_INT_OB_IN_PLAYERMM_RARE = 0;

		for (int i = 0; i < ARRAY_GET.Length; i ++) {
			
			float waittime_ = 0.5f;
			
			// A filled slot spawns and then waits 0.3 s (the 0.2 assignment is overwritten); an
			// empty slot yields a zero wait.
			if(ARRAY_GET[i] != 0)
			{
				waittime_ = 0.2f;
				int index_this_ = ARRAY_GET[i];
				// Integer Random.Range excludes the upper bound, so depth is -4..-1.
				int Rand_Depth_in = Random.Range(-4,0);
				Make_Player_MM_RARE_By_Index(index_this_,i,Rand_Depth_in);
				waittime_ = 0.3f;
			}
			else
			{
				waittime_ = 0;
			}
			
			yield return new WaitForSeconds(waittime_);
		}
		// Battle checks begin only here, after all player units exist; until then Check_Clear_Over
		// does nothing.
		InBattle = true;
		DataStreamManager.instance.InBattle = true;
	}

	/// <summary>
	/// Spawns the normal team one unit at a time, then hands off to the rare coroutine using the
	/// rare list stored by SetWave_Setting.
	/// </summary>
	IEnumerator Wait_Make_Player_MM(int[] getdata_mon_index_)
	{
		// make position and index
		int[] ARRAY_GET = getdata_mon_index_;
		INS_INT_OB_IN_PLAYERMM = 0;

		for (int i = 0; i < ARRAY_GET.Length; i ++) {

			float waittime_ = 0.5f;

			if(ARRAY_GET[i] != 0)
			{
				// Normal units spawn only while the "normalattack" preference is 0, which is also
				// PlayerPrefs' default for a missing key; otherwise each entry is skipped with no
				// wait.
				if(PlayerPrefs.GetInt("normalattack") == 0)
				{
					waittime_ = 0.2f;
					int index_this_ = ARRAY_GET[i];
					Make_Player_MM_By_Index(index_this_);
					waittime_ = 0.2f;
				}
				else
				{
					waittime_ =0;
				}
			}
			else
			{
				waittime_ = 0;
			}

			yield return new WaitForSeconds(waittime_);
		}

		StartCoroutine ("Wait_Make_Player_MM_RARE",GETDATA_ARRAY_INDEX_RARE);
	}

	/// <summary>
	/// Positions the rare unit at the player spawn x and uses the depth to set y, e.g. depth -2
	/// gives 1.0+0.3*2=1.6. The object receives twice the depth, its prefab index and its slot.
	/// </summary>
	public void Make_Player_MM_RARE_By_Index(int index_, int egg_numb, int Rand_Depth_) {

		// make
		Vector3 PlayerMMRareMAKE_POS = new Vector3(0,0,0);
		
		// 깊이에 따른 크기
		float Sca = 1.0f+0.3f*(Rand_Depth_*-1);
		
		// 깊이에 따른 원근
		float Rand_Pos_X = Pos_P_MM.position.x;;
		
		PlayerMMRareMAKE_POS = new Vector3(Rand_Pos_X,Sca,0);
		
		this.INS_OB_IN_PLAYERMM_RARE [egg_numb] = GameObject.Instantiate (ItemManager.instance.OB_PLAYER_MERGEMON [index_], PlayerMMRareMAKE_POS, transform.rotation) as GameObject;
		this.INS_OB_IN_PLAYERMM_RARE[egg_numb].SendMessage ("Set_Depth", Rand_Depth_*2, SendMessageOptions.DontRequireReceiver);
		// rare mon can't use id, use index
		this.INS_OB_IN_PLAYERMM_RARE[egg_numb].SendMessage ("Set_Index", index_, SendMessageOptions.DontRequireReceiver);
		this.INS_OB_IN_PLAYERMM_RARE[egg_numb].SendMessage ("Set_Egg_Numb", egg_numb, SendMessageOptions.DontRequireReceiver);
		// Cached here because Stream_Skill_Bar reads this component for every slot every frame.
		this.INS_OB_IN_PLAYERMM_RARE_Compo [egg_numb] = this.INS_OB_IN_PLAYERMM_RARE[egg_numb].GetComponent<Player_Mergemon> ();

		INS_INT_OB_IN_PLAYERMM_RARE++;
		// Each spawned unit raises the player total, so failure requires every one of them to die.
		MAX_OUT_PLAYER++;
	}

	/// <summary>
	/// Same placement as the rare spawn, but depth is -5..0, giving y 1.0..2.5, and the object goes
	/// into the next free normal slot.
	/// </summary>
	public void Make_Player_MM_By_Index(int index_) {

		// make
		Vector3 PlayerMMMAKE_POS = new Vector3(0,0,0);

		// 깊이에 따른 크기
		int rand = Random.Range(-5,1);
		float Sca = 1.0f+0.3f*(rand*-1);

		// 깊이에 따른 원근
		float Rand_Pos_X = Pos_P_MM.position.x;;

		PlayerMMMAKE_POS = new Vector3(Rand_Pos_X,Sca,0);

		this.INS_OB_IN_PLAYERMM [INS_INT_OB_IN_PLAYERMM] = GameObject.Instantiate (ItemManager.instance.OB_PLAYER_MERGEMON [index_], PlayerMMMAKE_POS, transform.rotation) as GameObject;
		this.INS_OB_IN_PLAYERMM[INS_INT_OB_IN_PLAYERMM].SendMessage ("Set_Depth", rand*2, SendMessageOptions.DontRequireReceiver);
		this.INS_OB_IN_PLAYERMM[INS_INT_OB_IN_PLAYERMM].SendMessage ("Set_Index", index_, SendMessageOptions.DontRequireReceiver);

		INS_INT_OB_IN_PLAYERMM++;
		MAX_OUT_PLAYER++;
	}

	/// <summary>
	/// Spawns each non-zero enemy with a 0.3 s gap, then the boss if the row has one, and only then
	/// allows clearing.
	/// </summary>
	IEnumerator Wait_Make_Enemy_MM(int[] getdata_mon_index_)
	{
		// make position and index
		int[] ARRAY_GET = getdata_mon_index_;

		for (int i = 0; i < ARRAY_GET.Length; i ++) {
			
			float waittime_ = 0.5f;
			
			if(ARRAY_GET[i] != 0)
			{
				waittime_ = 0.1f;
				int index_this_ = ARRAY_GET[i];
				Make_Enemy_MM_By_Index(index_this_);
				waittime_ = 0.3f;
			}
			else
			{
				waittime_ = 0;
			}
			
			yield return new WaitForSeconds(waittime_);
		
		}

		// boss make
		if (this.BOSS_INDEX != 0) {
			Make_Enemy_MM_By_Index_Boss(BOSS_INDEX);
		}

		// the stage is cleared only once every enemy has come
		Enemy_Make_End = true;
		Check_Clear_Over ();
	}

	public void Make_Enemy_MM_By_Index(int index_) {
		
		// make
		Vector3 EnmeyMMMAKE_POS = new Vector3(0,0,0);
		
		// 깊이에 따른 크기
		int rand = Random.Range(-5,1);
		float Sca = 1.0f+0.3f*(rand*-1);
		
		// 깊이에 따른 원근
		float Rand_Pos_X = Pos_E_MM.position.x;;
		
		EnmeyMMMAKE_POS = new Vector3(Rand_Pos_X,Sca,0);
		
		this.INS_OB_IN_ENEMYMM [INS_INT_OB_IN_ENEMYMM] = GameObject.Instantiate (ItemManager.instance.OB_ENEMY_MERGEMON [index_], EnmeyMMMAKE_POS, transform.rotation) as GameObject;
		this.INS_OB_IN_ENEMYMM[INS_INT_OB_IN_ENEMYMM].SendMessage ("Set_Depth", rand*2, SendMessageOptions.DontRequireReceiver);
		this.INS_OB_IN_ENEMYMM[INS_INT_OB_IN_ENEMYMM].SendMessage ("Set_Index", index_, SendMessageOptions.DontRequireReceiver);

		INS_INT_OB_IN_ENEMYMM++;
		MAX_OUT_ENEMY++;
	}

	/// <summary>
	/// The boss uses a fixed depth of -3, so y is 1.9 and it receives -6. It counts toward
	/// MAX_OUT_ENEMY, so the stage cannot clear while it lives.
	/// </summary>
	public void Make_Enemy_MM_By_Index_Boss(int index_) {
		
		// make
		Vector3 EnmeyMMMAKE_POS = new Vector3(0,0,0);
		
		// 깊이에 따른 크기
		int rand = -3;
		float Sca = 1.0f+0.3f*(rand*-1);
		
		// 깊이에 따른 원근
		float Rand_Pos_X = Pos_E_MM.position.x;;
		
		EnmeyMMMAKE_POS = new Vector3(Rand_Pos_X,Sca,0);
		
		this.INS_OB_IN_ENEMYMM_BOSS = GameObject.Instantiate (ItemManager.instance.OB_BOSS_ENEMY_MERGEMON [index_], EnmeyMMMAKE_POS, transform.rotation) as GameObject;
		this.INS_OB_IN_ENEMYMM_BOSS.SendMessage ("Set_Depth", rand*2, SendMessageOptions.DontRequireReceiver);
		this.INS_OB_IN_ENEMYMM_BOSS.SendMessage ("Set_Index_Boss", index_, SendMessageOptions.DontRequireReceiver);

		INS_INT_OB_IN_ENEMYMM++;
		MAX_OUT_ENEMY++;
	}

	/// <summary>
	/// Passes each stage-table number to its image object through SetOb.
	/// </summary>
	private void SetMap(int bg_numb_, int bg_weather_, int bg_obstacle_)
	{
		OB_BG_IMG.SendMessage ("SetOb", bg_numb_, SendMessageOptions.DontRequireReceiver);
		OB_WEATHER_IMG.SendMessage ("SetOb", bg_weather_, SendMessageOptions.DontRequireReceiver);
		OB_OBSTACLE_IMG.SendMessage ("SetOb", bg_obstacle_, SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Both outcomes are tested in the same call while InBattle holds. If no player unit was
	/// spawned, 0 &gt;= 0 fails the stage on the first check.
	/// </summary>
	private void Check_Clear_Over()
	{
		if (InBattle) {
			if (Enemy_Make_End && NOW_DEATH_ENEMY >= MAX_OUT_ENEMY) {
				Singleton<DataManager>.Instance.gameData.Infor_Clear_Number ++;
				Singleton<DataManager>.Instance.gameData.Total_Clear_Number ++;

				EffectManager.instance.SystemMessage_Clear ();
				
				InBattle = false;
				DataStreamManager.instance.InBattle = false;

				StartCoroutine ("Wait_Clear_Go_Forward");
				
			} else {
				
			}

			if (NOW_DEATH_PLAYER >= MAX_OUT_PLAYER) {
				
				EffectManager.instance.SystemMessage_Fail ();
				
				InBattle = false;
				DataStreamManager.instance.InBattle = false;

				StartCoroutine ("Wait_Fail_Go_Back");
				
			} else {
				
			}
		}
	}

	IEnumerator Wait_Clear_Go_Forward()
	{
		yield return new WaitForSeconds(3f);

		// After a 3 s pause the next stage loads through the same path as a retry.
		StartCoroutine ("WaitGoStage",NowStage+1);
	}

	IEnumerator Wait_Fail_Go_Back()
	{
		yield return new WaitForSeconds(3f);

		Check_Go_Back_Stage (NowStage);
	}

	/// <summary>
	/// Returns to the first stage of the current block of ten, e.g. 37 goes to 37-7+1=31, 40 goes
	/// to 31, and 5 goes to 1.
	/// </summary>
	private void Check_Go_Back_Stage(int nowstage_)
	{
		int gostage = 0;
		if (nowstage_ % 10 == 0) {
			gostage = nowstage_ - 9;
		} else {
			gostage = nowstage_ - nowstage_ % 10 + 1;
		}
		this.NowStage = gostage;

		StartCoroutine ("WaitGoStage",NowStage);
	}

	/// <summary>
	/// Plays the first screen effect, waits 1 s, clears the field, plays the second effect,
	/// restarts the wave with the current team lists, then saves.
	/// </summary>
	IEnumerator WaitGoStage(int gostage_)
	{
		GameObject.Instantiate (EffectManager_Game.instance.Effect_UI_ALPHA [0]);

		yield return new WaitForSeconds(1f);

		Destory_All_Battle_Mergemon ();
		
		GameObject.Instantiate (EffectManager_Game.instance.Effect_UI_ALPHA [1]);

		int[] Array_Now_Player_MM = GameScript_Lobby_RENVATEC.instance.Index_MM_Normal;
		int[] Array_Now_Player_MM_Rare = GameScript_Lobby_RENVATEC.instance.Index_MM_Rare;
		SetWave_Setting (gostage_, Array_Now_Player_MM, Array_Now_Player_MM_Rare);

		GameScript_Lobby_RENVATEC.instance.PlayerData_Save ();
	}

	/// <summary>
	/// Sends the stage-end message to every live unit; Unity's object test skips destroyed or empty
	/// slots. The arrays are not cleared, and the next wave overwrites slots by index.
	/// </summary>
	public void Destory_All_Battle_Mergemon()
	{
		for (int i = 0; i<INS_OB_IN_PLAYERMM_RARE.Length; i++) {
			if(INS_OB_IN_PLAYERMM_RARE[i])
			{
				// These calls omit DontRequireReceiver, so each unit is expected to handle
				// Destory_Stage_End.
				INS_OB_IN_PLAYERMM_RARE[i].SendMessage("Destory_Stage_End");
			}
		}

		for (int i = 0; i<INS_OB_IN_PLAYERMM.Length; i++) {
			if(INS_OB_IN_PLAYERMM[i])
			{
				INS_OB_IN_PLAYERMM[i].SendMessage("Destory_Stage_End");
			}
		}
		for (int i = 0; i<INS_OB_IN_ENEMYMM.Length; i++) {
			if(INS_OB_IN_ENEMYMM[i])
			{
				INS_OB_IN_ENEMYMM[i].SendMessage("Destory_Stage_End");
			}
		}
		if (INS_OB_IN_ENEMYMM_BOSS) {
			INS_OB_IN_ENEMYMM_BOSS.SendMessage("Destory_Stage_End");
		}
	}

	public void Death_Player()
	{
		// Called once per player unit death; the count is compared with MAX_OUT_PLAYER.
		NOW_DEATH_PLAYER ++;
		Check_Clear_Over ();
	}

	public void Death_Player_Index(int index_numb_)
	{
		GameScript_Lobby_RENVATEC.instance.togray_screen_Monster (index_numb_);
	}

	public void Death_Enemy()
	{
		NOW_DEATH_ENEMY ++;
		Check_Clear_Over ();
		// Kill statistics increase even after the stage has already been decided.
		Singleton<DataManager>.Instance.gameData.Infor_Kill_Monster ++;
		Singleton<DataManager>.Instance.gameData.Total_Kill_Monster ++;
	}

	void Update () {
		SetHP_Bars ();
		Stream_Skill_Bar ();
	}

	// to mm skill
	private void to_mm_skill(int numb_) {
		if (InBattle) {
			if(INS_OB_IN_PLAYERMM_RARE[numb_] && Skill_MM_Rare_On[numb_])
			{
				INS_OB_IN_PLAYERMM_RARE[numb_].SendMessage ("Use_Skill", SendMessageOptions.DontRequireReceiver);
				UIEF_W_Script.instance.Make_UI_Effect (0);
			}
		}
	}

	private void Stream_Skill_Bar()
	{
		// Walks the six rare slots. A live unit shows its gauge as progress over target, e.g. 30
		// of 60 gives 0.5, and an empty slot hides the gauge and clears its flag.
		for (int i = 0; i<6; i++) {
			if(INS_OB_IN_PLAYERMM_RARE[i])
			{
				OB_MM_RARE_SKILL[i].SetActive(true);
				Skill_MM_Rare_Float[i] = INS_OB_IN_PLAYERMM_RARE_Compo[i].SKILL_P_STREAM/INS_OB_IN_PLAYERMM_RARE_Compo[i].SKILL_P_PERSENT;
				Bar_MM_RARE_SKILL[i].value = Skill_MM_Rare_Float[i];

				if(Skill_MM_Rare_Float[i] >= 1)
				{
					// A full gauge is armed only while DataStreamManager reports a battle; outside
					// battle the icon hides but the flag keeps its last value.
					if(DataStreamManager.instance.InBattle)
					{
						SKILL_ON_MM_RARE[i].SetActive(true);
						Skill_MM_Rare_On[i] = true;
					}
					else
					{
						SKILL_ON_MM_RARE[i].SetActive(false);
					}
				}
				else
				{
					SKILL_ON_MM_RARE[i].SetActive(false);
					Skill_MM_Rare_On[i] = false;
				}
			}
			else
			{
				OB_MM_RARE_SKILL[i].SetActive(false);
				Skill_MM_Rare_On[i] = false;
			}
		}
	}


	/// <summary>
	/// Fast-move spends one ticket to jump ahead. It needs more than one stage of gap below
	/// Max_Stage (e.g. max 50 and current 40 gives 10), an active battle and lobby state 0;
	/// otherwise a red message explains the refusal.
	/// </summary>
	private void Move_Skill()
	{
		if (GameScript_Lobby_RENVATEC.instance.Now_Ticket_Fast () > 0) {

			int maxstage = Singleton<DataManager>.Instance.gameData.Max_Stage;
			int nowstage_for = maxstage - NowStage;

			if (nowstage_for > 1) {
				if (InBattle && GameScript_Lobby_RENVATEC.instance.State_All == 0) {
					UIEF_W_Script.instance.Make_UI_Effect (0);
					Destory_All_Battle_Mergemon ();

					GameScript_Lobby_RENVATEC.instance.State_All = 6;
					GameScript_Lobby_RENVATEC.instance.SetUI ();

					// The jump size comes from the gap through the database lookup; only the
					// displayed stage is updated here.
					int stage_plus = DataBaseScript.instance.GetData_FastMove_PlusStage (nowstage_for);
					int stage_next = NowStage + stage_plus;

					GameScript_Lobby_RENVATEC.instance.Now_Set_Stage (stage_next);
					GameScript_Lobby_RENVATEC.instance.Minus_Ticket_Fast (1);
					GameScript_Lobby_RENVATEC.instance.PlayerData_Save ();

					GameScript_Lobby_RENVATEC.instance.Label_FastMove_Stage.text = "+" + stage_plus + " " + DataTableManager.Instance.GetLanguageData (573);

					StartCoroutine ("Wait_Next_Move");

				} else {
					string a = string.Empty + DataTableManager.Instance.GetLanguageData (575);
					UIEF_W_Script.instance.TextUP (a,Color.red);
				}
			} else {
				string a = string.Empty + DataTableManager.Instance.GetLanguageData (581);
				UIEF_W_Script.instance.TextUP (a,Color.red);
			}
		}
	}
	
	/// <summary>
	/// Starts the trainer walk after 2 s, then loads the move-loading scene 5 s later.
	/// </summary>
	IEnumerator Wait_Next_Move()
	{
		yield return new WaitForSeconds (2f);
		Trainer_Move_Script.Move = true;
		yield return new WaitForSeconds (5f);
		Application.LoadLevel ("5_Loading_tolobby_move");
	}
}
