using System.Collections;
using UnityEngine;

/// <summary>
/// The enemy merge monster: the other side of the battle, on the ItemManager.OB_ENEMY_MERGEMON / OB_BOSS_* prefabs
/// (tag "ENEMYMM"). Like Player_Mergemon it seeks the nearest "PLAYERMM", walks to it and fires its
/// Bim_Trigger_Enemy shot; one of index 12 and above also fires its SKILL shot when its timer fills.
/// Its stats are its refMergemon row at the battle's LV_MM (a boss: LV_BOSS_MM), and its Hp is kept in
/// the battle's Now_Hp_Enemy / Max_Hp_Enemy. Hits, status effects, dodge and resist follow the same
/// rules as Player_Mergemon.
/// </summary>
public class Enemy_Mergemon : MonoBehaviour
{
	private Rigidbody2D Rigid2d;

	public float Speed = 1f;

	public int REGIST;

	public Animator ANI_MON;

	public float AttackRange = 0.35f;

	private float Attack_F_Time = 0.3f;

	private float Time_Stream_Reset_Target = 1f;

	// Bim_Trigger_Enemy, and Bim_Trigger_Enemy_Skill (or the enemy heal / buff shot)
	public GameObject BIM;

	public GameObject SKILL;

	private Vector3 UPPOS_1 = new Vector3(0f, 2f, 0f);

	private Vector3 UPPOS_2 = new Vector3(0f, 2.75f, 0f);

	private float[] send_bim_data = new float[5];

	private float[] send_bim_data_end = new float[5];

	private float[] send_skill_data = new float[5];

	public bool[] BOOL_CONDITION = new bool[23];

	public float[] Stream_Condition = new float[23];

	private float Speed_Condition_Move = 1f;

	private float Speed_Condition_AttackSpeed = 1f;

	private float Speed_Condition_Defense = 1f;

	private float Speed_Condition_Damage = 1f;

	private float Speed_Condition_Cri_Per_up;

	[HideInInspector]
	public bool Dead_This;

	public bool Melee;

	[HideInInspector]
	public int index_this;

	[HideInInspector]
	public bool Boss_This;

	[HideInInspector]
	public int Index_Elemental;

	public GameObject Bim_Pos;

	private float Stream_Attack_Speed;

	public int Persent_Dodge;

	[HideInInspector]
	public int State;

	[HideInInspector]
	public Transform Target;

	public int Lv_This;

	public double Hp;

	public int Defense;

	public int Damage_my;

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

	private int Depth_Sprite;

	private int SKILL_P_DAMAGE;

	[HideInInspector]
	public int SKILL_P_PERSENT;

	[HideInInspector]
	public float SKILL_P_STREAM;

	public GameObject[] EF_CONDITION;

	private void Awake()
	{
		Rigid2d = GetComponent<Rigidbody2D>();
	}

	private void Start()
	{
		StartCoroutine("WaitActiveThis");
	}

	private IEnumerator WaitActiveThis()
	{
		// 나오자마자 0.5초 대기 (State 4는 아무것도 하지 않는다)
		State = 4;
		yield return new WaitForSeconds(0.5f);
		State = 0;
	}

	public void Set_Depth(int depth_)
	{
		Depth_Sprite = depth_;
	}

	public void Set_Index(int indexthis_)
	{
		Set_Stat(indexthis_, DataStreamManager.instance.InLobby ? GameScript_Lobby_Battle.instance.LV_MM : GameScript_Adv_Battle.instance.LV_MM);
	}

	public void Set_Index_Boss(int indexthis_)
	{
		Boss_This = true;
		Set_Stat(indexthis_, DataStreamManager.instance.InLobby ? GameScript_Lobby_Battle.instance.LV_BOSS_MM : GameScript_Adv_Battle.instance.LV_BOSS_MM);
	}

	/// <summary>
	/// The base stats of the row at the stage's level, without the player's runes, skins and books:
	/// default crit and true damage.
	/// </summary>
	private void Set_Stat(int indexthis_, int lv_)
	{
		index_this = indexthis_;
		Lv_This = lv_;
		Index_Elemental = DataTableManager.Instance.refMergemon[indexthis_].MM_ELEMENTAL;
		Attack_F_Time = DataTableManager.Instance.refMergemon[indexthis_].MM_AT_SPEED;
		Speed = DataTableManager.Instance.refMergemon[indexthis_].MM_MOVE_SPEED;
		Damage_my = DataBaseScript.instance.Get_Damage_By_Lv(indexthis_, lv_);
		Hp = DataBaseScript.instance.Get_Hp_By_Lv(indexthis_, lv_);
		Defense = DataBaseScript.instance.Get_Defense_By_Lv(indexthis_, lv_);
		Cri_Per = DataBaseScript.instance.Default_Cri_Per();
		Cri_Dam = DataBaseScript.instance.Default_Cri_Dam();
		TrueDam_Per = DataBaseScript.instance.Default_True_Dam();
		// element, damage, crit percent, crit damage percent, true damage percent
		send_bim_data[0] = Index_Elemental;
		send_bim_data[1] = Damage_my;
		send_bim_data[2] = Cri_Per;
		send_bim_data[3] = Cri_Dam;
		send_bim_data[4] = TrueDam_Per;
		SKILL_P_DAMAGE = DataTableManager.Instance.refMergemon[indexthis_].MM_SP1_VALUE;
		SKILL_P_PERSENT = DataTableManager.Instance.refMergemon[indexthis_].MM_SP1_PERSENT;
		SKILL_P_STREAM = (float)SKILL_P_PERSENT * Random.Range(0f, 0.2f);
		send_skill_data[0] = Index_Elemental;
		send_skill_data[1] = (float)Damage_my * (float)SKILL_P_DAMAGE * 0.01f;
		send_skill_data[2] = Cri_Per;
		send_skill_data[3] = Cri_Dam;
		send_skill_data[4] = TrueDam_Per;
		Set_Data();
	}

	private void Set_Data()
	{
		Hp_Max = Hp;
		HPBAR_ACTIVE.SetActive(false);
		SetHpBar();
		Sprite_This.sortingOrder = Depth_Sprite;
		if (DataStreamManager.instance.InLobby)
		{
			GameScript_Lobby_Battle.instance.Max_Hp_Enemy += Hp_Max;
			GameScript_Lobby_Battle.instance.Now_Hp_Enemy += Hp_Max;
		}
		else
		{
			GameScript_Adv_Battle.instance.Max_Hp_Enemy += Hp_Max;
			GameScript_Adv_Battle.instance.Now_Hp_Enemy += Hp_Max;
		}
	}

	private void SetHpBar()
	{
		Hp_Bar.transform.localScale = new Vector3((float)Hp / (float)Hp_Max, 1f, 1f);
	}

	private void GetDam_Array(float[] getdamarray_)
	{
		GetDam_Array_Text(getdamarray_, 0);
	}

	private void GetDam_Array_Magic(float[] getdamarray_)
	{
		GetDam_Array_Text(getdamarray_, 2);
	}

	/// <summary>
	/// A shot's array (element, damage, crit percent, crit damage percent, true damage percent):
	/// a crit adds its percent; the text ids are 0/1 physical normal/crit and 2/3 magic.
	/// </summary>
	private void GetDam_Array_Text(float[] getdamarray_, int text_numb)
	{
		double defense_ = (double)Defense * (double)Speed_Condition_Defense;
		double damage_ = DataBaseScript.instance.Get_Damage_With_Defense((int)getdamarray_[0], Index_Elemental, (int)getdamarray_[1], defense_, getdamarray_[4]);
		if (getdamarray_[2] >= Random.Range(0f, 100f))
		{
			damage_ += damage_ * (double)getdamarray_[3] * 0.01f;
			text_numb++;
		}
		GetDamage(damage_, text_numb);
	}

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
				GameObject Text_Ob = Object.Instantiate(ItemManager.instance.Sprite_Number[3], base.transform.position + UPPOS_2, base.transform.rotation) as GameObject;
				Text_Ob.SendMessage("SetTextData", (int)heal_, SendMessageOptions.RequireReceiver);
			}
		}
	}

	private void GetDamage(double Damage_, int text_numb)
	{
		// 무적(21)은 0, 회피는 1..100 굴림이 Persent_Dodge 이하일 때
		if (BOOL_CONDITION[21])
		{
			Damage_ = 0.0;
		}
		ANI_MON.SetTrigger("hit");
		if (Persent_Dodge >= Random.Range(1, 101))
		{
			if (PlayerPrefs.GetInt("texton1") == 0)
			{
				Object.Instantiate(ItemManager.instance.Sprite_Number[0], base.transform.position + UPPOS_2, base.transform.rotation);
			}
			return;
		}
		HPBAR_ACTIVE.SetActive(true);
		Hp -= Damage_;
		if (PlayerPrefs.GetInt("texton1") == 0)
		{
			GameObject Text_Ob = Object.Instantiate(ItemManager.instance.Sprite_Number_Damage[text_numb], base.transform.position + UPPOS_1, base.transform.rotation) as GameObject;
			Text_Ob.SendMessage("SetTextData", (int)Damage_, SendMessageOptions.RequireReceiver);
		}
		Minus_UI_Hp_Bar(Damage_);
		if (Hp <= 0.0)
		{
			// the overkill goes back to the side's total
			Minus_UI_Hp_Bar(Hp);
			Death_This();
			return;
		}
		StartCoroutine("Sprite_Alpha");
		// the follow-up hits of the conditions on this monster
		if (BOOL_CONDITION[2])
		{
			GetDamage_Condition(2, DataBaseScript.instance.Get_Sp_2_Ice_Hit(Damage_));
		}
		if (BOOL_CONDITION[4])
		{
			GetDamage_Condition(4, DataBaseScript.instance.Get_Sp_4_Elect_Yello_Hit(Damage_));
		}
		if (BOOL_CONDITION[5])
		{
			GetDamage_Condition(5, DataBaseScript.instance.Get_Sp_5_Elect_Blue_Hit(Damage_));
		}
		if (BOOL_CONDITION[7])
		{
			GetDamage_Condition(7, DataBaseScript.instance.Get_Sp_7_Bloody_Hit(Damage_));
		}
		if (BOOL_CONDITION[11])
		{
			GetDamage_Condition(11, DataBaseScript.instance.Get_Sp_11_Dark_Hit(Damage_));
		}
		if (BOOL_CONDITION[13])
		{
			GetDamage_Condition(13, DataBaseScript.instance.Get_Sp_13_Sleep_Hit(Damage_));
		}
		if (BOOL_CONDITION[14])
		{
			GetDamage_Condition(14, DataBaseScript.instance.Get_Sp_14_Target_Hit(Damage_));
		}
	}

	/// <summary>
	/// A condition's hit or tick of sp_dam_, shown with that condition's number. As on the player side
	/// it returns the overkill to the side's total and kills.
	/// </summary>
	private void GetDamage_Condition(int sp_, double sp_dam_)
	{
		if (!Dead_This)
		{
			Hp -= sp_dam_;
			if (PlayerPrefs.GetInt("texton1") == 0)
			{
				GameObject Text_Ob = Object.Instantiate(ItemManager.instance.Sprite_Number_Condition[sp_], base.transform.position + UPPOS_2, ItemManager.instance.Sprite_Number_Condition[sp_].transform.rotation) as GameObject;
				Text_Ob.SendMessage("SetTextData", (int)sp_dam_, SendMessageOptions.DontRequireReceiver);
			}
			Minus_UI_Hp_Bar(sp_dam_);
			if (Hp <= 0.0)
			{
				Minus_UI_Hp_Bar(Hp);
				Death_This();
			}
		}
	}

	private void Death_This()
	{
		if (!Dead_This)
		{
			Dead_This = true;
			if (FX_DIE)
			{
				// 뼈 옵션이 켜져(0) 있으면 FX_DIE, 아니면 먼지
				if (With_Bone && PlayerPrefs.GetInt("option_bone") != 0)
				{
					Object.Instantiate(EffectManager_Game.instance.FX_DUST[0], base.transform.position, base.transform.rotation);
				}
				else
				{
					Object.Instantiate(FX_DIE, base.transform.position, base.transform.rotation);
				}
			}
			if (DataStreamManager.instance.InLobby)
			{
				GameScript_Lobby_Battle.instance.Death_Enemy();
				// 로비 전투의 처치 보상
				if (Boss_This)
				{
					GameScript_Lobby_RENVATEC.instance.GetGold(DataBaseScript.instance.Get_Drop_Gold_by_enemy_boss(Lv_This));
					GameScript_Lobby_RENVATEC.instance.GetExp(DataBaseScript.instance.Get_Exp_by_enemy_boss(Lv_This));
				}
				else
				{
					GameScript_Lobby_RENVATEC.instance.GetGold(DataBaseScript.instance.Get_Drop_Gold_by_enemy(Lv_This));
					GameScript_Lobby_RENVATEC.instance.GetExp(DataBaseScript.instance.Get_Exp_by_enemy(Lv_This));
				}
			}
			else
			{
				GameScript_Adv_Battle.instance.Death_Enemy();
			}
			Object.Destroy(base.gameObject);
		}
	}

	private void Destory_Stage_End()
	{
		if (!Dead_This)
		{
			Dead_This = true;
			Object.Destroy(base.gameObject);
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
		Update_State_Mergemon();
		Update_State();
		Check_Move_Limit();
		// 스킬은 12번 이상만
		if (index_this >= 12)
		{
			Stream_SK();
		}
		SetHpBar();
	}

	private void Stream_SK()
	{
		if ((float)SKILL_P_PERSENT > SKILL_P_STREAM)
		{
			SKILL_P_STREAM += Time.deltaTime;
		}
		else if (DataStreamManager.instance.InBattle)
		{
			SKILL_P_STREAM = 0f;
			ANI_MON.SetTrigger("attack");
			StartCoroutine("WaitSkill");
		}
	}

	private IEnumerator WaitSkill()
	{
		Object.Instantiate(ItemManager.instance.EF_PING[0], Bim_Pos.transform.position, base.transform.rotation);
		yield return new WaitForSeconds(0.4f);
		GameObject Bim_Shot_Ob = Object.Instantiate(SKILL, Bim_Pos.transform.position, base.transform.rotation) as GameObject;
		Bim_Shot_Ob.SendMessage("SET_DAMAGE", send_skill_data, SendMessageOptions.DontRequireReceiver);
	}

	private void Check_Move_Limit()
	{
		// the right edge, as the player side keeps the left one (-7)
		if (base.transform.position.x > 7f)
		{
			base.transform.position = new Vector3(7f, base.transform.position.y, base.transform.position.z);
		}
	}

	private void Update_State_Mergemon()
	{
		switch (State)
		{
		case 0:
			UpdateTarget();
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
			Stream_Attack_Speed += Time.deltaTime * Speed_Condition_AttackSpeed;
			if (Stream_Attack_Speed >= Attack_F_Time)
			{
				Attack_go();
				Stream_Attack_Speed = 0f;
				State = 0;
			}
			break;
		}
		if (Target != null && !Melee)
		{
			LookAt2D(Target);
		}
	}

	private void UpdateTarget()
	{
		float shortest_ = float.PositiveInfinity;
		foreach (GameObject player in GameObject.FindGameObjectsWithTag("PLAYERMM"))
		{
			float distance_ = Vector2.Distance(base.transform.position, player.transform.position);
			if (distance_ < shortest_)
			{
				shortest_ = distance_;
				Target = player.transform;
				State = 1;
				Time_Stream_Reset_Target = 1f;
			}
		}
	}

	private void Moving()
	{
		if (Target != null && 0f < Time_Stream_Reset_Target)
		{
			Time_Stream_Reset_Target -= Time.deltaTime;
			if (Vector2.Distance(base.transform.position, Target.position) <= AttackRange)
			{
				State = 2;
			}
			else
			{
				Vector3 way = (Target.position.x > base.transform.position.x) ? Vector3.right : Vector3.left;
				base.transform.Translate(way * Speed * Speed_Condition_Move * Time.deltaTime);
			}
		}
		else
		{
			State = 0;
		}
	}

	public void Attack_go()
	{
		if (Target != null && State == 2 && DataStreamManager.instance.InBattle)
		{
			// the conditions' damage and crit at the moment of the shot
			send_bim_data_end[0] = send_bim_data[0];
			send_bim_data_end[1] = send_bim_data[1] * Speed_Condition_Damage;
			send_bim_data_end[2] = send_bim_data[2] + Speed_Condition_Cri_Per_up;
			send_bim_data_end[3] = send_bim_data[3];
			send_bim_data_end[4] = send_bim_data[4];
			ANI_MON.SetTrigger("attack");
			GameObject Bim_Shot_Ob;
			if (!Melee)
			{
				LookAt2D(Target);
				Bim_Shot_Ob = Object.Instantiate(BIM, Bim_Pos.transform.position, Bim_Pos.transform.rotation) as GameObject;
			}
			else
			{
				// 근접: 목표까지 70% 지점에 타격
				Bim_Shot_Ob = Object.Instantiate(BIM, base.transform.position + (Target.position - base.transform.position) * 0.7f, base.transform.rotation) as GameObject;
			}
			Bim_Shot_Ob.SendMessage("SET_DAMAGE", send_bim_data_end, SendMessageOptions.RequireReceiver);
		}
	}

	private void LookAt2D(Transform _Target)
	{
		float z = Mathf.Atan2(base.transform.position.y - _Target.position.y, base.transform.position.x - _Target.position.x) * Mathf.Rad2Deg;
		Bim_Pos.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, z + 180f));
	}

	/// <summary>
	/// Element 0 is the condition id, element 1 its time in seconds. Ids 0..16 can be resisted
	/// (REGIST percent), 17..22 always hold, 23 clears 17..22 and 24 clears 0..16. A held condition is
	/// not renewed.
	/// </summary>
	private void Condition_Hit(float[] getfloatarray_)
	{
		int roll_ = Random.Range(1, 101);
		int sp_ = (int)getfloatarray_[0];
		if (sp_ <= 16 && (float)REGIST >= (float)roll_)
		{
			if (PlayerPrefs.GetInt("texton1") == 0)
			{
				Object.Instantiate(ItemManager.instance.Sprite_Number[1], base.transform.position + UPPOS_2, base.transform.rotation);
			}
		}
		else if (sp_ <= 22)
		{
			if (!BOOL_CONDITION[sp_])
			{
				BOOL_CONDITION[sp_] = true;
				StartCoroutine("WaitCondition", getfloatarray_);
				if (sp_ == 6)
				{
					KnockBack();
				}
			}
		}
		else if (sp_ == 23 || sp_ == 24)
		{
			for (int i = (sp_ == 23) ? 17 : 0; i <= ((sp_ == 23) ? 22 : 16); i++)
			{
				BOOL_CONDITION[i] = false;
			}
		}
	}

	private IEnumerator WaitCondition(float[] getfloatarray_in_)
	{
		yield return new WaitForSeconds(getfloatarray_in_[1]);
		BOOL_CONDITION[(int)getfloatarray_in_[0]] = false;
	}

	private void KnockBack()
	{
		StartCoroutine("WaitKnockBack");
	}

	private IEnumerator WaitKnockBack()
	{
		// pushed back to the right, away from the player side
		Rigid2d.isKinematic = false;
		Rigid2d.AddForce(base.transform.right * 300f);
		yield return new WaitForSeconds(0.5f);
		Rigid2d.isKinematic = true;
	}

	/// <summary>
	/// The multipliers are rebuilt each frame from the flags, as on the player side: 1, 2, 6, 11 and
	/// 13 stop moving and attacking, 5 slows both to 0.75 and 10 to 0.5, 12 slows moving to 0.3 (the
	/// strongest slow holds), 15 halves defense, 16 cuts damage to 0.7, 17..20 raise moving 1.3, attack
	/// speed 1.5, defense 1.5 and damage 1.3, 22 adds 30 crit percent; 3, 7, 8 and 9 hurt once a
	/// second by a share of the max Hp.
	/// </summary>
	private void Update_State()
	{
		for (int i = 0; i < EF_CONDITION.Length; i++)
		{
			EF_CONDITION[i].SetActive(BOOL_CONDITION[i]);
		}
		float slow = 1f;
		if (BOOL_CONDITION[5])
		{
			slow = 0.75f;
		}
		if (BOOL_CONDITION[10])
		{
			slow = 0.5f;
		}
		if (BOOL_CONDITION[1] || BOOL_CONDITION[2] || BOOL_CONDITION[6] || BOOL_CONDITION[11] || BOOL_CONDITION[13])
		{
			slow = 0f;
		}
		Speed_Condition_AttackSpeed = slow * (BOOL_CONDITION[18] ? 1.5f : 1f);
		Speed_Condition_Move = ((BOOL_CONDITION[12] && slow > 0.3f) ? 0.3f : slow) * (BOOL_CONDITION[17] ? 1.3f : 1f);
		Speed_Condition_Defense = (BOOL_CONDITION[15] ? 0.5f : 1f) * (BOOL_CONDITION[19] ? 1.5f : 1f);
		Speed_Condition_Damage = (BOOL_CONDITION[16] ? 0.7f : 1f) * (BOOL_CONDITION[20] ? 1.3f : 1f);
		Speed_Condition_Cri_Per_up = BOOL_CONDITION[22] ? 30f : 0f;
		if (Tick_Condition(3))
		{
			GetDamage_Condition(3, DataBaseScript.instance.Get_Sp_3_Fire_Dot(Hp_Max));
		}
		if (Tick_Condition(7))
		{
			GetDamage_Condition(7, DataBaseScript.instance.Get_Sp_7_Bloody_Dot(Hp_Max));
		}
		if (Tick_Condition(8))
		{
			GetDamage_Condition(8, DataBaseScript.instance.Get_Sp_8_Poison_Green_Dot(Hp_Max));
		}
		if (Tick_Condition(9))
		{
			GetDamage_Condition(9, DataBaseScript.instance.Get_Sp_8_Poison_Pupple_Dot(Hp_Max));
		}
	}

	/// <summary>True once per full second the condition is held.</summary>
	private bool Tick_Condition(int sp_)
	{
		if (!BOOL_CONDITION[sp_])
		{
			return false;
		}
		Stream_Condition[sp_] += Time.deltaTime;
		if (Stream_Condition[sp_] >= 1f)
		{
			Stream_Condition[sp_] = 0f;
			return true;
		}
		return false;
	}

	private void Minus_UI_Hp_Bar(double minus_)
	{
		if (DataStreamManager.instance.InLobby)
		{
			GameScript_Lobby_Battle.instance.Now_Hp_Enemy -= minus_;
		}
		else
		{
			GameScript_Adv_Battle.instance.Now_Hp_Enemy -= minus_;
		}
	}

	private void Plus_UI_Hp_Bar(double plus_)
	{
		Minus_UI_Hp_Bar(-plus_);
	}
}
