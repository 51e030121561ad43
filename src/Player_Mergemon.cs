/*
 * Drives one player-side monster in an automatic battle. Set_Index loads its stats from the data
 * managers, builds the damage arrays it hands to spawned projectiles, and then calls Set_Data,
 * which adds its HP to the team HP pool held by either the lobby or the adventure battle script.
 * Every frame, Update runs a small state machine: search for the nearest "ENEMYMM" object, move to
 * it, charge an attack, then fire. It also rebuilds the status multipliers from BOOL_CONDITION,
 * keeps x at -7 or more, ticks the skill timer and rescales the HP bar. Incoming hits go through
 * the damage-array methods, which roll crit and dodge, subtract HP, mirror the loss into the team
 * pool and trigger follow-up condition damage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Player_Mergemon : MonoBehaviour
{
	/// <summary>
	/// Cached in Awake; WaitKnockBack makes it non-kinematic for half a second so the pushing force
	/// can move the monster.
	/// </summary>
	private Rigidbody2D Rigid2d;

	public float Speed = 1f;

	/// <summary>
	/// When true, Set_Data takes slot 0 of BIMOB_CHOOSE and SKILLOB_CHOOSE instead of choosing by
	/// Star_This.
	/// </summary>
	public bool Mix_Mon;

	/// <summary>
	/// Resistance percent used in Condition_Hit: conditions 0–16 stick only when a 1–100 roll is
	/// above it, so 30 blocks rolls 1 through 30.
	/// </summary>
	public int REGIST;

	public Animator ANI_MON;

	public Animator ANI_WP;

	public SpriteRenderer Sprite_Wp;

	/// <summary>
	/// Distance at which Moving switches to State 2.
	/// </summary>
	public float AttackRange = 0.35f;

	/// <summary>
	/// Seconds of charge that State 2 needs before Attack_go fires; Set_Index overwrites it with
	/// MM_AT_SPEED.
	/// </summary>
	private float Attack_F_Time = 0.3f;

	[HideInInspector]
	public float Attack_Speed_Rune = 1f;

	/// <summary>
	/// Countdown in Moving. When it reaches 0, State returns to 0 and the target is searched again.
	/// UpdateTarget resets it to 1 whenever it picks a target.
	/// </summary>
	private float Time_Stream_Reset_Target = 1f;

	/// <summary>
	/// SetSprite indexes this and SKILLOB_CHOOSE with Star_This - 1, so a non-Mix_Mon monster needs
	/// Star_This from 1 to 5.
	/// </summary>
	public GameObject[] BIMOB_CHOOSE = new GameObject[5];

	public GameObject[] SKILLOB_CHOOSE = new GameObject[5];

	private Vector3 UPPOS_1 = new Vector3(0f, 2f, 0f);

	private Vector3 UPPOS_1_Cri = new Vector3(0f, 2f, 0f);

	[HideInInspector]
	public Vector3 UPPOS_2 = new Vector3(0f, 2.75f, 0f);

	/// <summary>
	/// Layout is [element, damage, crit chance percent, crit damage percent, true-damage value],
	/// the same layout GetDam_Array reads from incoming arrays.
	/// </summary>
	private float[] send_bim_data = new float[5];

	/// <summary>
	/// Per-shot copy of send_bim_data with the current damage multipliers and crit bonus applied by
	/// Set_Send_Bim_Check_Data.
	/// </summary>
	private float[] send_bim_data_end = new float[5];

	/// <summary>
	/// Same layout as send_bim_data, but the damage is Damage_my scaled by the MM_SP1_VALUE
	/// percent.
	/// </summary>
	private float[] send_skill_data = new float[5];

	/// <summary>
	/// Active flag per condition id 0–22. Condition_Hit sets them, WaitCondition clears them, and
	/// Update_State turns them into multipliers and effect objects.
	/// </summary>
	public bool[] BOOL_CONDITION = new bool[23];

	/// <summary>
	/// Per-condition timers for the one-second damage-over-time ticks of conditions 3, 7, 8 and 9.
	/// </summary>
	public float[] Stream_Condition = new float[23];

	/// <summary>
	/// This and the other Speed_Condition multipliers are reset to 1 at the start of each
	/// Update_State before the active conditions change them.
	/// </summary>
	private float Speed_Condition_Move_down = 1f;

	private float Speed_Condition_AttackSpeed_down = 1f;

	private float Speed_Condition_Move_up = 1f;

	private float Speed_Condition_AttackSpeed_up = 1f;

	private float Speed_Condition_Defense_down = 1f;

	private float Speed_Condition_Damage_down = 1f;

	private float Speed_Condition_Defense_up = 1f;

	private float Speed_Condition_Damage_up = 1f;

	/// <summary>
	/// Set by Death_This and Destory_Stage_End so that death handling and the follow-up hits run at
	/// most once.
	/// </summary>
	[HideInInspector]
	public bool Dead_This;

	public bool Melee;

	[HideInInspector]
	public int Egg_Numb;

	[HideInInspector]
	public int index_this;

	[HideInInspector]
	public int Index_Elemental;

	public GameObject Bim_Pos;

	private float Stream_Attack_Speed;

	/// <summary>
	/// Dodge percent: GetDamage dodges when this is at least a 1–100 roll, so 0 never dodges and
	/// 100 always does.
	/// </summary>
	public int Persent_Dodge;

	[HideInInspector]
	public int State;

	[HideInInspector]
	public Transform Target;

	[HideInInspector]
	public GameObject BIM;

	[HideInInspector]
	public GameObject SKILL;

	public GameObject FX_Slash;

	[HideInInspector]
	public GameObject[] Enemys;

	public int Lv_This;

	public int Star_This;

	public double Hp;

	public int Defense;

	public int Damage_my;

	public int Dodge_Per;

	public float Cri_Per;

	public float Cri_Dam;

	public float TrueDam_Per;

	[HideInInspector]
	public double Hp_Max;

	public SpriteRenderer Sprite_This;

	public GameObject Hp_Bar;

	public GameObject HPBAR_ACTIVE;

	public bool With_Bone;

	public GameObject FX_DIE;

	[HideInInspector]
	public float X_SIZE;

	private int Depth_Sprite;

	private Vector3 Pos_MeleeAttack;

	private Vector3 Ins_MeleeAttack_Pos;

	private int SKILL_P_DAMAGE;

	[HideInInspector]
	public int SKILL_P_PERSENT;

	private int SKILL_P_PERSENT_RANDOM;

	[HideInInspector]
	public float SKILL_P_STREAM;

	public GameObject EF_SKILLON;

	[HideInInspector]
	public int CRAZY_PHY;

	[HideInInspector]
	public int CRAZY_MAGIC;

	/// <summary>
	/// Indexed like BOOL_CONDITION; Update_State loops over this array's length, so it must not be
	/// longer than 23.
	/// </summary>
	public GameObject[] EF_CONDITION;

	/// <summary>
	/// Added to the crit percent, not multiplied; it is 0 unless condition 22 is active.
	/// </summary>
	private float Speed_Condition_Cri_Per_up;

	private void Awake()
	{
		Rigid2d = GetComponent<Rigidbody2D>();
	}

	private void Start()
	{
		StartCoroutine("WaitActiveThis");
	}

	/// <summary>
	/// Holds State 4 for half a second after Start, so no search or attack runs in that time.
	/// </summary>
	private IEnumerator WaitActiveThis()
	{
		State = 4;
		yield return new WaitForSeconds(0.5f);
		State = 0;
	}

	public void Set_Depth(int depth_)
	{
		Depth_Sprite = depth_;
	}

	private void Set_Egg_Numb(int numb_)
	{
		Egg_Numb = numb_;
	}

	/// <summary>
	/// Call Set_Depth before this, because the Set_Data call at the end applies Depth_Sprite. Each
	/// call adds this monster's HP to the team totals again.
	/// </summary>
	public void Set_Index(int indexthis_)
	{
		index_this = indexthis_;
		Lv_This = Singleton<DataManager>.Instance.gameData.MergeMon_Lv[index_this];
		Star_This = Singleton<DataManager>.Instance.gameData.MergeMon_Grade[index_this];
		Index_Elemental = DataTableManager.Instance.refMergemon[indexthis_].MM_ELEMENTAL;
		Attack_F_Time = DataTableManager.Instance.refMergemon[indexthis_].MM_AT_SPEED;
		Attack_Speed_Rune = DataBaseScript.instance.Total_Attack_Speed_MMR(index_this);
		Speed = DataTableManager.Instance.refMergemon[indexthis_].MM_MOVE_SPEED;
		Damage_my = DataBaseScript.instance.Total_Damage_MMR(index_this);
		Hp = DataBaseScript.instance.Total_Hp_MMR(index_this);
		Defense = DataBaseScript.instance.Total_Defense_MMR(index_this);
		Cri_Per = DataBaseScript.instance.Total_Cri_Per_MMR(index_this);
		Cri_Dam = DataBaseScript.instance.Total_Cri_Dam_MMR(index_this);
		TrueDam_Per = DataBaseScript.instance.Total_True_Dam_MMR(index_this);
		send_bim_data[0] = Index_Elemental;
		send_bim_data[1] = Damage_my;
		send_bim_data[2] = Cri_Per;
		send_bim_data[3] = Cri_Dam;
		send_bim_data[4] = TrueDam_Per;
		SKILL_P_DAMAGE = DataTableManager.Instance.refMergemon[indexthis_].MM_SP1_VALUE;
		SKILL_P_PERSENT = DataTableManager.Instance.refMergemon[indexthis_].MM_SP1_PERSENT;
		// Start the timer at 0–20% of the period. With SKILL_P_PERSENT 10 it starts between 0 and
		// 2, so the first timed skill comes after 8 to 10 seconds.
		SKILL_P_STREAM = (float)SKILL_P_PERSENT * UnityEngine.Random.Range(0f, 0.2f);
		send_skill_data[0] = Index_Elemental;
		// Skill damage is a percent of base damage: Damage_my 500 with SKILL_P_DAMAGE 150 gives
		// 750.
		send_skill_data[1] = (float)Damage_my * (float)SKILL_P_DAMAGE * 0.01f;
		send_skill_data[2] = Cri_Per;
		send_skill_data[3] = Cri_Dam;
		send_skill_data[4] = TrueDam_Per;
		CRAZY_PHY = DataBaseScript.instance.Rune_Crazy_Phy(indexthis_);
		CRAZY_MAGIC = DataBaseScript.instance.Rune_Crazy_Magic(indexthis_);
		Set_Data();
	}

	public void Set_Data()
	{
		Hp_Max = Hp;
		// Stays hidden until GetDamage takes the first hit that is not dodged.
		HPBAR_ACTIVE.SetActive(false);
		SetHpBar();
		if (!Mix_Mon)
		{
			SetSprite();
		}
		else
		{
			BIM = BIMOB_CHOOSE[0];
			SKILL = SKILLOB_CHOOSE[0];
		}
		Sprite_This.sortingOrder = Depth_Sprite;
		if (Sprite_Wp)
		{
			// Puts the weapon one sorting step above the body.
			Sprite_Wp.sortingOrder = Depth_Sprite + 1;
		}
		// Both the maximum and the current team HP grow by this monster's full HP.
		if (DataStreamManager.instance.InLobby)
		{
			GameScript_Lobby_Battle.instance.Max_Hp_Player += Hp_Max;
			GameScript_Lobby_Battle.instance.Now_Hp_Player += Hp_Max;
		}
		else
		{
			GameScript_Adv_Battle.instance.Max_Hp_Player += Hp_Max;
			GameScript_Adv_Battle.instance.Now_Hp_Player += Hp_Max;
		}
	}

	private void SetSprite()
	{
		BIM = BIMOB_CHOOSE[Star_This - 1];
		SKILL = SKILLOB_CHOOSE[Star_This - 1];
	}

	private void SetHpBar()
	{
		X_SIZE = (float)Hp / (float)Hp_Max;
		Hp_Bar.transform.localScale = new Vector3(X_SIZE, 1f, 1f);
	}

	private void GetDam_Array(float[] getdamarray_)
	{
		// Defense goes through both multipliers: 100 with condition 15 (0.5) and condition 19
		// (1.5) gives 75.
		double defense_ = (double)((float)Defense * Speed_Condition_Defense_down) * (double)Speed_Condition_Defense_up;
		double damage_ = DataBaseScript.instance.Get_Damage_With_Defense((int)getdamarray_[0], Index_Elemental, (int)getdamarray_[1], defense_, getdamarray_[4]);
		float roll_ = UnityEngine.Random.Range(0f, 100f);
		if (getdamarray_[2] >= roll_)
		{
			// The crit chance in element 2 is a percent compared with a 0–100 roll. The crit adds
			// element 3 as a percent, so 200 damage with 50 becomes 300.
			damage_ += damage_ * (double)getdamarray_[3] * 0.01f;
			GetDamage(damage_, 1);
		}
		else
		{
			GetDamage(damage_, 0);
		}
	}

	/// <summary>
	/// Same calculation as GetDam_Array, but it picks popup styles 2 and 3 instead of 0 and 1.
	/// </summary>
	private void GetDam_Array_Magic(float[] getdamarray_)
	{
		double defense_ = (double)((float)Defense * Speed_Condition_Defense_down) * (double)Speed_Condition_Defense_up;
		double damage_ = DataBaseScript.instance.Get_Damage_With_Defense((int)getdamarray_[0], Index_Elemental, (int)getdamarray_[1], defense_, getdamarray_[4]);
		float roll_ = UnityEngine.Random.Range(0f, 100f);
		if (getdamarray_[2] >= roll_)
		{
			damage_ += damage_ * (double)getdamarray_[3] * 0.01f;
			GetDamage(damage_, 3);
		}
		else
		{
			GetDamage(damage_, 2);
		}
	}

	/// <summary>
	/// Runs right before each shot, so the conditions active when firing count. Damage 400 with
	/// conditions 16 (0.7) and 20 (1.3) gives 364, and crit 10 with condition 22 gives 40.
	/// </summary>
	private void Set_Send_Bim_Check_Data()
	{
		send_bim_data_end[0] = send_bim_data[0];
		send_bim_data_end[1] = send_bim_data[1] * Speed_Condition_Damage_down * Speed_Condition_Damage_up;
		send_bim_data_end[2] = send_bim_data[2] + Speed_Condition_Cri_Per_up;
		send_bim_data_end[3] = send_bim_data[3];
		send_bim_data_end[4] = send_bim_data[4];
	}

	/// <summary>
	/// Heals a percent of Hp_Max. Hp_Max 1000 and Hp 950 at 10% adds 100 to the pool and then takes
	/// back the 50 of overheal, so the pool matches the real gain. The popup still shows 100.
	/// </summary>
	private void GetHeal(int Heal_Persent_)
	{
		if (!Dead_This)
		{
			double heal_ = Hp_Max * (double)Heal_Persent_ / 100.0;
			Hp += heal_;
			Plus_UI_Hp_Bar(heal_);
			if (Hp > Hp_Max)
			{
				Minus_UI_Hp_Bar(Hp - Hp_Max);
				Hp = Hp_Max;
			}
			if (PlayerPrefs.GetInt("texton1") == 0)
			{
				GameObject Text_Ob = UnityEngine.Object.Instantiate(ItemManager.instance.Sprite_Number[3], base.transform.position + UPPOS_2, base.transform.rotation) as GameObject;
				Text_Ob.SendMessage("SetTextData", (int)heal_, SendMessageOptions.RequireReceiver);
			}
		}
	}

	private void GetDamage(double Damage_, int text_numb)
	{
		if (BOOL_CONDITION[21])
		{
			// Condition 21 zeroes the amount, but the hit animation, dodge roll, red flash and
			// follow-up condition calls still run, with 0.
			Damage_ = 0.0;
		}
		ANI_MON.SetTrigger("hit");
		int roll_ = UnityEngine.Random.Range(1, 101);
		if (Persent_Dodge >= roll_)
		{
			if (PlayerPrefs.GetInt("texton1") == 0)
			{
				UnityEngine.Object.Instantiate(ItemManager.instance.Sprite_Number[0], base.transform.position + UPPOS_2, base.transform.rotation);
			}
			return;
		}
		// The bar appears only once a hit is not dodged.
		HPBAR_ACTIVE.SetActive(true);
		Hp -= Damage_;
		if (PlayerPrefs.GetInt("texton1") == 0)
		{
			if (text_numb == 0)
			{
				GameObject Text_Ob = UnityEngine.Object.Instantiate(ItemManager.instance.Sprite_Number_Damage[0], base.transform.position + UPPOS_1, base.transform.rotation) as GameObject;
				Text_Ob.SendMessage("SetTextData", (int)Damage_, SendMessageOptions.RequireReceiver);
			}
			else if (text_numb == 1)
			{
				GameObject Text_Ob = UnityEngine.Object.Instantiate(ItemManager.instance.Sprite_Number_Damage[1], base.transform.position + UPPOS_1_Cri, base.transform.rotation) as GameObject;
				Text_Ob.SendMessage("SetTextData", (int)Damage_, SendMessageOptions.RequireReceiver);
			}
			else if (text_numb == 2)
			{
				GameObject Text_Ob = UnityEngine.Object.Instantiate(ItemManager.instance.Sprite_Number_Damage[2], base.transform.position + UPPOS_1, base.transform.rotation) as GameObject;
				Text_Ob.SendMessage("SetTextData", (int)Damage_, SendMessageOptions.RequireReceiver);
			}
			else if (text_numb == 3)
			{
				GameObject Text_Ob = UnityEngine.Object.Instantiate(ItemManager.instance.Sprite_Number_Damage[3], base.transform.position + UPPOS_1_Cri, base.transform.rotation) as GameObject;
				Text_Ob.SendMessage("SetTextData", (int)Damage_, SendMessageOptions.RequireReceiver);
			}
		}
		// When Hp drops below zero, the second call subtracts a negative and gives back the
		// overkill. Hp 50 hit for 80 takes 80 off the pool, then adds 30 back, for a net of 50.
		Minus_UI_Hp_Bar(Damage_);
		if (Hp <= 0.0)
		{
			Minus_UI_Hp_Bar(Hp);
			Death_This();
			return;
		}
		// The red flash and the follow-up condition hits run only when the monster survives the
		// hit.
		StartCoroutine("Sprite_Alpha");
		// Each active condition deals an extra hit derived from this damage. Each checks
		// Dead_This, so once one kills the monster the later ones do nothing.
		if (BOOL_CONDITION[2])
		{
			GetDamage_Ice(Damage_);
		}
		if (BOOL_CONDITION[4])
		{
			GetDamage_Elect_Yello(Damage_);
		}
		if (BOOL_CONDITION[5])
		{
			GetDamage_Elect_Blue(Damage_);
		}
		if (BOOL_CONDITION[7])
		{
			GetDamage_Bloody(Damage_);
		}
		if (BOOL_CONDITION[11])
		{
			GetDamage_Blind(Damage_);
		}
		if (BOOL_CONDITION[13])
		{
			GetDamage_Sleep(Damage_);
		}
		if (BOOL_CONDITION[14])
		{
			GetDamage_Target(Damage_);
		}
	}

	/// <summary>
	/// Chooses the death effect (bone effect when With_Bone and "option_bone" is 0, otherwise
	/// dust), tells the active battle script, then destroys the object. Dead_This blocks repeat
	/// calls in the same frame, before Destroy takes effect.
	/// </summary>
	private void Death_This()
	{
		if (!Dead_This)
		{
			Dead_This = true;
			if (FX_DIE)
			{
				if (With_Bone)
				{
					if (PlayerPrefs.GetInt("option_bone") == 0)
					{
						UnityEngine.Object.Instantiate(FX_DIE, base.transform.position, base.transform.rotation);
					}
					else
					{
						UnityEngine.Object.Instantiate(EffectManager_Game.instance.FX_DUST[0], base.transform.position, base.transform.rotation);
					}
				}
				else
				{
					UnityEngine.Object.Instantiate(FX_DIE, base.transform.position, base.transform.rotation);
				}
			}
			if (DataStreamManager.instance.InLobby)
			{
				GameScript_Lobby_Battle.instance.Death_Player();
				if (index_this >= 12)
				{
					GameScript_Lobby_Battle.instance.Death_Player_Index(Egg_Numb);
				}
			}
			else
			{
				GameScript_Adv_Battle.instance.Death_Player();
				if (index_this >= 12)
				{
					GameScript_Adv_Battle.instance.Death_Player_Index(Egg_Numb);
				}
			}
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	/// <summary>
	/// Removes the monster without a death effect or a death report to the battle script.
	/// </summary>
	private void Destory_Stage_End()
	{
		if (!Dead_This)
		{
			Dead_This = true;
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	private IEnumerator Sprite_Alpha()
	{
		Sprite_This.color = Color.red;
		yield return new WaitForSeconds(0.1f);
		Sprite_This.color = Color.white;
	}

	private void Update()
	{
		// The state machine runs before Update_State, so attack charging and movement use the
		// multipliers from the previous frame.
		Update_State_Mergemon();
		Update_State();
		Check_Move_Limit();
		// Timed skills run only for Star_This above 1.
		if (Star_This > 1)
		{
			Stream_SK();
		}
		SetHpBar();
	}

	/// <summary>
	/// Counts the timer up by frame time. Once it reaches the period, it holds the timer there and
	/// calls Use_Skill every frame until Use_Skill resets it.
	/// </summary>
	private void Stream_SK()
	{
		if ((float)SKILL_P_PERSENT > SKILL_P_STREAM)
		{
			SKILL_P_STREAM += Time.deltaTime;
			return;
		}
		SKILL_P_STREAM = SKILL_P_PERSENT;
		Use_Skill();
	}

	private void Check_Move_Limit()
	{
		// Keeps the monster from going past x = -7 on the left.
		if (base.transform.position.x < -7f)
		{
			base.transform.position = new Vector3(-7f, base.transform.position.y, base.transform.position.z);
		}
	}

	private void Update_State_Mergemon()
	{
		switch (State)
		{
		case 0:
			Serching();
			break;
		case 1:
			Moving();
			if (Target == null)
			{
				State = 0;
			}
			break;
		case 2:
			if (Target == null)
			{
				State = 0;
				break;
			}
			// Charge rate is a product of multipliers: Attack_F_Time 1, rune 1.2 and condition 18
			// (1.5) give 1.8 per second, so it fires after about 0.56 s. Stop conditions make the
			// rate 0, and the attack never fires.
			Stream_Attack_Speed += Time.deltaTime * Speed_Condition_AttackSpeed_up * Speed_Condition_AttackSpeed_down * Attack_Speed_Rune;
			if (Stream_Attack_Speed >= Attack_F_Time)
			{
				Attack_go();
				Stream_Attack_Speed = 0f;
				// Each attack sends the monster back to searching, so a nearer enemy can take over
				// after every shot.
				State = 0;
			}
			break;
		case 3:
			if (Target == null)
			{
				State = 0;
			}
			break;
		}
		// Ranged monsters keep Bim_Pos aimed at the target in every state.
		if (Target != null && !Melee)
		{
			LookAt2D(Target.transform);
		}
	}

	/// <summary>
	/// The array is [condition id, duration in seconds]. Ids up to 16 must beat REGIST; 17–22
	/// always apply; 23 clears 17–22; 24 clears 0–16; larger ids do nothing. An active condition is
	/// not renewed, so its first timer still ends it.
	/// </summary>
	private void Condition_Hit(float[] getfloatarray_)
	{
		int roll_ = UnityEngine.Random.Range(1, 101);
		int sp_ = (int)getfloatarray_[0];
		if (sp_ <= 16)
		{
			if ((float)REGIST < (float)roll_)
			{
				if (!BOOL_CONDITION[sp_])
				{
					BOOL_CONDITION[sp_] = true;
					StartCoroutine("WaitCondition", getfloatarray_);
					// Condition 6 also knocks the monster back when it takes hold.
					if (sp_ == 6)
					{
						KnockBack();
					}
				}
			}
			else if (PlayerPrefs.GetInt("texton1") == 0)
			{
				UnityEngine.Object.Instantiate(ItemManager.instance.Sprite_Number[1], base.transform.position + UPPOS_2, base.transform.rotation);
			}
		}
		else if (16 < sp_ && sp_ <= 22)
		{
			if (!BOOL_CONDITION[sp_])
			{
				BOOL_CONDITION[sp_] = true;
				StartCoroutine("WaitCondition", getfloatarray_);
			}
		}
		else if (sp_ == 23)
		{
			for (int i = 17; i <= 22; i++)
			{
				if (BOOL_CONDITION[i])
				{
					BOOL_CONDITION[i] = false;
				}
			}
		}
		else if (sp_ == 24)
		{
			for (int j = 0; j <= 16; j++)
			{
				if (BOOL_CONDITION[j])
				{
					BOOL_CONDITION[j] = false;
				}
			}
		}
	}

	private IEnumerator WaitCondition(float[] getfloatarray_in_)
	{
		// Waits for the duration passed in, then clears that condition's flag.
		yield return new WaitForSeconds(getfloatarray_in_[1]);
		BOOL_CONDITION[(int)getfloatarray_in_[0]] = false;
	}

	private void KnockBack()
	{
		StartCoroutine("WaitKnockBack");
	}

	private IEnumerator WaitKnockBack()
	{
		Rigid2d.isKinematic = false;
		// Pushes along the negative local right axis.
		Rigid2d.AddForce(base.transform.right * -300f);
		yield return new WaitForSeconds(0.5f);
		Rigid2d.isKinematic = true;
	}

	/// <summary>
	/// Shows the effect object of each active condition and rebuilds the multipliers. Conditions 1,
	/// 2, 6, 11 and 13 set speed to 0. The slows 5, 10 and 12 only lower a value past their cap, so
	/// they never raise a 0. The buffs are separate factors: a 0.5 slow with a 1.3 haste moves at
	/// 0.65.
	/// </summary>
	private void Update_State()
	{
		for (int i = 0; i < EF_CONDITION.Length; i++)
		{
			if (BOOL_CONDITION[i])
			{
				EF_CONDITION[i].SetActive(true);
			}
			else
			{
				EF_CONDITION[i].SetActive(false);
			}
		}
		Speed_Condition_AttackSpeed_up = 1f;
		Speed_Condition_AttackSpeed_down = 1f;
		Speed_Condition_Move_up = 1f;
		Speed_Condition_Move_down = 1f;
		Speed_Condition_Damage_down = 1f;
		Speed_Condition_Damage_up = 1f;
		Speed_Condition_Defense_up = 1f;
		Speed_Condition_Defense_down = 1f;
		Speed_Condition_Cri_Per_up = 0f;
		if (BOOL_CONDITION[1])
		{
			Speed_Condition_AttackSpeed_down = 0f;
			Speed_Condition_Move_down = 0f;
		}
		if (BOOL_CONDITION[2])
		{
			Speed_Condition_AttackSpeed_down = 0f;
			Speed_Condition_Move_down = 0f;
		}
		if (BOOL_CONDITION[5])
		{
			if (Speed_Condition_AttackSpeed_down > 0.75f)
			{
				Speed_Condition_AttackSpeed_down = 0.75f;
			}
			if (Speed_Condition_Move_down > 0.75f)
			{
				Speed_Condition_Move_down = 0.75f;
			}
		}
		if (BOOL_CONDITION[6])
		{
			Speed_Condition_AttackSpeed_down = 0f;
			Speed_Condition_Move_down = 0f;
		}
		if (BOOL_CONDITION[10])
		{
			if (Speed_Condition_AttackSpeed_down > 0.5f)
			{
				Speed_Condition_AttackSpeed_down = 0.5f;
			}
			if (Speed_Condition_Move_down > 0.5f)
			{
				Speed_Condition_Move_down = 0.5f;
			}
		}
		if (BOOL_CONDITION[11])
		{
			Speed_Condition_AttackSpeed_down = 0f;
			Speed_Condition_Move_down = 0f;
		}
		if (BOOL_CONDITION[12] && Speed_Condition_Move_down > 0.3f)
		{
			Speed_Condition_Move_down = 0.3f;
		}
		if (BOOL_CONDITION[13])
		{
			Speed_Condition_AttackSpeed_down = 0f;
			Speed_Condition_Move_down = 0f;
		}
		if (BOOL_CONDITION[15])
		{
			Speed_Condition_Defense_down = 0.5f;
		}
		if (BOOL_CONDITION[16])
		{
			Speed_Condition_Damage_down = 0.7f;
		}
		if (BOOL_CONDITION[17])
		{
			Speed_Condition_Move_up = 1.3f;
		}
		if (BOOL_CONDITION[18])
		{
			Speed_Condition_AttackSpeed_up = 1.5f;
		}
		if (BOOL_CONDITION[19])
		{
			Speed_Condition_Defense_up = 1.5f;
		}
		if (BOOL_CONDITION[20])
		{
			Speed_Condition_Damage_up = 1.3f;
		}
		if (BOOL_CONDITION[22])
		{
			Speed_Condition_Cri_Per_up = 30f;
		}
		if (BOOL_CONDITION[3])
		{
			// Damage-over-time ticks once per second, passing Hp_Max to the DataBaseScript
			// formula. The timer is not reset when the condition ends, so partial progress carries
			// into the next application.
			Stream_Condition[3] += Time.deltaTime;
			if (Stream_Condition[3] >= 1f)
			{
				GetDamage_Fire_Dot(Hp_Max);
				Stream_Condition[3] = 0f;
			}
		}
		if (BOOL_CONDITION[7])
		{
			Stream_Condition[7] += Time.deltaTime;
			if (Stream_Condition[7] >= 1f)
			{
				GetDamage_Bloody_Dot(Hp_Max);
				Stream_Condition[7] = 0f;
			}
		}
		if (BOOL_CONDITION[8])
		{
			Stream_Condition[8] += Time.deltaTime;
			if (Stream_Condition[8] >= 1f)
			{
				GetDamage_Poison_Green_Dot(Hp_Max);
				Stream_Condition[8] = 0f;
			}
		}
		if (BOOL_CONDITION[9])
		{
			Stream_Condition[9] += Time.deltaTime;
			if (Stream_Condition[9] >= 1f)
			{
				GetDamage_Poison_Pupple_Dot(Hp_Max);
				Stream_Condition[9] = 0f;
			}
		}
	}

	/// <summary>
	/// This and the other follow-up hits skip dodge, crit and condition 21, use their own
	/// DataBaseScript formula and popup, and handle death the same way GetDamage does.
	/// </summary>
	public void GetDamage_Ice(double Damge_Get_)
	{
		if (!Dead_This)
		{
			double sp_2_Ice_Hit = DataBaseScript.instance.Get_Sp_2_Ice_Hit(Damge_Get_);
			Hp -= sp_2_Ice_Hit;
			if (PlayerPrefs.GetInt("texton1") == 0)
			{
				GameObject Text_Ob = UnityEngine.Object.Instantiate(ItemManager.instance.Sprite_Number_Condition[2], base.transform.position + UPPOS_2, ItemManager.instance.Sprite_Number_Condition[2].transform.rotation) as GameObject;
				Text_Ob.SendMessage("SetTextData", (int)sp_2_Ice_Hit, SendMessageOptions.DontRequireReceiver);
			}
			Minus_UI_Hp_Bar(sp_2_Ice_Hit);
			if (Hp <= 0.0)
			{
				Minus_UI_Hp_Bar(Hp);
				Death_This();
			}
		}
	}

	public void GetDamage_Elect_Yello(double Damge_Get_)
	{
		if (!Dead_This)
		{
			double sp_4_Elect_Yello_Hit = DataBaseScript.instance.Get_Sp_4_Elect_Yello_Hit(Damge_Get_);
			Hp -= sp_4_Elect_Yello_Hit;
			if (PlayerPrefs.GetInt("texton1") == 0)
			{
				GameObject Text_Ob = UnityEngine.Object.Instantiate(ItemManager.instance.Sprite_Number_Condition[4], base.transform.position + UPPOS_2, ItemManager.instance.Sprite_Number_Condition[4].transform.rotation) as GameObject;
				Text_Ob.SendMessage("SetTextData", (int)sp_4_Elect_Yello_Hit, SendMessageOptions.DontRequireReceiver);
			}
			Minus_UI_Hp_Bar(sp_4_Elect_Yello_Hit);
			if (Hp <= 0.0)
			{
				Minus_UI_Hp_Bar(Hp);
				Death_This();
			}
		}
	}

	public void GetDamage_Elect_Blue(double Damge_Get_)
	{
		if (!Dead_This)
		{
			double sp_5_Elect_Blue_Hit = DataBaseScript.instance.Get_Sp_5_Elect_Blue_Hit(Damge_Get_);
			Hp -= sp_5_Elect_Blue_Hit;
			if (PlayerPrefs.GetInt("texton1") == 0)
			{
				GameObject Text_Ob = UnityEngine.Object.Instantiate(ItemManager.instance.Sprite_Number_Condition[5], base.transform.position + UPPOS_2, ItemManager.instance.Sprite_Number_Condition[5].transform.rotation) as GameObject;
				Text_Ob.SendMessage("SetTextData", (int)sp_5_Elect_Blue_Hit, SendMessageOptions.DontRequireReceiver);
			}
			Minus_UI_Hp_Bar(sp_5_Elect_Blue_Hit);
			if (Hp <= 0.0)
			{
				Minus_UI_Hp_Bar(Hp);
				Death_This();
			}
		}
	}

	public void GetDamage_Bloody(double Damge_Get_)
	{
		if (!Dead_This)
		{
			double sp_7_Bloody_Hit = DataBaseScript.instance.Get_Sp_7_Bloody_Hit(Damge_Get_);
			Hp -= sp_7_Bloody_Hit;
			if (PlayerPrefs.GetInt("texton1") == 0)
			{
				GameObject Text_Ob = UnityEngine.Object.Instantiate(ItemManager.instance.Sprite_Number_Condition[7], base.transform.position + UPPOS_2, ItemManager.instance.Sprite_Number_Condition[7].transform.rotation) as GameObject;
				Text_Ob.SendMessage("SetTextData", (int)sp_7_Bloody_Hit, SendMessageOptions.DontRequireReceiver);
			}
			Minus_UI_Hp_Bar(sp_7_Bloody_Hit);
			if (Hp <= 0.0)
			{
				Minus_UI_Hp_Bar(Hp);
				Death_This();
			}
		}
	}

	public void GetDamage_Blind(double Damge_Get_)
	{
		if (!Dead_This)
		{
			double sp_11_Dark_Hit = DataBaseScript.instance.Get_Sp_11_Dark_Hit(Damge_Get_);
			Hp -= sp_11_Dark_Hit;
			if (PlayerPrefs.GetInt("texton1") == 0)
			{
				GameObject Text_Ob = UnityEngine.Object.Instantiate(ItemManager.instance.Sprite_Number_Condition[11], base.transform.position + UPPOS_2, ItemManager.instance.Sprite_Number_Condition[11].transform.rotation) as GameObject;
				Text_Ob.SendMessage("SetTextData", (int)sp_11_Dark_Hit, SendMessageOptions.DontRequireReceiver);
			}
			Minus_UI_Hp_Bar(sp_11_Dark_Hit);
			if (Hp <= 0.0)
			{
				Minus_UI_Hp_Bar(Hp);
				Death_This();
			}
		}
	}

	public void GetDamage_Sleep(double Damge_Get_)
	{
		if (!Dead_This)
		{
			double sp_13_Sleep_Hit = DataBaseScript.instance.Get_Sp_13_Sleep_Hit(Damge_Get_);
			Hp -= sp_13_Sleep_Hit;
			if (PlayerPrefs.GetInt("texton1") == 0)
			{
				GameObject Text_Ob = UnityEngine.Object.Instantiate(ItemManager.instance.Sprite_Number_Condition[13], base.transform.position + UPPOS_2, ItemManager.instance.Sprite_Number_Condition[13].transform.rotation) as GameObject;
				Text_Ob.SendMessage("SetTextData", (int)sp_13_Sleep_Hit, SendMessageOptions.DontRequireReceiver);
			}
			Minus_UI_Hp_Bar(sp_13_Sleep_Hit);
			if (Hp <= 0.0)
			{
				Minus_UI_Hp_Bar(Hp);
				Death_This();
			}
		}
	}

	public void GetDamage_Target(double Damge_Get_)
	{
		if (!Dead_This)
		{
			double sp_14_Target_Hit = DataBaseScript.instance.Get_Sp_14_Target_Hit(Damge_Get_);
			Hp -= sp_14_Target_Hit;
			if (PlayerPrefs.GetInt("texton1") == 0)
			{
				GameObject Text_Ob = UnityEngine.Object.Instantiate(ItemManager.instance.Sprite_Number_Condition[14], base.transform.position + UPPOS_2, ItemManager.instance.Sprite_Number_Condition[14].transform.rotation) as GameObject;
				Text_Ob.SendMessage("SetTextData", (int)sp_14_Target_Hit, SendMessageOptions.DontRequireReceiver);
			}
			Minus_UI_Hp_Bar(sp_14_Target_Hit);
			if (Hp <= 0.0)
			{
				Minus_UI_Hp_Bar(Hp);
				Death_This();
			}
		}
	}

	/// <summary>
	/// Damage-over-time tick from Update_State. It has the same flow as the follow-up hits but
	/// returns early once dead.
	/// </summary>
	public void GetDamage_Fire_Dot(double Damge_Get_)
	{
		if (Dead_This)
		{
			return;
		}
		double sp_3_Fire_Dot = DataBaseScript.instance.Get_Sp_3_Fire_Dot(Damge_Get_);
		Hp -= sp_3_Fire_Dot;
		if (PlayerPrefs.GetInt("texton1") == 0)
		{
			GameObject Text_Ob = UnityEngine.Object.Instantiate(ItemManager.instance.Sprite_Number_Condition[3], base.transform.position + UPPOS_2, ItemManager.instance.Sprite_Number_Condition[3].transform.rotation) as GameObject;
			Text_Ob.SendMessage("SetTextData", (int)sp_3_Fire_Dot, SendMessageOptions.DontRequireReceiver);
		}
		Minus_UI_Hp_Bar(sp_3_Fire_Dot);
		if (Hp <= 0.0)
		{
			Minus_UI_Hp_Bar(Hp);
			Death_This();
		}
	}

	public void GetDamage_Bloody_Dot(double Damge_Get_)
	{
		if (Dead_This)
		{
			return;
		}
		double sp_7_Bloody_Dot = DataBaseScript.instance.Get_Sp_7_Bloody_Dot(Damge_Get_);
		Hp -= sp_7_Bloody_Dot;
		if (PlayerPrefs.GetInt("texton1") == 0)
		{
			GameObject Text_Ob = UnityEngine.Object.Instantiate(ItemManager.instance.Sprite_Number_Condition[7], base.transform.position + UPPOS_2, ItemManager.instance.Sprite_Number_Condition[7].transform.rotation) as GameObject;
			Text_Ob.SendMessage("SetTextData", (int)sp_7_Bloody_Dot, SendMessageOptions.DontRequireReceiver);
		}
		Minus_UI_Hp_Bar(sp_7_Bloody_Dot);
		if (Hp <= 0.0)
		{
			Minus_UI_Hp_Bar(Hp);
			Death_This();
		}
	}

	public void GetDamage_Poison_Green_Dot(double Damge_Get_)
	{
		if (Dead_This)
		{
			return;
		}
		double sp_8_Poison_Green_Dot = DataBaseScript.instance.Get_Sp_8_Poison_Green_Dot(Damge_Get_);
		Hp -= sp_8_Poison_Green_Dot;
		if (PlayerPrefs.GetInt("texton1") == 0)
		{
			GameObject Text_Ob = UnityEngine.Object.Instantiate(ItemManager.instance.Sprite_Number_Condition[8], base.transform.position + UPPOS_2, ItemManager.instance.Sprite_Number_Condition[8].transform.rotation) as GameObject;
			Text_Ob.SendMessage("SetTextData", (int)sp_8_Poison_Green_Dot, SendMessageOptions.DontRequireReceiver);
		}
		Minus_UI_Hp_Bar(sp_8_Poison_Green_Dot);
		if (Hp <= 0.0)
		{
			Minus_UI_Hp_Bar(Hp);
			Death_This();
		}
	}

	public void GetDamage_Poison_Pupple_Dot(double Damge_Get_)
	{
		if (Dead_This)
		{
			return;
		}
		double sp_8_Poison_Pupple_Dot = DataBaseScript.instance.Get_Sp_8_Poison_Pupple_Dot(Damge_Get_);
		Hp -= sp_8_Poison_Pupple_Dot;
		if (PlayerPrefs.GetInt("texton1") == 0)
		{
			GameObject Text_Ob = UnityEngine.Object.Instantiate(ItemManager.instance.Sprite_Number_Condition[9], base.transform.position + UPPOS_2, ItemManager.instance.Sprite_Number_Condition[9].transform.rotation) as GameObject;
			Text_Ob.SendMessage("SetTextData", (int)sp_8_Poison_Pupple_Dot, SendMessageOptions.DontRequireReceiver);
		}
		Minus_UI_Hp_Bar(sp_8_Poison_Pupple_Dot);
		if (Hp <= 0.0)
		{
			Minus_UI_Hp_Bar(Hp);
			Death_This();
		}
	}

	/// <summary>
	/// Scans every "ENEMYMM" object on each call and keeps the strictly nearest, so ties keep the
	/// first found. With no enemies, State stays 0 and Target is left as it was.
	/// </summary>
	private void UpdateTarget()
	{
		Enemys = GameObject.FindGameObjectsWithTag("ENEMYMM");
		float shortest_ = float.PositiveInfinity;
		GameObject nearest = null;
		foreach (GameObject enemy in Enemys)
		{
			float distance_ = Vector2.Distance(base.transform.position, enemy.transform.position);
			if (!(shortest_ <= distance_))
			{
				shortest_ = distance_;
				nearest = enemy;
				Target = nearest.transform;
				State = 1;
				Time_Stream_Reset_Target = 1f;
			}
		}
	}

	private void Serching()
	{
		UpdateTarget();
	}

	/// <summary>
	/// The extra attack fires 0.25 s later, only if by then the monster again has a target, is in
	/// State 2 and the battle is running.
	/// </summary>
	private void Crazy_Attack()
	{
		int roll_ = UnityEngine.Random.Range(1, 101);
		if (roll_ <= CRAZY_PHY)
		{
			StartCoroutine("Wait_CrazyAttack");
		}
	}

	private IEnumerator Wait_CrazyAttack()
	{
		UnityEngine.Object.Instantiate(ItemManager.instance.EF_Passive[0], Bim_Pos.transform.position, base.transform.rotation);
		yield return new WaitForSeconds(0.25f);
		if (Target != null && State == 2 && DataStreamManager.instance.InBattle)
		{
			Set_Send_Bim_Check_Data();
			ANI_MON.SetTrigger("attack");
			if (ANI_WP)
			{
				ANI_WP.SetTrigger("attack");
			}
			if (!Melee)
			{
				LookAt2D(Target.transform);
				UnityEngine.Object.Instantiate(FX_Slash, Bim_Pos.transform.position, base.transform.rotation);
				GameObject Bim_Shot_Ob = UnityEngine.Object.Instantiate(BIM, Bim_Pos.transform.position, Bim_Pos.transform.rotation) as GameObject;
				Bim_Shot_Ob.SendMessage("SET_DAMAGE", send_bim_data_end, SendMessageOptions.RequireReceiver);
			}
			else
			{
				// Melee hits spawn 70% of the way to the target: from (0,0) to a target at (1,0),
				// they appear at (0.7,0).
				Ins_MeleeAttack_Pos = (Target.transform.position - base.transform.position) * 0.7f;
				Pos_MeleeAttack = base.transform.position + Ins_MeleeAttack_Pos;
				UnityEngine.Object.Instantiate(FX_Slash, Pos_MeleeAttack, base.transform.rotation);
				GameObject Bim_Shot_Ob = UnityEngine.Object.Instantiate(BIM, Pos_MeleeAttack, base.transform.rotation) as GameObject;
				Bim_Shot_Ob.SendMessage("SET_DAMAGE", send_bim_data_end, SendMessageOptions.RequireReceiver);
			}
		}
	}

	/// <summary>
	/// On success, sets the timer 0.5 short of the period, so the next timed skill fires about half
	/// a second later.
	/// </summary>
	private void Crazy_Magic()
	{
		int roll_ = UnityEngine.Random.Range(1, 101);
		if (roll_ <= CRAZY_MAGIC)
		{
			UnityEngine.Object.Instantiate(ItemManager.instance.EF_Passive[1], Bim_Pos.transform.position, base.transform.rotation);
			SKILL_P_STREAM = (float)SKILL_P_PERSENT - 0.5f;
		}
	}

	/// <summary>
	/// Fires one normal attack when there is a target, State is 2 and the battle is running. Ranged
	/// shots leave Bim_Pos with the rotation that LookAt2D set, and the same call may add a crazy
	/// attack and a passive skill.
	/// </summary>
	public void Attack_go()
	{
		if (Target != null && State == 2 && DataStreamManager.instance.InBattle)
		{
			Set_Send_Bim_Check_Data();
			ANI_MON.SetTrigger("attack");
			if (ANI_WP)
			{
				ANI_WP.SetTrigger("attack");
			}
			if (!Melee)
			{
				LookAt2D(Target.transform);
				UnityEngine.Object.Instantiate(FX_Slash, Bim_Pos.transform.position, base.transform.rotation);
				GameObject Bim_Shot_Ob = UnityEngine.Object.Instantiate(BIM, Bim_Pos.transform.position, Bim_Pos.transform.rotation) as GameObject;
				Bim_Shot_Ob.SendMessage("SET_DAMAGE", send_bim_data_end, SendMessageOptions.RequireReceiver);
			}
			else
			{
				Ins_MeleeAttack_Pos = (Target.transform.position - base.transform.position) * 0.7f;
				Pos_MeleeAttack = base.transform.position + Ins_MeleeAttack_Pos;
				UnityEngine.Object.Instantiate(FX_Slash, Pos_MeleeAttack, base.transform.rotation);
				GameObject Bim_Shot_Ob = UnityEngine.Object.Instantiate(BIM, Pos_MeleeAttack, base.transform.rotation) as GameObject;
				Bim_Shot_Ob.SendMessage("SET_DAMAGE", send_bim_data_end, SendMessageOptions.RequireReceiver);
			}
			Crazy_Attack();
			check_sk_passive();
		}
	}

	/// <summary>
	/// Each attack rolls 1–100 against SKILL_P_PERSENT for an extra skill cast, apart from the
	/// timer.
	/// </summary>
	private void check_sk_passive()
	{
		if (Star_This > 0)
		{
			SKILL_P_PERSENT_RANDOM = UnityEngine.Random.Range(1, 101);
			if (SKILL_P_PERSENT >= SKILL_P_PERSENT_RANDOM)
			{
				toskill_ult_passive();
			}
		}
	}

	private void Use_Skill()
	{
		// Only monsters with index_this 12 or more cast timed skills, and the timer resets only
		// here.
		if (index_this >= 12 && DataStreamManager.instance.InBattle && !((float)SKILL_P_PERSENT > SKILL_P_STREAM))
		{
			toskill_ult_passive();
			SKILL_P_STREAM = 0f;
			Crazy_Magic();
		}
	}

	/// <summary>
	/// The skill object spawns 0.4 s after the marker effect. It uses this transform's rotation,
	/// not the aim of Bim_Pos, and gets send_skill_data.
	/// </summary>
	public void toskill_ult_passive()
	{
		ANI_MON.SetTrigger("attack");
		StartCoroutine("WaitSkill_Passive");
	}

	private IEnumerator WaitSkill_Passive()
	{
		UnityEngine.Object.Instantiate(ItemManager.instance.EF_PING[0], Bim_Pos.transform.position, base.transform.rotation);
		yield return new WaitForSeconds(0.4f);
		GameObject Bim_Shot_Ob = UnityEngine.Object.Instantiate(SKILL, Bim_Pos.transform.position, base.transform.rotation) as GameObject;
		Bim_Shot_Ob.SendMessage("SET_DAMAGE", send_skill_data, SendMessageOptions.DontRequireReceiver);
	}

	private void LookAt2D(Transform _Target)
	{
		// The angle points from the target to this monster. Adding 180 degrees turns it to face
		// the target.
		float z = Mathf.Atan2(base.transform.position.y - _Target.position.y, base.transform.position.x - _Target.position.x) * Mathf.Rad2Deg;
		Bim_Pos.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, z + 180f));
	}

	/// <summary>
	/// Moves only along x toward the target. A vertical gap alone can keep the distance above
	/// AttackRange, and then the one-second countdown sends the monster back to State 0.
	/// </summary>
	private void Moving()
	{
		if (Target != null)
		{
			if (0f < Time_Stream_Reset_Target)
			{
				Time_Stream_Reset_Target -= Time.deltaTime;
				if (!Melee)
				{
					LookAt2D(Target.transform);
				}
				if (Vector2.Distance(base.transform.position, Target.position) <= AttackRange)
				{
					State = 2;
				}
				else if (Target.position.x > base.transform.position.x)
				{
					base.transform.Translate(Vector3.right * Speed * Speed_Condition_Move_up * Speed_Condition_Move_down * Time.deltaTime);
				}
				else
				{
					base.transform.Translate(Vector3.left * Speed * Speed_Condition_Move_up * Speed_Condition_Move_down * Time.deltaTime);
				}
			}
			else
			{
				State = 0;
			}
		}
		else
		{
			State = 0;
		}
	}

	/// <summary>
	/// Sends the HP change to the lobby or the adventure battle script, depending on InLobby.
	/// </summary>
	private void Minus_UI_Hp_Bar(double minus_)
	{
		if (DataStreamManager.instance.InLobby)
		{
			GameScript_Lobby_Battle.instance.Now_Hp_Player -= minus_;
		}
		else
		{
			GameScript_Adv_Battle.instance.Now_Hp_Player -= minus_;
		}
	}

	private void Plus_UI_Hp_Bar(double plus_)
	{
		if (DataStreamManager.instance.InLobby)
		{
			GameScript_Lobby_Battle.instance.Now_Hp_Player += plus_;
		}
		else
		{
			GameScript_Adv_Battle.instance.Now_Hp_Player += plus_;
		}
	}
}
