/*
 * Holds the lobby's goods and fusion logic: it fuses skins, 4 into 1 or 44 into 11, grants debug
 * resources, wraps the currency fields in get/add/subtract methods, picks merge monsters for
 * auto-merge, and selects or buys tanks. Almost everything reads or writes the shared arrays in
 * Singleton<DataManager>.Instance.gameData and this class's currency fields, then persists with
 * PlayerData_Save. The 44x fusion needs an order: to_into_skinmix_44x must fill
 * Index_Skin_Mix_44x_Array and set Can_Mix_Skin_44x before tomix_skin_44x consumes them. The 4x
 * path likewise relies on Index_Skin_Mix_4x_Array and Can_Mix_Skin_4x being set first.
 */
using UnityEngine;

public partial class GameScript_Lobby_RENVATEC : MonoBehaviour {

	/// <summary>
	/// Spends one copy from each of the four selected slots, rolls a star offset, and grants one
	/// skin of the resulting star, then saves, closes the UI and shows the result.
	/// </summary>
	void tomix_skin()
	{
		if(Can_Mix_Skin_4x)
		{
			// The mixed skins' star is one more than State_UI_SKIN_2_star, so state 2 means 3-star
			// skins.
			int now_star_ = State_UI_SKIN_2_star + 1;
			Singleton<DataManager>.Instance.gameData.Trainer_Have[ Index_Skin_Mix_4x_Array[0] ] -= 1;
			Singleton<DataManager>.Instance.gameData.Trainer_Have[ Index_Skin_Mix_4x_Array[1] ] -= 1;
			Singleton<DataManager>.Instance.gameData.Trainer_Have[ Index_Skin_Mix_4x_Array[2] ] -= 1;
			Singleton<DataManager>.Instance.gameData.Trainer_Have[ Index_Skin_Mix_4x_Array[3] ] -= 1;
			int number_ = DataBaseScript.instance.Get_Skin_Mix_Success(now_star_);
			// The rolled offset is added to the input star, so with now_star_ 3 an offset of 1
			// yields a 4-star skin and 0 yields another 3-star skin.
			int index_ = DataBaseScript.instance.Get_Index_Skin_By_Star(now_star_ + number_);
			// A first-time result only sets Trainer_Bool and leaves Trainer_Have unchanged; only a
			// repeat adds a copy, which is the count that mixes draw from.
			if( Singleton<DataManager>.Instance.gameData.Trainer_Bool[index_] == true)
			{
				Singleton<DataManager>.Instance.gameData.Trainer_Have[index_] += 1;
			}else{
				Singleton<DataManager>.Instance.gameData.Trainer_Bool[index_] = true;
			}
			PlayerData_Save();
			CloseUI();
			EffectManager.instance.SystemMessage_Skin_Mix(index_, number_);
			toreset_skin_mix();
			EffectManager_Click.instance.AudioPlay_Click(0);
		}
	}
	
	/// <summary>
	/// Collects up to 44 owned copies of skins whose B_STAR matches the current star, one array
	/// entry per copy, so a skin with Trainer_Have 3 fills three slots.
	/// </summary>
	void to_into_skinmix_44x()
	{
		int now_star_ = State_UI_SKIN_2_star + 1;
		//초기화
		for(int i=0;i<Index_Skin_Mix_44x_Array.Length;i++)
		{
			// Zero is the empty marker tested below; skin index 0 is never collected because the
			// scan starts at 1.
			Index_Skin_Mix_44x_Array[i] = 0;
		}
		Can_Mix_Skin_44x = true;		
		int array_count_ = 0;
		for(int i=1;i<Singleton<DataManager>.Instance.gameData.Trainer_Have.Length;i++)
		{
			if( Singleton<DataManager>.Instance.gameData.Trainer_Have[i] > 0)
			{
				for(int k=0;k<Singleton<DataManager>.Instance.gameData.Trainer_Have[i];k++)
				{
					int tt_star_ = DataTableManager.Instance.refSkin[i].B_STAR;
					if(now_star_ == tt_star_ && array_count_ < 44)
					{
						Index_Skin_Mix_44x_Array[array_count_] = i;
						array_count_++;
					}
				}
			}
		}
		// If fewer than 44 copies were found, the unfilled slots stay 0 and disable mixing; for
		// example 40 copies leave slots 40 to 43 at 0.
		for(int i=0;i<44;i++)
		{
			if(Index_Skin_Mix_44x_Array[i] == 0)
			{
				Can_Mix_Skin_44x = false;
			}
		}
		SetUI_Skin_Mix();
		EffectManager_Click.instance.AudioPlay_Click(0);
	}
	
	/// <summary>
	/// Spends all 44 collected copies and makes 11 independent rolls, four inputs per result, using
	/// the same star and unlock rule as tomix_skin.
	/// </summary>
	void tomix_skin_44x()
	{
		if(Can_Mix_Skin_44x)
		{
			int now_star_ = State_UI_SKIN_2_star + 1;
			int[] index_success = new int[11];
			int[] number_success = new int[11];
			for(int i=0;i<44;i++)
			{
				// The array can hold the same skin index several times, so that skin loses one
				// copy per occurrence, matching how many copies were collected.
				Singleton<DataManager>.Instance.gameData.Trainer_Have[ Index_Skin_Mix_44x_Array[i] ] -= 1;
			}
			for(int i=0;i<11;i++)
			{
				int number_ = DataBaseScript.instance.Get_Skin_Mix_Success(now_star_);
				int index_ = DataBaseScript.instance.Get_Index_Skin_By_Star(now_star_ + number_);
				// If one skin is rolled twice in a batch, the first roll unlocks it and the second
				// adds a copy, since Trainer_Bool is already true.
				if( Singleton<DataManager>.Instance.gameData.Trainer_Bool[index_] == true)
				{
					Singleton<DataManager>.Instance.gameData.Trainer_Have[index_] += 1;
				}else{
					Singleton<DataManager>.Instance.gameData.Trainer_Bool[index_] = true;
				}
				// index_success and number_success stay parallel per roll so the message can pair
				// each skin with its star offset.
				index_success[i] = index_;
				number_success[i] = number_;
			}
			PlayerData_Save();
			CloseUI();
			EffectManager.instance.SystemMessage_Skin_11x_Mix(index_success, number_success);
			toreset_skin_mix();
			EffectManager_Click.instance.AudioPlay_Click(0);
		}
	}
	
	
	void GoStage_100()
	{
		// NOW_STAGE is saved before the application quits, so the new stage is the one loaded next
		// time.
		NOW_STAGE = 100;
		PlayerData_Save();
		Application.Quit();
	}
	void totest_lvup()
	{		
		GetExp(100000);
	}
	void totest_monster()
	{
		// The bound is inclusive, so index MAX_MERGEMON_INDEX itself is unlocked.
		for(int i=1;i<DataBaseScript.instance.MAX_MERGEMON_INDEX + 1;i++) // 0번은 타겟이 없음
		{		
			Singleton<DataManager>.Instance.gameData.MergeMon_Bool[i] = true;
			Singleton<DataManager>.Instance.gameData.MergeMon_Grade[i] = 1;
		}
	}
	void totest_skin()
	{
		// Unlocks skins 1 to 49 and adds one copy of each, so they can be fed into mixes straight
		// away.
		for(int i=1;i<50;i++) // 0번은 타겟이 없음
		{	
			Singleton<DataManager>.Instance.gameData.Trainer_Bool[i] = true;
			Singleton<DataManager>.Instance.gameData.Trainer_Have[i]++;
		}
	}
	void totest_reset_all_data()
	{		
		// 내부 데이터가 리셋됨 게임이 꺼짐. 당신은 정말로 실행시키시겠습니까?
		Singleton<DataManager>.Instance.DeleteAllData_Exit();		
	}
	void totest_gold()
	{
		GOLD += 1000000;
		PlayerData_Save();
	}
	
	/// <summary>
	/// Adds 1000 to crystal slots 2 through 5 only, without saving; the change stays in memory
	/// until a later PlayerData_Save.
	/// </summary>
	void tocristal()
	{
		Cristacl[2] += 1000;
		Cristacl[3] += 1000;
		Cristacl[4] += 1000;
		Cristacl[5] += 1000;
	}
	
	void tomileage()
	{
		MILEAGE += 10000;
	}
	/// <summary>
	/// Grants several currencies, 1000 of elemental stones 1 to 5 and one merge monster of each
	/// index 12 to 99, then saves.
	/// </summary>
	void totest_gem()
	{
		GEM += 10000;
		RUBY += 100000;
		Elemental_Stone[1] += 1000;
		Elemental_Stone[2] += 1000;
		Elemental_Stone[3] += 1000;
		Elemental_Stone[4] += 1000;
		Elemental_Stone[5] += 1000;
		for(int i=12;i<100;i++)
		{
			Singleton<DataManager>.Instance.gameData.MergeMon_Have[i] += 1;	
		}
		SOULSTONE += 1000;
		PlayerData_Save();
	}
	
	/// <summary>
	/// Writes fixed rune indices into inventory slots 1 to 5 of each rune type (1-5, 31-35, 61-65,
	/// 91-95), plus 140 and 145 in type 4 slots 6 and 7, overwriting whatever those slots held.
	/// </summary>
	void totest_rune()
	{
		Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_1[1] = 1;
		Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_1[2] = 2;
		Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_1[3] = 3;
		Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_1[4] = 4;
		Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_1[5] = 5;
		
		Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_2[1] = 31;
		Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_2[2] = 32;
		Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_2[3] = 33;
		Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_2[4] = 34;
		Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_2[5] = 35;
		
		Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_3[1] = 61;
		Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_3[2] = 62;
		Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_3[3] = 63;
		Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_3[4] = 64;
		Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_3[5] = 65;
		
		Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4[1] = 91;
		Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4[2] = 92;
		Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4[3] = 93;
		Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4[4] = 94;
		Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4[5] = 95;
		Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4[6] = 140;
		Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4[7] = 145;
				
		PlayerData_Save();
	}
	
	
	public void togray_screen_Monster(int egg_numb_)
	{
		// Shows the covering sprite and greys it together with both frame sprites of the same
		// slot; egg_numb_ must be a valid index in all three arrays.
		TEAM_SPRITE_MERGEMON_CLOSE[egg_numb_].enabled = true;
		TEAM_SPRITE_MERGEMON_CLOSE[egg_numb_].color = Color.gray;
		TEAM_SPRITE_FLAME_CLOSE[egg_numb_].color = Color.gray;
		TEAM_SPRITE_FLAME_ROUND_CLOSE[egg_numb_].color = Color.gray;
	}

	
	public void Check_Changed_Monster()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so nothing shows until Changed_Monster
		// has set the flag; resetting it to 0 makes the green text appear once per change.
		if(PlayerPrefs.GetInt("change_mon") == 1)
		{
			string text_ = DataTableManager.Instance.GetLanguageData(570);
			UIEF_W_Script.instance.TextUP(text_, Color.green);
			PlayerPrefs.SetInt("change_mon", 0);
		}
	}
	
	
	public void Changed_Monster()
	{
		PlayerPrefs.SetInt("change_mon", 1);
	}

	
#region fuction
	
	/// <summary>
	/// These accessors add or subtract exactly the amount given, with no balance or sign checks, so
	/// callers such as tobuy_tank must compare the balance before subtracting.
	/// </summary>
	public int Now_Gem()
	{
		return GEM;
	}
	
	public void Plus_Gem(int plusgem_)
	{
		GEM += plusgem_;
	}
	public void Minus_Gem(int minusgem_)
	{
		GEM -= minusgem_;
	}
	public double Now_Gold()
	{
		return GOLD;
	}
	
	public void Plus_Gold(double plusgold_)
	{
		GOLD += plusgold_;
	}
	
	public void Minus_Gold(double minusgold_)
	{
		GOLD -= minusgold_;
	}
	
	public int Now_Mileage()
	{
		return MILEAGE;
	}
	
	public void Plus_Mileage(int plusmile_)
	{
		MILEAGE += plusmile_;
	}
	
	public void Minus_Mileage(int minusmile_)
	{
		MILEAGE -= minusmile_;
	}
	
	public double Now_Soulstone()
	{
		return SOULSTONE;
	}
	
	public void Plus_Soulstone(double plusss_)
	{
		SOULSTONE += plusss_;
	}
	
	public void Minus_Soulstone(double minusss_)
	{
		SOULSTONE -= minusss_;
	}
	
	public double Now_Ruby()
	{
		return RUBY;
	}
	
	public void Plus_Ruby(double plusss_)
	{
		RUBY += plusss_;
	}
	
	public void Minus_Ruby(double minusss_)
	{
		RUBY -= minusss_;
	}
	
	/// <summary>
	/// The indexed variants throw IndexOutOfRangeException for an index outside the backing array.
	/// </summary>
	public double Now_Ele_Stone(int index_)
	{
		return Elemental_Stone[index_];
	}
	
	public void Plus_Ele_Stone(int index_, double plusss_)
	{
		Elemental_Stone[index_] += plusss_;
	}
	
	public void Minus_Ele_Stone(int index_, double minusss_)
	{
		Elemental_Stone[index_] -= minusss_;
	}
	
	public double Now_Cristal(int index_)
	{
		return Cristacl[index_];
	}
	
	public void Plus_Cristal(int index_, double plusss_)
	{
		Cristacl[index_] += plusss_;
	}
	
	public void Minus_Cristal(int index_, double minusss_)
	{
		Cristacl[index_] -= minusss_;
	}
	
	public int Now_Rareegg(int index_)
	{
		return RARE_EGG[index_];
	}
	
	public void Plus_Rareegg(int index_, int plusss_)
	{
		RARE_EGG[index_] += plusss_;
	}
	
	public void Minus_Rareegg(int index_, int minusss_)
	{
		RARE_EGG[index_] -= minusss_;
	}
	
	public int Now_Gift(int index_)
	{
		return GIFT[index_];
	}
	
	public void Plus_Gift(int index_, int plusss_)
	{
		GIFT[index_] += plusss_;
	}
	
	public void Minus_Gift(int index_, int minusss_)
	{
		GIFT[index_] -= minusss_;
	}
	
	public int Now_Ticket_Fast()
	{
		return Ticket_FastMove;
	}
	
	public void Plus_Ticket_Fast(int plusticket_)
	{
		Ticket_FastMove += plusticket_;
	}
	public void Minus_Ticket_Fast(int minusticket_)
	{
		Ticket_FastMove -= minusticket_;
	}
	
	public int Now_in_Stage()
	{
		return NOW_STAGE;
	}
	public void Now_Set_Stage(int setstage)
	{
		NOW_STAGE = setstage;
	}
	public void Plus_Stage(int plusstage_)
	{
		NOW_STAGE += plusstage_;
		
	}
	
	public void Minus_Stage(int minusstage_)
	{
		NOW_STAGE -= minusstage_;
		
	}
	public int Now_Lv()
	{
		return LV;
	}

	
	public void toauto_make()
	{
		Btn_Make_Merge_Mon();
	}
	
	public void toauto_mix()
	{
		Check_Merge_Auto();
	}
	
	/// <summary>
	/// Acts only when no click is in progress and some normal monster index from 1 to 9 has at
	/// least two slots, then sends Merge_Auto to the first matching slot's object;
	/// DontRequireReceiver avoids an error if nothing handles it.
	/// </summary>
	private void Check_Merge_Auto()
	{
		if(isClick == false && Check_Can_Auto_Merge())
		{
			int index_ = Get_Check_2_Have_Auto_Merge_Array_Index();
			//정렬된 상태에서 가장 빠른 인덱스에 맞는걸로 뱉어주기
			
			OB_MM_Normal_Merge[index_].SendMessage("Merge_Auto", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	/// <summary>
	/// Returns the lowest slot whose Index_MM_Normal equals the lowest index owned twice or more;
	/// for example, if index 3 is the first with two slots and those are slots 1 and 3, it returns
	/// 1.
	/// </summary>
	public int Get_Check_2_Have_Auto_Merge_Array_Index()
	{
		//정렬된 상태에서 가장 빠른 인덱스에 맞는걸로 뱉어주기
		int Rtn_index_ = 0;
		bool first_check_ = false;
		// If no index qualifies, this is 0, and the result is the first slot holding 0, or 0 when
		// none does.
		int first_index_ = Search_Index_Normal();
		for(int i=0;i<50;i++)
		{
			if(Index_MM_Normal[i] == first_index_ )
			{
				if(first_check_ == false)
				{
					first_check_ = true;
					Rtn_index_ = i;
				}
			}
		}
		return Rtn_index_;
	}
	
	/// <summary>
	/// Scans indices 1 to 9 in ascending order and keeps the first with at least two slots,
	/// returning 0 if none has.
	/// </summary>
	public int Search_Index_Normal()
	{
		// 2개 이상 가진 몬스터 중 일반몬스터 타입 중에 인덱스가 빠른순서대로 리턴됨
		int index = 0;
		bool first_check_ = false;
		for(int i=1;i<10;i++)
		{
			if(Get_Have_Normal_MM_Numb(i)  >= 2)
			{
				if(first_check_ == false)
				{
					first_check_ = true;
					index = i;
				}
			}
		}
		return index;
	}
	
	//머지 자동이 가능?
	private bool Check_Can_Auto_Merge()
	{
		// Uses the same test as Search_Index_Normal, so when this is true that search never
		// returns 0.
		bool Rtn_Able_ = false;
		for(int i=1;i<10;i++)
		{
			if(Get_Have_Normal_MM_Numb(i) >= 2)
			{
				Rtn_Able_ = true;
			}
		}
		return Rtn_Able_;
	}
	
	//내가 가지고 있는 인덱스의 머지몬스터 갯수
	public int Get_Have_Normal_MM_Numb(int index_)
	{
		// Counts how many of the 50 normal slots hold this index.
		int count_ = 0;
		for(int i=0;i<50;i++)
		{
			if(Index_MM_Normal[i] == index_)
			{
				count_++;
			}
		}
		return count_;
	}
	
	
	
	void toselect_tank(int tank_index_)
	{
		// The selection is saved before the UI and tank visuals refresh, so a refresh reads the
		// new tank.
		Singleton<DataManager>.Instance.gameData.Selected_Tank = tank_index_;
		PlayerData_Save();
		SetUI();
		//탱크 이미지 넣어주기
		Tank_Script.instance.Set_Tank_Img();
		GameScript_Lobby_Battle.instance.SetTank(tank_index_);
		UIEF_W_Script.instance.Make_UI_Effect(0);
		EffectManager_Click.instance.AudioPlay_Click(0);
		Tank_Script.instance.Set_Bullet_Data();
	}
	
	void tobuy_tank(int tank_index_)
	{
		// The price comes from the tank table and is paid in gems; with GEM 500 and a price of
		// 300, GEM drops to 200.
		int need_gem_ = DataTableManager.Instance.refTank[tank_index_].T_BUY_PRICE;
		// With too few gems nothing changes and no message is shown; buying only unlocks the tank
		// and does not select it.
		if(GEM >= need_gem_)
		{
			Minus_Gem(need_gem_);
			Singleton<DataManager>.Instance.gameData.Tank_Bool[tank_index_] = true;
			PlayerData_Save();
			SetUI();
			EffectManager.instance.AudioPlay_Success(0);
			UIEF_W_Script.instance.Make_UI_Effect(0);
			Tank_Script.instance.Set_Bullet_Data();
		}
	}
	
	#endregion
}
