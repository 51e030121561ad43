/*
 * Keeps the lobby's merge-monster board and player wallet in step with the saved game data held by
 * the DataManager singleton, and runs the lobby's per-frame input and UI refresh. Loading copies
 * slot tiers and positions out of gameData and spawns a prefab for each occupied slot;
 * SaveData_Mergemon writes the same arrays back, and PlayerData_Save bundles currencies,
 * inventories, tickets, play time and the board before one DataManager.SaveData call. Each frame
 * Update handles click and drag, counts play time and refreshes the egg, ticket and skill
 * displays. Board monsters made from eggs or merges take a slot from Empty_Index_MM, write their
 * tier into Index_MM_Normal, are instantiated from ItemManager and get their slot index and target
 * position by SendMessage. The Select_ methods set one UI state field, rebuild with SetUI and play
 * a click sound.
 */
using UnityEngine;
using UnityEngine.UI;
using JsonFx.Json;
using System;
using Prime31;

using UnityEngine.Advertisements;

public partial class GameScript_Lobby_RENVATEC : MonoBehaviour
{
	#region Data

	/// <summary>
	/// Restores the normal board slot by slot, then counts the rare slots and hands both arrays to
	/// the battle script. A slot value of 0 means empty; any other value is used directly as an
	/// index into ItemManager's OB_Merge_Mon prefab array.
	/// </summary>
	void LoadData_First_Mergemon()
	{
		for(int i=0; i<Index_MM_Normal.Length; i++)
		{
			//변수값 입력
			Index_MM_Normal[i] = Singleton<DataManager>.Instance.gameData.Index_MM_Normal[i];
			Vector3 p_set;
			p_set = new Vector3(Singleton<DataManager>.Instance.gameData.Pos_MM_Normal_x[i], Singleton<DataManager>.Instance.gameData.Pos_MM_Normal_y[i], 0);
			// Positions outside the board rectangle (x from -11 to 11, y from -19 to -6.6) are
			// replaced by a random spot with x in -1..1 and y between -14 and -12; for example a
			// cleared slot saved at (0, 0) fails y > -6.6 and is re-randomized.
			if(p_set.x < -11 || p_set.x > 11 || p_set.y > -6.6f || p_set.y < -19)
				p_set = new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-12f, -14f), 0);
			// The checked position is stored even for empty slots, so the next SaveData_Mergemon
			// writes the corrected value back.
			Pos_MM_Normal[i] = p_set;

			//머지몬스터 소환
			if(Index_MM_Normal[i] != 0)
			{
				// Set_Index passes the slot number, which matches the index parameter that
				// Des_Mergemon and Set_Pos_Mergemon take.
				OB_MM_Normal_Merge[i] = Instantiate(ItemManager.instance.OB_Merge_Mon[Index_MM_Normal[i]], Pos_MM_Normal[i], transform.rotation) as GameObject;
				OB_MM_Normal_Merge[i].SendMessage("Set_Index", i, SendMessageOptions.DontRequireReceiver);
				OB_MM_Normal_Merge[i].SendMessage("SetPos_Vec3", Pos_MM_Normal[i], SendMessageOptions.DontRequireReceiver);	
			}
		}
		// The count is rebuilt from the array here, because the make and destroy methods later
		// only adjust it with ++ and --.
		NOW_MERGEMON_NORMAL = Check_Number_Normal_Mergemon();

		for(int i=0; i<Index_MM_Rare.Length; i++)
		{
			Index_MM_Rare[i] = Singleton<DataManager>.Instance.gameData.Index_MM_Rare[i];
		}
		// Counts nonzero rare slots, the same rule Check_Number_Normal_Mergemon applies to the
		// normal board.
		NOW_MERGEMON_RARE = DataBaseScript.instance.Get_Length_With_Array_Not_0(Index_MM_Rare);

		// Must run after both index arrays are filled, since the battle setup receives them
		// directly.
		GameScript_Lobby_Battle.instance.SetWave_Setting(NOW_STAGE, Index_MM_Normal, Index_MM_Rare);
	}
	/// <summary>
	/// Copies the board into gameData but does not write to storage; PlayerData_Save calls this
	/// right before DataManager.SaveData, so persistence goes through PlayerData_Save.
	/// </summary>
	public void SaveData_Mergemon()
	{
		for(int i=0; i<Index_MM_Normal.Length; i++)
		{
			Singleton<DataManager>.Instance.gameData.Index_MM_Normal[i] = Index_MM_Normal[i];
			Singleton<DataManager>.Instance.gameData.Pos_MM_Normal_x[i] = Pos_MM_Normal[i].x;
			Singleton<DataManager>.Instance.gameData.Pos_MM_Normal_y[i] = Pos_MM_Normal[i].y;
		}
		for(int i=0; i<Index_MM_Rare.Length; i++)
		{
			Singleton<DataManager>.Instance.gameData.Index_MM_Rare[i] = Index_MM_Rare[i];
		}
		// Refreshes the rare count as a side effect, so the "now / max" label stays current after
		// team changes are saved.
		NOW_MERGEMON_RARE = DataBaseScript.instance.Get_Length_With_Array_Not_0(Index_MM_Rare);
	}
	/// <summary>
	/// These caps feed Can_Possible_Make and the "now / max" labels drawn every frame in
	/// SetUI_Stream.
	/// </summary>
	public void Get_Data_Egg()
	{
		MAX_MERGEMON_NORMAL = DataBaseScript.instance.Now_Max_Normal_Mergemon();
		MAX_MERGEMON_RARE = DataBaseScript.instance.Now_Max_Rare_Mergemon();
	}
	/// <summary>
	/// Copies every lobby-held value into gameData and persists once at the end; it runs after
	/// level-ups, saved gem or ruby gains, and new monster unlocks.
	/// </summary>
	public void PlayerData_Save()
	{
		//Data Save
		Singleton<DataManager>.Instance.gameData.playerLevel = LV;
		// EXP and RUBY are cast to int, so fractions are dropped; a RUBY of 3.9 is saved as 3.
		Singleton<DataManager>.Instance.gameData.playerExp = (int)EXP;
		Singleton<DataManager>.Instance.gameData.Gold = GOLD;
		Singleton<DataManager>.Instance.gameData.Gem = GEM;
		Singleton<DataManager>.Instance.gameData.Mileage = MILEAGE;
		Singleton<DataManager>.Instance.gameData.Ruby = (int)RUBY;
		Singleton<DataManager>.Instance.gameData.SoulStone = SOULSTONE;
		Singleton<DataManager>.Instance.gameData.Now_Stage = NOW_STAGE;
		// Max_Stage only ever rises, so moving NOW_STAGE back leaves the best stage shown by
		// SetUI_View_Stage_Text unchanged.
		if(Singleton<DataManager>.Instance.gameData.Max_Stage < NOW_STAGE) Singleton<DataManager>.Instance.gameData.Max_Stage = NOW_STAGE;
		//Inven_Mon_Element
		Singleton<DataManager>.Instance.gameData.Stone_Elemental[1] = (int)Elemental_Stone[1];
		Singleton<DataManager>.Instance.gameData.Stone_Elemental[2] = (int)Elemental_Stone[2];
		Singleton<DataManager>.Instance.gameData.Stone_Elemental[3] = (int)Elemental_Stone[3];
		Singleton<DataManager>.Instance.gameData.Stone_Elemental[4] = (int)Elemental_Stone[4];
		Singleton<DataManager>.Instance.gameData.Stone_Elemental[5] = (int)Elemental_Stone[5];
		//Inven_Cristal
		for(int i=0; i<10; i++)
		{
			Singleton<DataManager>.Instance.gameData.Cristal[i] = Cristacl[i];
		}
		//Inven_Rare_Egg
		for(int i=0; i<50; i++)
		{
			Singleton<DataManager>.Instance.gameData.Rare_Egg[i] = RARE_EGG[i];
		}
		//Inven_Gift
		for(int i=0; i<10; i++)
		{
			Singleton<DataManager>.Instance.gameData.Gift[i] = GIFT[i];
		}
		//Ticket
		for(int i=0; i<4; i++)
		{
			Singleton<DataManager>.Instance.gameData.Ticket[i] = Ticket[i];
		}
		Singleton<DataManager>.Instance.gameData.Ticket_Tower = Ticket_Tower;
		Singleton<DataManager>.Instance.gameData.Ticket_FastMove = Ticket_FastMove;

		//Other Save
		DataStreamManager.instance.Save_Time_Data();
		// Stream_Time holds seconds added by Set_Stream since the last save; each counter gets the
		// truncated whole seconds, so 4.8 seconds adds 4 and the 0.8 is discarded when the timer
		// resets.
		Singleton<DataManager>.Instance.gameData.Infor_PlayTime += (int)Stream_Time;
		Singleton<DataManager>.Instance.gameData.Total_PlayTime += (int)Stream_Time;
		// Resetting here keeps the same interval from being added again on the next save.
		Stream_Time = 0;
		// Mirrors the egg counter that Btn_Make_Merge_Mon decrements.
		Singleton<DataManager>.Instance.gameData.Now_Egg = DataStreamManager.instance.NowEgg;
		// The board is copied before SaveData so the written file includes the current slots.
		SaveData_Mergemon();

		//Data Save
		Singleton<DataManager>.Instance.SaveData();
	}
	#endregion

	#region UI
	//상단에있는 UI들 셋팅
	public void SetUI_Ticket()
	{
		// Runs every frame from Update. State_UI 8 wins over State_All, so with both State_UI 8
		// and State_All 0 only the four entry tickets and the tower ticket are refreshed, not the
		// fast-move display.
		if(State_UI == 8)
		{
			for(int i=0; i<4; i++)
				Label_Ticket[i].text = Ticket[i]+" / "+DataStreamManager.instance.Max_Ticket[i]+" ("+DataBaseScript.instance.SecondToTime((int)(DataStreamManager.instance.Time_TICKET_T[i]))+")";
			Label_Ticket_Tower.text = Ticket_Tower+" / "+DataStreamManager.instance.Max_TOWER_Ticket+" ("+DataBaseScript.instance.SecondToTime((int)DataStreamManager.instance.Time_TOWER_TICKET_T)+")";
		}
		else if(State_All == 0)
		{
			Label_Ticket_FastMove.text = string.Empty + Ticket_FastMove+" / "+DataStreamManager.instance.Max_FASTMOVE_Ticket;
			// Fill is (max time − current timer) / max time; with a max of 600 and a timer of 150
			// the bar is 450 / 600 = 0.75.
			Sprite_Bar_FastMove.fillAmount = ((float)DataStreamManager.instance.Time_Max_FASTMOVE_Ticket-DataStreamManager.instance.Time_FASTMOVE_TICKET_T)/(float)DataStreamManager.instance.Time_Max_FASTMOVE_Ticket;
			// At least one ticket turns the effect on and the label green; zero turns both off and
			// red.
			if(Ticket_FastMove > 0)
			{
				EF_FastMove_On.SetActive(true);
				Label_Ticket_FastMove.color = Color.green;
			}
			else
			{
				EF_FastMove_On.SetActive(false);
				Label_Ticket_FastMove.color = Color.red;
			}
		}
	}
	/// <summary>
	/// Rebuilds every currency label through Get_String_Number_Gold and the experience bar; each
	/// Get method calls it after changing a value.
	/// </summary>
	public void SetUI_Material()
	{
		Label_Gold.text = string.Empty + DataBaseScript.instance.Get_String_Number_Gold(GOLD);
		Label_Gem.text = string.Empty + DataBaseScript.instance.Get_String_Number_Gold(GEM);
		Label_Ruby.text = string.Empty + DataBaseScript.instance.Get_String_Number_Gold(RUBY);
		Label_Ruby_in_tank_tap.text = string.Empty + DataBaseScript.instance.Get_String_Number_Gold(RUBY);
		for(int i=1; i<6; i++) Label_Elemental_Stone[i].text = string.Empty + DataBaseScript.instance.Get_String_Number_Gold(Elemental_Stone[i]);
		// Only crystal slots 3, 4 and 5 are displayed; Make_Merge_Mon_Tier adds to slots 4 and 5.
		Label_Cristal_3.text = string.Empty + DataBaseScript.instance.Get_String_Number_Gold(Cristacl[3]);
		Label_Cristal_4.text = string.Empty + DataBaseScript.instance.Get_String_Number_Gold(Cristacl[4]);
		Label_Cristal_5.text = string.Empty + DataBaseScript.instance.Get_String_Number_Gold(Cristacl[5]);
		Label_Mileage.text = string.Empty + DataBaseScript.instance.Get_String_Number_Gold(MILEAGE);
		Label_Lv.text = string.Empty + LV;
		Now_Exp = (float)EXP;
		Need_Exp = DataBaseScript.instance.Need_Exp(LV);
		// For example EXP 30 against a need of 120 fills a quarter of the bar.
		Sprite_Bar_Exp.fillAmount = Now_Exp/Need_Exp;
	}
	public void GetExp(int get_exp_)
	{
		// The raw amount is first scaled through Get_Exp_by_PlayerLv before being added.
		int exp_right_ = DataBaseScript.instance.Get_Exp_by_PlayerLv(get_exp_);
		EXP += exp_right_;

		// At most one level is gained per call; any surplus above the next threshold stays in EXP
		// and is checked again on the next gain.
		if(EXP >= DataBaseScript.instance.Need_Exp(LV))
		{
			// The old level's threshold is subtracted before LV++, so surplus carries over: need
			// 100, EXP 90 plus 25 gives 115, leaving 15 at the new level.
			EXP -= DataBaseScript.instance.Need_Exp(LV);
			//레벨업
			EffectManager.instance.SystemMessage_Lvup(LV);
			LV++;
			//입장권 풀충전 해주는 코드
			if(LV >= Unlock_Lv_Manager.instance.LV_8_BATTLE_BTN)
			{
				// Once LV reaches the battle-unlock level, every level-up tops each entry ticket
				// up to its maximum but never lowers a count already above it.
				if(Ticket[0] < DataBaseScript.instance.MAX_TICKET_1()) Ticket[0] = DataBaseScript.instance.MAX_TICKET_1();
				if(Ticket[1] < DataBaseScript.instance.MAX_TICKET_2()) Ticket[1] = DataBaseScript.instance.MAX_TICKET_2();
				if(Ticket[2] < DataBaseScript.instance.MAX_TICKET_3()) Ticket[2] = DataBaseScript.instance.MAX_TICKET_3();
				if(Ticket[3] < DataBaseScript.instance.MAX_TICKET_4()) Ticket[3] = DataBaseScript.instance.MAX_TICKET_4();
				// The tower ticket is filled only on the exact unlock level, not on later
				// level-ups.
				if(LV == Unlock_Lv_Manager.instance.LV_8_BATTLE_BTN) Ticket_Tower = DataBaseScript.instance.MAX_TICKET_TOWER();
			}
			//세이브
			PlayerData_Save();
			Lobby_UI_Script.instance.Check_Red_Icon();
			//레벨 UI 잠금 해제
			Lobby_UI_Script.instance.Check_Btn_Unlock();
			Check_Lv_0_Finger();
			// Called after LV++, so it sees the new level.
			Check_Lvup_Achieve(LV);
			//골드팩 켜기
			Shop_Script.instance.Check_GoalPack_UI();
		}

		SetUI_Material();
	}
	/// <summary>
	/// Levels 5, 10, 15, 20 and 25 map to achievement ids 0 to 4; any other level reports nothing.
	/// </summary>
	void Check_Lvup_Achieve(int lv_)
	{
		if(LV == 5)
		{
			//구글(안드로이드) 계정에 중복 성과를 보고하면 오류가 발생합니다.
			SocialManager.instance.AchieveEnd(0);
		}
		else if(LV == 10)
		{
			SocialManager.instance.AchieveEnd(1);
		}
		else if(LV == 15)
		{
			SocialManager.instance.AchieveEnd(2);
		}
		else if(LV == 20)
		{
			SocialManager.instance.AchieveEnd(3);
		}
		else if(LV == 25)
		{
			SocialManager.instance.AchieveEnd(4);
		}
	}
	/// <summary>
	/// Changes gold and the UI without saving; the value is persisted at the next PlayerData_Save.
	/// </summary>
	public void GetGold(int gg_)
	{
		GOLD += gg_;
		SetUI_Material();
		Ani_Gold.Play();
	}
	/// <summary>
	/// The _NotSave variants only change the value and the UI; GetGem and GetRuby below also call
	/// PlayerData_Save.
	/// </summary>
	public void GetGem_NotSave(int gg_)
	{
		GEM += gg_;
		SetUI_Material();
		Ani_Gem.Play();
	}
	public void GetRuby_NotSave(double getruby_)
	{
		RUBY += getruby_;
		SetUI_Material();
	}
	public void GetSoulstone_NotSave(double getsoulstone_)
	{
		SOULSTONE += getsoulstone_;
		SetUI_Material();
	}
	public void GetGem(int gg_)
	{
		GEM += gg_;
		// The save happens before the UI refresh, so the stored value already matches what the
		// label shows.
		PlayerData_Save();
		SetUI_Material();
		Ani_Gem.Play();
	}
	public void GetRuby(double getruby_)
	{
		RUBY += getruby_;
		PlayerData_Save();
		SetUI_Material();
	}
	#endregion

	//클릭, 드래그, 뒤로가기
	void Update()
	{
		// CheckRay runs first, so a drag that starts this frame is also moved this frame.
		CheckRay();
		// Unity's object test is false for both null and destroyed objects, so a merged-away
		// monster stops being moved.
		if(Drag_Ob)
		{
			MoveOb();
		}

		//기다리면 알이 찬다
		Set_Stream();
		SetUI_Stream();
		Update_BackBtn();
		SetUI_Ticket();
		Stream_Tank_Skill_UI();
	}

	void Update_BackBtn()
	{
		//UI가 열렸다면
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape maps State_All 0 to 2, 1 to 0 and 2 to 0; other values are ignored.
			if(State_All == 0)
			{
				State_All = 2;
				SetUI();
			}
			else if(State_All == 1)
			{
				State_All = 0;
				SetUI();
			}
			else if(State_All == 2)
			{
				State_All = 0;
				SetUI();
			}
		}		
	}
	void Set_Stream()
	{
		Stream_Time += Time.deltaTime;
	}
	void SetUI_Stream()
	{
		Label_Egg.text = DataStreamManager.instance.NowEgg + " / " + DataStreamManager.instance.MaxEgg;
		// Fill is elapsed make time over total make time; it is forced to full on the next line
		// when eggs are at the cap.
		Bar_Egg_Make.fillAmount = DataStreamManager.instance.TimeMakeEgg_Stream/DataStreamManager.instance.TimeMakeEgg;
		if(DataStreamManager.instance.NowEgg >= DataStreamManager.instance.MaxEgg) Bar_Egg_Make.fillAmount = 1;

		Label_Normal_MM.text = NOW_MERGEMON_NORMAL + " / " + MAX_MERGEMON_NORMAL;
		Label_Rare_MM.text = NOW_MERGEMON_RARE + " / " + MAX_MERGEMON_RARE;
	}
	public void SetUI_View_Stage_Text()
	{
		// The stage label joins a language-table string and the stage number with a dash.
		Label_Stage.text = DataTableManager.Instance.GetLanguageData(469)+"-"+NOW_STAGE;
		Label_Stage_Best.text = "Best : "+Singleton<DataManager>.Instance.gameData.Max_Stage;
	}

	#region Drag
	void MoveOb()
	{
		Vector2 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// The dragged object follows the pointer in world space with y clamped to -20..-6.6 and x
		// left free; a pointer at y -3 puts it at -6.6.
		if( -20 >= mousePosition.y )
			mousePosition.y = -20;
		// The lower clamp of -20 lies below the -19 limit of LoadData_First_Mergemon, so a
		// position saved below -19 is re-randomized on the next load.
		if( -6.6f <= mousePosition.y )
			mousePosition.y = -6.6f;
		Drag_Ob.transform.position = mousePosition;
	}
	void CheckRay()
	{
		// Picks only on press, and only while State_All is 0 and UI_ACTIVE is set; a release is
		// handled whatever the state.
		if(Input.GetMouseButtonDown(0))
		{
			if(State_All == 0 && UI_ACTIVE)
			{
				ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                // A 2D raycast from the camera ray's origin along its direction finds the 2D
                // collider under the pointer.
                hit = Physics2D.Raycast(ray.origin, ray.direction);
				// Objects tagged DRAG must carry an M_Merge component; one that is already Moving
				// cannot be picked up.
				if(hit.collider != null && (hit.collider).tag == "DRAG" && (hit.collider).gameObject.GetComponent<M_Merge>().Moving == false)
				{
					isClick = true;
					isSelected_Tier = (hit.collider).gameObject.GetComponent<M_Merge>().Tier;
					Drag_Ob = (hit.collider).gameObject;
					Drag_Ob.SendMessage("ToSelected", SendMessageOptions.DontRequireReceiver);
					Vector2 mouseFirstPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
					// clickCursor and spawnPosition record where the press and the object started
					// when the drag began.
					clickCursor = mouseFirstPosition;
					Vector2 p = Drag_Ob.transform.position;
					spawnPosition = p;
				}
				// The remaining tags each forward the click as a message to the hit object instead
				// of starting a drag.
				if(hit.collider != null && (hit.collider).tag == "Chest")
				{
					(hit.collider).gameObject.SendMessage("Click_Chest", SendMessageOptions.DontRequireReceiver);
				}
				if(hit.collider != null && (hit.collider).tag == "PLAYERMM")
				{
					(hit.collider).gameObject.SendMessage("Use_Skill", SendMessageOptions.DontRequireReceiver);
				}
				if(hit.collider != null && (hit.collider).tag == "TANK")
				{
					(hit.collider).gameObject.SendMessage("Shot", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
		else if(Input.GetMouseButtonUp(0))
		{
			// Release always calls Drop, so a drag ends even if the UI state changed mid-drag.
			Drop();
		}
	}
	void Drop()
	{
		if(Drag_Ob)
		{
			// Check_Merge is sent while the reference still exists, so the dragged object resolves
			// its merge before the lobby forgets it.
			Drag_Ob.SendMessage("Check_Merge", SendMessageOptions.DontRequireReceiver);
			Drag_Ob = null;
			isClick = false;
		}
	}
	#endregion

	#region Mergemon Management
	void Btn_Make_Merge_Mon()
	{
		// With zero eggs nothing happens and no message is shown.
		if(DataStreamManager.instance.NowEgg > 0)
		{
			// Capacity is checked before the egg is spent, so a full board keeps the egg and shows
			// a red message.
			if(Can_Possible_Make())
			{
				DataStreamManager.instance.NowEgg -= 1;
				Make_Merge_Mon();
				Singleton<DataManager>.Instance.gameData.Infor_EggBreak += 1;
				Singleton<DataManager>.Instance.gameData.Total_EggBreak += 1;
				// The level-0 finger state moves 0 to 1 on the first hatch; Make_Merge_In moves it
				// from 1 to 2 on the first merge.
				if(LV == 0 && OB_LV_0_FINGER_STATE == 0)
				{
					OB_LV_0_FINGER_STATE = 1;
					Check_Lv_0_Finger();
				}
			}
			else
			{
				string str_ = DataTableManager.Instance.GetLanguageData(214)+" ("+DataTableManager.Instance.GetLanguageData(215)+")";
				UIEF_W_Script.instance.TextUP(str_, Color.red);
			}
		}	
	}
	//Egg Make
	void Make_Merge_Mon()
	{
		// Btn_Make_Merge_Mon has already confirmed capacity, so the first empty slot is taken
		// here.
		int index_ = Empty_Index_MM();
		int outtier_ = DataBaseScript.instance.Egg_To_Elemental_Mergemon();
		Index_MM_Normal[index_] = outtier_;
		// The object is spawned at (9, -20) and SetPos_Vec3 then gives it the random board target
		// from Pos_Rand_Merge.
		Vector3 pos_start_ = new Vector3(9, -20, 0);
		Vector3 pos_end_ = DataBaseScript.instance.Pos_Rand_Merge();
		// The egg animation is triggered only on the main lobby state; the spawn effect plays in
		// every state.
		if(State_All == 0)
		{
			Ani_Egg.SetTrigger("break");
		}
		Instantiate(EffectManager_Game.instance.Effect_UI[0], POS_EF_MAKE_EGG.transform.position, transform.rotation);
		OB_MM_Normal_Merge[index_] = Instantiate(ItemManager.instance.OB_Merge_Mon[outtier_], pos_start_, transform.rotation) as GameObject;
		OB_MM_Normal_Merge[index_].SendMessage("Set_Index", index_, SendMessageOptions.DontRequireReceiver);
		OB_MM_Normal_Merge[index_].SendMessage("SetPos_Vec3", pos_end_, SendMessageOptions.DontRequireReceiver);	
		//눈알귀신은 무조건 패시브!
		if(outtier_ > 1) OB_MM_Normal_Merge[index_].SendMessage("Set_P_Egg", SendMessageOptions.DontRequireReceiver);
		NOW_MERGEMON_NORMAL++;
		//도감갱신 (Egg)
		if(!Singleton<DataManager>.Instance.gameData.MergeMon_Bool[1])
		{
			// MergeMon_Bool[1] marks the first hatch; it is saved at once and a popup is shown
			// with the data {1, 1}.
			Singleton<DataManager>.Instance.gameData.MergeMon_Bool[1] = true;
			PlayerData_Save();
			
			GameObject ob_geteg_ = Instantiate(EffectManager.instance.OB_GET_Mergemon_With_Egg) as GameObject;
			ob_geteg_.SendMessage("GetMergemonData", new int[2] {1, 1}, SendMessageOptions.DontRequireReceiver);
		}
	}
	/// <summary>
	/// Places a monster of the given tier without rolling an egg and saves immediately; it uses a
	/// fixed random target range instead of Pos_Rand_Merge.
	/// </summary>
	public void Make_Merge_Mon_Direct_Tier(int tier_)
	{
		int index_ = Empty_Index_MM();
		int outtier_ = tier_;
		Index_MM_Normal[index_] = outtier_;
		Vector3 pos_start_ = new Vector3(9, -20, 0);
		Vector3 pos_end_ = new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-12f, -14f), 0);
		Instantiate(EffectManager_Game.instance.Effect_UI[0], POS_EF_MAKE_EGG.transform.position, transform.rotation);
		OB_MM_Normal_Merge[index_] = Instantiate(ItemManager.instance.OB_Merge_Mon[outtier_], pos_start_, transform.rotation) as GameObject;
		OB_MM_Normal_Merge[index_].SendMessage("Set_Index", index_, SendMessageOptions.DontRequireReceiver);
		OB_MM_Normal_Merge[index_].SendMessage("SetPos_Vec3", pos_end_, SendMessageOptions.DontRequireReceiver);	
		NOW_MERGEMON_NORMAL++;
		PlayerData_Save();
	}
	/// <summary>
	/// Rolls the outcome of a merge. Below tier 9 a single roll may raise the tier by one with the
	/// passive flag; tier 9 can become 10 or 11; higher tiers pass through unchanged.
	/// </summary>
	public void Make_Merge_In(int outtier, Vector3 pos_start_, Vector3 pos_end_)
	{
		int tier_up_numb_ = 0;
		if(outtier < 9)
		{
			// Range(1f, 100f) with a ≤ test means a chance of 10 succeeds on rolls 1 to 10, and a
			// chance below 1 never succeeds.
			float rand_ = UnityEngine.Random.Range(1f, 100f);
			if(rand_ <= DataBaseScript.instance.Persent_Merge_Up())
			{
				tier_up_numb_ = 1;
				Make_Merge_Mon_Tier(outtier+tier_up_numb_, pos_start_, pos_end_, true);	
			}
			else
			{
				tier_up_numb_ = 0;
				Make_Merge_Mon_Tier(outtier, pos_start_, pos_end_, false);	
			}
		}
		else if(outtier == 9)
		{
			//10, 11, 12로 갈 수 있는 가능성
			float rand_0_ = UnityEngine.Random.Range(1f, 100f);
			// Two independent rolls, and the tier-11 check comes first: with chances 5 and 20,
			// rand_1_ of 3 gives 11; rand_1_ of 50 with rand_0_ of 12 gives 10; if both fail the
			// result stays tier 9.
			float rand_1_ = UnityEngine.Random.Range(1f, 100f);
			if(DataBaseScript.instance.Persent_Rare_11Th() >= rand_1_)
			{
				tier_up_numb_ = 2;
				Make_Merge_Mon_Tier_11th(outtier+tier_up_numb_, pos_start_, pos_end_, false);	
			}
			else if(DataBaseScript.instance.Persent_Rare_10Th() >= rand_0_)
			{
				tier_up_numb_ = 1;
				Make_Merge_Mon_Tier_11th(outtier+tier_up_numb_, pos_start_, pos_end_, false);	
			}
			else
			{
				tier_up_numb_ = 0;
				Make_Merge_Mon_Tier(outtier+tier_up_numb_, pos_start_, pos_end_, false);	
			}
		}
		else
		{
			// Tiers above 9 go to Make_Merge_Mon_Tier unchanged; a tier of 10 to 12 there becomes
			// a crystal reward instead of a board monster.
			Make_Merge_Mon_Tier(outtier, pos_start_, pos_end_, false);
		}
		// Merge counters increase whatever the roll produced.
		Singleton<DataManager>.Instance.gameData.Infor_Merge += 1;
		Singleton<DataManager>.Instance.gameData.Total_Merge += 1;
		//레드 아이콘 체크
		Lobby_UI_Script.instance.Check_Red_Icon();
		if(LV == 0 && OB_LV_0_FINGER_STATE == 1)
		{
			OB_LV_0_FINGER_STATE = 2;
			Check_Lv_0_Finger();
		}
	}
	public void Make_Merge_Mon_Tier(int outtier, Vector3 pos_start_, Vector3 pos_end_, bool passive_on_)
	{
		// Tiers 10 to 12 take no board slot: each draws a rare monster index and adds crystals, 2
		// to slot 4 for tier 10, 1 to slot 5 for tier 11, 3 to slot 5 for tier 12.
		if(outtier == 10 || outtier == 11 || outtier == 12)
		{
			int make_index_ = 0;
			int cristal_numb_ = 0;
			bool non_possess_ = false;
			if(outtier == 10)
			{
				make_index_ = DataBaseScript.instance.Get_Index_Draw_Mergemon(DataBaseScript.instance.Draw_Rare_Normal());
				cristal_numb_ = 2;
				Cristacl[4] += cristal_numb_;
			}
			else if(outtier == 11)
			{
				make_index_ = DataBaseScript.instance.Get_Index_Draw_Mergemon(4);
				cristal_numb_ = 1;
				Cristacl[5] += cristal_numb_;
			}
			else if(outtier == 12)
			{
				make_index_ = DataBaseScript.instance.Get_Index_Draw_Mergemon(5);
				cristal_numb_ = 3;
				Cristacl[5] += cristal_numb_;
			}
			// A first draw sets ownership with grade 1 and marks the popup as new; a repeat only
			// raises MergeMon_Have.
			if(!Singleton<DataManager>.Instance.gameData.MergeMon_Bool[make_index_])
			{
				Singleton<DataManager>.Instance.gameData.MergeMon_Bool[make_index_] = true;
				Singleton<DataManager>.Instance.gameData.MergeMon_Grade[make_index_] = 1;
				non_possess_ = true;
			}
			else
			{
				Singleton<DataManager>.Instance.gameData.MergeMon_Have[make_index_] += 1;
			}
			// The local save runs before the cloud save calls, which happen only when signed in to
			// Play Games Services.
			PlayerData_Save();

			if(outtier == 10)
			{
				EffectManager.instance.SystemMessage_Cristal("+"+cristal_numb_, 4);
				if(Prime31.PlayGameServices.isSignedIn())
					Singleton<DataManager>.Instance.SaveData_Cloud();
			}
			if(outtier == 11)
			{
				EffectManager.instance.SystemMessage_Cristal("+"+cristal_numb_, 5);
				if(Prime31.PlayGameServices.isSignedIn())
					Singleton<DataManager>.Instance.SaveData_Cloud();
			}
			else if(outtier == 12)
			{
				EffectManager.instance.SystemMessage_Cristal("+"+cristal_numb_, 5);
				if(Prime31.PlayGameServices.isSignedIn())
					Singleton<DataManager>.Instance.SaveData_Cloud();
			}

			GameObject e = Instantiate(EffectManager.instance.OB_GET_Mergemon_With_Egg) as GameObject;

			e.SendMessage("GetMergemonData", new int[2] {make_index_, 1}, SendMessageOptions.DontRequireReceiver);
			// The "new" mark is sent only when this draw was the first of that monster.
			if(non_possess_) e.SendMessage("set_new", SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			// All other tiers go on the board the same way an egg hatch does.
			int index_ = Empty_Index_MM();
			Index_MM_Normal[index_] = outtier;
			Vector3 pos_start_f_ = pos_start_;
			Vector3 pos_end_f_ = pos_end_;
			OB_MM_Normal_Merge[index_] = Instantiate(ItemManager.instance.OB_Merge_Mon[outtier], pos_start_f_, transform.rotation) as GameObject;
			OB_MM_Normal_Merge[index_].SendMessage("Set_Index", index_, SendMessageOptions.DontRequireReceiver);
			OB_MM_Normal_Merge[index_].SendMessage("SetPos_Vec3", pos_end_f_, SendMessageOptions.DontRequireReceiver);	
			// passive_on_ is true only for a successful tier-up roll in Make_Merge_In.
			if(passive_on_) OB_MM_Normal_Merge[index_].SendMessage("Set_P_Mix", SendMessageOptions.DontRequireReceiver);
			NOW_MERGEMON_NORMAL++;
			//머지몬스터가 최초등장했다!
			if(!Singleton<DataManager>.Instance.gameData.MergeMon_Bool[outtier])
			{
				Singleton<DataManager>.Instance.gameData.MergeMon_Bool[outtier] = true;
				// First discovery grants the book gem reward without its own save; the single
				// PlayerData_Save below stores the gem, the unlock flag and the reward flag
				// together.
				int gem_ = DataBaseScript.instance.Get_Gem_Book_by_mm_index(outtier);
				GetGem_NotSave(gem_);
				Singleton<DataManager>.Instance.gameData.MergeMon_Book_Reward[outtier] = true;
				PlayerData_Save();
				//Smoke(해금이펙트)를 생성
				//여기서 SetActive(false)를 하면 여기서 보낸 메시지가 강제종료되서 이펙트로 보냄
				GameObject ob_get_ = Instantiate(EffectManager.instance.OB_GET_Mergemon) as GameObject;
				ob_get_.SendMessage("set_new_t", SendMessageOptions.DontRequireReceiver);
				ob_get_.SendMessage("GetMergemonData", new int[2] {outtier, 1}, SendMessageOptions.DontRequireReceiver);
				if(outtier == 6) ob_get_.SendMessage("set_open_first_quest", SendMessageOptions.DontRequireReceiver);//일단 6이 나온걸 체크.
				else if(outtier > 6)ob_get_.SendMessage("set_open_tap_quest", SendMessageOptions.DontRequireReceiver);//이건 6이 이미 나오고 그 이후 몬스터가 나오는걸 체크.

				Changed_Monster();
			}
		}
	}
	/// <summary>
	/// Places a tier 10 or 11 result on the board; unlike Make_Merge_Mon_Tier, first discovery pays
	/// no gem reward, and it saves on every call.
	/// </summary>
	public void Make_Merge_Mon_Tier_11th(int outtier, Vector3 pos_start_, Vector3 pos_end_, bool passive_on_)
	{
		int index_ = Empty_Index_MM();
		Index_MM_Normal[index_] = outtier;
		Vector3 pos_start_f_ = pos_start_;
		Vector3 pos_end_f_ = pos_end_;
		OB_MM_Normal_Merge[index_] = Instantiate(ItemManager.instance.OB_Merge_Mon[outtier], pos_start_f_, transform.rotation) as GameObject;
		OB_MM_Normal_Merge[index_].SendMessage("Set_Index", index_, SendMessageOptions.DontRequireReceiver);
		OB_MM_Normal_Merge[index_].SendMessage("SetPos_Vec3", pos_end_f_, SendMessageOptions.DontRequireReceiver);	
		if(passive_on_) OB_MM_Normal_Merge[index_].SendMessage("Set_P_Mix", SendMessageOptions.DontRequireReceiver);
		NOW_MERGEMON_NORMAL++;
		//머지몬스터가 최초등장했다!
		if(!Singleton<DataManager>.Instance.gameData.MergeMon_Bool[outtier])
		{
			Singleton<DataManager>.Instance.gameData.MergeMon_Bool[outtier] = true;
			GameObject ob_get_ = Instantiate(EffectManager.instance.OB_GET_Mergemon) as GameObject;

			ob_get_.SendMessage("GetMergemonData", new int[2] {outtier, 1}, SendMessageOptions.DontRequireReceiver);
			ob_get_.SendMessage("set_new", SendMessageOptions.DontRequireReceiver);
		}
		PlayerData_Save();
	}
	/// <summary>
	/// Clears a slot and decrements the count without checking; clearing the same slot twice lowers
	/// NOW_MERGEMON_NORMAL twice until the next load recounts it.
	/// </summary>
	public void Des_Mergemon(int index_mm_)
	{
		Index_MM_Normal[index_mm_] = 0;
		Pos_MM_Normal[index_mm_] = new Vector3(0, 0, 0);
		NOW_MERGEMON_NORMAL--;
	}
	public void Set_Pos_Mergemon(int index_mm_, Vector3 pos_in)
	{
		Pos_MM_Normal[index_mm_] = pos_in;
	}
	/// <summary>
	/// Recounts occupied slots instead of trusting NOW_MERGEMON_NORMAL; true only while strictly
	/// below the cap, so with a cap of 12 and 12 occupied it returns false.
	/// </summary>
	public bool Can_Possible_Make()
	{
		bool bool_ = false;
		
		int length_ = Check_Number_Normal_Mergemon();

		if(MAX_MERGEMON_NORMAL > length_)
			bool_ = true;
		else
			bool_ = false;

		return bool_;
	}
	public int Check_Number_Normal_Mergemon()
	{
		int numb_ = 0;
		for(int i=0; i < Index_MM_Normal.Length; i++)
		{
			if(Index_MM_Normal[i] != 0) numb_++;
		}
		return numb_;
	}
	/// <summary>
	/// Returns the first slot holding 0; later empty slots are skipped by the flag. With no empty
	/// slot it also returns 0, which looks the same as slot 0 being free, so callers check capacity
	/// first.
	/// </summary>
	public int Empty_Index_MM()
	{
		int numb_ = 0;
		bool bool_ = false;
		
		for(int i=0; i < Index_MM_Normal.Length; i++)
		{
			if(!bool_)
			{
				if(Index_MM_Normal[i] == 0)
				{
					numb_ = i;
					bool_ = true;
				}
			}
		}
		
		return numb_;
	}
	#endregion

	#region UI Management
	public void CloseUI()
	{
		// Returns to the main lobby state and then runs Check_Changed_Monster.
		State_All = 0;
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
		Check_Changed_Monster();
	}
	public void OpenUI()
	{
		State_All = 1;
		SetUI();
	}
	public void Select_Bot(int bot_numb_)
	{
		// Tab clicks are ignored entirely while UI_ACTIVE is false.
		if(UI_ACTIVE)
		{
			State_UI = bot_numb_;
			if(State_UI == 0)
			{
				//배틀창에서 스테이지이동이나 전투액션UI에서 몬스터인벤UI로 바로 들어오기를 선택하기를 했을 때(그렇게 해서 올땐 무조건 팀전투(State_Mergemon_T_Top == 1)만 들어옴)
				if(State_Mergemon_T_Top == 2) //스테이지 이동창
					State_Mergemon_T_Top = 1; //강제로 몬스터 인벤창의 팀전투로 바꿔줌.
				else if(State_Mergemon_T_Top == 3) //배틀
					State_Mergemon_T_Top = 1; //강제로 몬스터 인벤창의 팀전투로 바꿔줌.
				else if(State_Mergemon_T_Top == 4) //몬스터 상세정보창
					State_Mergemon_T_Top = 1; //강제로 몬스터 인벤창의 팀전투로 바꿔줌.

				State_Mergemon_T_Team = 0;
				State_Mergemon_T_Select_Numb = Index_MM_Rare[State_Mergemon_T_Team];
			}
			State_All = 1;
			SetUI();
			// Opening tab 2 on skin sub-tab 0 updates the red icon for the currently selected
			// skin.
			if(State_UI == 2 && State_UI_SKIN == 0)
				DataBaseScript.instance.Set_RedIcon_Skin(State_UI_SKIN_1_Skin+1, 0);
			EffectManager_Click.instance.AudioPlay_Click(0);
		}
	}
	public void Open_Monster_Inven(int numb_)
	{
		// Opens the monster inventory directly on the team view for team numb_, with fixed
		// selection presets.
		State_All = 1;
		State_UI = 0;
		State_Mergemon_T_Top = 1;
		State_Mergemon_T_Team = numb_;
		State_Mergemon_T_Select_Numb = 12;
		State_Mergemon_T_Select_Inven = 0;
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	public void Select_Mergemon_Inven(int numb_)
	{
		// A monster icon of the team inventory: its mergemon index.
		State_Mergemon_T_Select_Numb = numb_;
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	public void select_mergemon_top(int numb_)
	{
		State_Mergemon_T_Top = numb_;
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	public void Select_Mergemon_Book(int numb_)
	{
		Selected_Mergemon_Book_Index = numb_;
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	public void Select_Skin(int numb_)
	{
		State_Skin_T_Select_Numb = numb_;
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	public void Select_UI_BOOK(int numb_)
	{
		State_UI_BOOK = numb_;
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	public void Select_UI_INFOR(int numb_)
	{
		State_UI_INFOR = numb_;
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	public void Select_UI_OPTION(int numb_)
	{
		State_UI_OPTION = numb_;
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	public void Select_UI_MERGEMON_WAREHOUSE(int numb_)
	{
		State_UI_MERGEMON_WAREHOUSE = numb_;
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	public void Select_UI_TRAINER_4_Lab_Rush(int numb_)
	{
		State_UI_TRAINER_4_Lab_Rush = numb_;
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	public void Select_UI_BATTLE_2_MIDDLE(int numb_)
	{
		State_UI_BATTLE_2_MIDDLE = numb_;
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	public void Select_UI_BATTLE_3_MIDDLE(int numb_)
	{
		State_UI_BATTLE_3_MIDDLE = numb_;
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	public void Select_UI_BATTLE_5_MIDDLE(int numb_)
	{
		State_UI_BATTLE_5_MIDDLE = numb_;
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	public void Select_UI_SHOP_1_GEMSHOP(int numb_)
	{
		State_UI_SHOP_1_GEMSHOP = numb_;
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	public void Select_UI_SHOP_3_MM(int numb_)
	{
		State_UI_SHOP_3_MM = numb_;
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	public void Select_UI_SHOP_4_Mileage(int numb_)
	{
		State_UI_SHOP_4_Mileage = numb_;
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	public void Select_UI_SKIN(int numb_)
	{
		State_UI_SKIN = numb_;
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	public void Select_UI_SKIN_1_Skin(int numb_)
	{
		State_UI_SKIN_1_Skin = numb_;
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	public void Select_UI_SKIN_2_mix(int numb_)
	{
		State_UI_SKIN_2_mix = numb_;
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	public void Select_UI_SKIN_2_star(int numb_)
	{
		State_UI_SKIN_2_star = numb_;
		SetUI();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}

	/// <summary>
	/// Refreshes the soldier inventory lists for groups 3, 4 and 5 in that order.
	/// </summary>
	public void SetUI_Soldier_Inven_Onoff_All()
	{
		SetUI_Soldier_Inven_Onoff(3);
		SetUI_Soldier_Inven_Onoff(4);
		SetUI_Soldier_Inven_Onoff(5);
	}
	public void SetUI_Soldier_Inven_Onoff(int numb_)
	{
		// Any number other than 3, 4 or 5 matches no case and does nothing.
		switch(numb_)
		{
			case 3:
				for(int i=0; i<All_Soldier_Inven_3.Length; i++) All_Soldier_Inven_3[i].SendMessage("SETUI", SendMessageOptions.DontRequireReceiver);
				break;
			case 4:
				for(int i=0; i<All_Soldier_Inven_4.Length; i++) All_Soldier_Inven_4[i].SendMessage("SETUI", SendMessageOptions.DontRequireReceiver);
				break;
			case 5:
				for(int i=0; i<All_Soldier_Inven_5.Length; i++) All_Soldier_Inven_5[i].SendMessage("SETUI", SendMessageOptions.DontRequireReceiver);
				break;
		}
	}
	#endregion
}
