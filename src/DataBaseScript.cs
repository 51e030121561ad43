/*
 * Holds the game's balance rules as one scene object. It covers fixed limits, prices, drop and
 * draw odds, lab upgrade curves, quest targets, stat formulas and the display strings and colours
 * that go with them. Most methods are pure lookups or small formulas over an index or level. The
 * rest read saved progress from DataManager.Instance.gameData and reference rows from
 * DataTableManager.Instance, and a few write back to PlayerPrefs or to the save data. Derived
 * values chain through each other: a mergemon's damage, HP and defense start from its table row,
 * grow with level and star, then add percentage bonuses from upgrades, runes, lab training books,
 * skin collections and tanks. Several methods call through the static instance, which is only
 * assigned when Start runs, so those calls need Start to have happened first.
 */
using UnityEngine;
using System;

public class DataBaseScript : MonoBehaviour
{
	/// <summary>
	/// Assigned in Start only. Rush, build-tier and tank methods call back through it rather than
	/// through this, so they also depend on Start having run.
	/// </summary>
	public static DataBaseScript instance;

	/// <summary>
	/// These are serialized public fields, so values set on the scene object replace these
	/// initializers. The index limits are used as inclusive tops: loops run to MAX + 1 and random
	/// draws use Range(..., MAX + 1).
	/// </summary>
	public int MAX_MERGEMON_INDEX = 38;
	public int MAX_SKIN_INDEX = 50;
	public int MAX_SKINCL = 27;
	public int MAX_TANK = 3;
	/// <summary>
	/// Rune draws pick indices 1..MAX_RUNE_INDEX from refRune, so that table needs a row at every
	/// index up to this value.
	/// </summary>
	public int MAX_RUNE_INDEX = 145;
	public int MAX_QUEST_LV = 20;
	public int MAX_HUNT_SAVE_STAGE = 60;
	public int MAX_HUNT_ROBOT_STAGE = 20;
	public int MAX_HUNT_ALIEN_STAGE = 20;
	public int MAX_TOWER_FLOOR = 50;
	/// <summary>
	/// Magic shop draws start at index 2, so indices 2..MAX_MAGICSHOP_INDEX must exist in
	/// refMagicshop.
	/// </summary>
	public int MAX_MAGICSHOP_INDEX = 41;
	// Use this for initialization
	void Start ()
	{
		// Keeps this object alive across scene loads. Each copy's Start assigns instance, so the
		// last copy to start is the one reached through it.
		DontDestroyOnLoad (this);
		instance = this;
	}

	public int Max_Taming_Egg ()
	{
		int Numb = 2;
		return Numb;
	}

	/// <summary>
	/// This is the ceiling that Check_Now_Mergemon_Book is measured against. Indices 1..11 count 1
	/// each and 12..MAX_MERGEMON_INDEX count 5 each. With the default 38 that is 11 + 27 × 5 = 146.
	/// </summary>
	public int Check_Max_Mergemon_Book ()
	{
		int Check_Have = 0;
		for (int i = 1; i < 12; i++) {
			Check_Have++;
		}
		for (int i = 12; i < MAX_MERGEMON_INDEX + 1; i++) {
			Check_Have = Check_Have + 5;
		}
		return Check_Have;
	}

	/// <summary>
	/// Counts book progress. An owned index 1..11 adds 1, and an owned index 12 and up adds its
	/// saved grade, so a grade-3 mergemon adds 3. Index 0 is skipped, and MergeMon_Bool and
	/// MergeMon_Grade must reach MAX_MERGEMON_INDEX.
	/// </summary>
	public int Check_Now_Mergemon_Book ()
	{
		int Check_Have = 0;
		for (int i = 1; i < 12; i++) {
			if (DataManager.Instance.gameData.MergeMon_Bool [i]) {
				Check_Have++;
			}
		}
		for (int i = 12; i < MAX_MERGEMON_INDEX + 1; i++) {
			if (DataManager.Instance.gameData.MergeMon_Bool [i]) {
				Check_Have = Check_Have + (DataManager.Instance.gameData.MergeMon_Grade [i]);
			}
		}
		return Check_Have;
	}

	/// <summary>
	/// Integer division drops the remainder: 39 gems give 1 mileage, 40 give 2 and 19 give 0.
	/// </summary>
	public int Get_Mileage_by_use_gem (int usegem_)
	{
		int getmileage = 0;
		getmileage = usegem_ / 20;
		return getmileage;
	}

	public int Get_Mileage_Price_Skinbox ()
	{
		int get_numb = 300;
		return get_numb;
	}

	/// <summary>
	/// Types 3, 4 and 5 have their own prices (100, 800 and 7000). Every other type falls back to
	/// 300.
	/// </summary>
	public int Get_Mileage_Price_Cristal (int type_)
	{
		int get_numb = 300;
		switch (type_) {
		case 3:
			get_numb = 100;
			break;
		case 4:
			get_numb = 800;
			break;
		case 5:
			get_numb = 7000;
			break;
		}
		return get_numb;
	}

	public int Get_Price_Skin_1x_gem ()
	{
		int get_numb = 200;
		return get_numb;
	}

	public int Get_Price_Skin_11x_gem ()
	{
		int get_numb = 2000;
		return get_numb;
	}

	public int Get_Price_Skin_11x_gold ()
	{
		int get_numb = 1000000;
		return get_numb;
	}

	public int Get_Price_Skin_1x_gold ()
	{
		int get_numb = 100000;
		return get_numb;
	}

	/// <summary>
	/// Only indices 1 and 2 differ from the fallback of 100. Cases 3 to 5 set the same value the
	/// default already holds.
	/// </summary>
	public int Get_Price_Ticket (int index_)
	{
		int get_numb = 100;
		switch (index_) {
		case 1:
			get_numb = 50;
			break;
		case 2:
			get_numb = 70;
			break;
		case 3:
			get_numb = 100;
			break;
		case 4:
			get_numb = 100;
			break;
		case 5:
			get_numb = 100;
			break;
		}
		return get_numb;
	}

	/// <summary>
	/// Index 0 costs 2000. Every other index, listed or not, costs 1000.
	/// </summary>
	public int Get_Price_Parts (int index_)
	{
		int get_numb = 1000;
		switch (index_) {
		case 0:
			get_numb = 2000;
			break;
		case 1:
			get_numb = 1000;
			break;
		case 2:
			get_numb = 1000;
			break;
		case 3:
			get_numb = 1000;
			break;
		case 4:
			get_numb = 1000;
			break;
		case 5:
			get_numb = 1000;
			break;
		}
		return get_numb;
	}

	/// <summary>
	/// One roll over 1..100 (the int top is excluded) picks the chest type. 1..5 gives 3, 6..10
	/// gives 2 and 11..15 gives 1, so each is 5%, and the other 85% gives 0.
	/// </summary>
	public int Get_Chest_Type ()
	{
		int Get_Type = 0;

		int roll_ = UnityEngine.Random.Range (1, 101);

		if (roll_ <= 5) {
			Get_Type = 3;
		} else if (5 < roll_ && roll_ <= 10) {
			Get_Type = 2;
		} else if (10 < roll_ && roll_ <= 15) {
			Get_Type = 1;
		} else {
			Get_Type = 0;
		}

		return Get_Type;
	}

	/// <summary>
	/// Returns three numbers per chest type from Get_Chest_Type. Types outside 0..3 keep the
	/// starting values {1, 1, 2}.
	/// </summary>
	public int[] Get_Drop_Chest (int chest_type_)
	{
		int[] Get_Numb = new int[3];
		Get_Numb [0] = 1;
		Get_Numb [1] = 1;
		Get_Numb [2] = 2;

		switch (chest_type_) {
		case 0:
			Get_Numb [0] = 100;
			Get_Numb [1] = 10;
			Get_Numb [2] = 30;
			break;
		case 1:
			Get_Numb [0] = 1;
			Get_Numb [1] = 1;
			Get_Numb [2] = 4;
			break;
		case 2:
			Get_Numb [0] = 1;
			Get_Numb [1] = 1;
			Get_Numb [2] = 4;
			break;
		case 3:
			Get_Numb [0] = 1;
			Get_Numb [1] = 1;
			Get_Numb [2] = 5;
			break;
		}

		return Get_Numb;
	}

	/// <summary>
	/// Rolls an int from half of maxnumb_ up to maxnumb_, both included, so 30 gives 15..30. Any
	/// result of 0 or below becomes 1, so maxnumb_ 1 (roll 0 or 1) always yields 1 and maxnumb_ 0
	/// yields 1.
	/// </summary>
	public int Get_Random_Drop (int maxnumb_)
	{

		int Get_Numb_ = 0;
		int half_ = maxnumb_ / 2;
		int full_ = maxnumb_;
		Get_Numb_ = UnityEngine.Random.Range (half_, full_ + 1);
		if (Get_Numb_ <= 0) {
			Get_Numb_ = 1;
		}
		return Get_Numb_;
	}

	public int Get_Minium_Return_Stage ()
	{
		int Get_ = 50;
		return Get_;
	}

	/// <summary>
	/// Every slot scales linearly with area_numb_. Area 3 gives 3000 in slot 0 and 15 in each of
	/// slots 1 to 6.
	/// </summary>
	public double[] Get_Return_Reward (int area_numb_)
	{
		double[] Get_Numb = new double[7];
		Get_Numb [0] = area_numb_ * 1000;
		Get_Numb [1] = area_numb_ * 5;
		Get_Numb [2] = area_numb_ * 5;
		Get_Numb [3] = area_numb_ * 5;
		Get_Numb [4] = area_numb_ * 5;
		Get_Numb [5] = area_numb_ * 5;
		Get_Numb [6] = area_numb_ * 5;

		return Get_Numb;
	}

	public float Persent_Rare_10Th ()
	{
		float Get_Numb = 5.1f;
		return Get_Numb;
	}

	public float Persent_Rare_11Th ()
	{
		float Get_Numb = 1.1f;
		return Get_Numb;
	}

	public int Persent_Cristal_Drop ()
	{
		int Get_Numb = 70;
		return Get_Numb;
	}

	/// <summary>
	/// stage_ does not change the result. Mode 0 gives 3, mode 1 gives 4, and mode 2 or any other
	/// mode gives 5.
	/// </summary>
	public float Persent_Egg_Drop (int mode_, int stage_)
	{
		float Get_Numb = 5;
		switch (mode_) {
		case 0:
			Get_Numb = 3f;
			break;
		case 1:
			Get_Numb = 4f;
			break;
		case 2:
			Get_Numb = 5;
			break;
		}
		return Get_Numb;
	}

	public int Get_Egg_Drop_Type ()
	{
		int get_numb_ = 0;
		return get_numb_;
	}

	public float Persent_Normal_Taming_Finding ()
	{
		float res_ = 80;
		return res_;
	}

	public float Persent_Legend_Taming_Finding ()
	{
		float res_ = 1;
		return res_;
	}

	/// <summary>
	/// The percent depends on the row's MM_RARE. Rarity 1 falls by 4 per index (index 5 gives 50,
	/// and from index 18 up the value goes below zero). Rarities 2 to 5 are fixed, and any other
	/// rarity gives 0.
	/// </summary>
	public float Persent_Taming_By_M_Index (int index_)
	{
		float res_ = 0;
		// index_ must be a valid row of refMergemon, or the lookup fails before any case is
		// chosen.
		int res2_ = DataTableManager.Instance.refMergemon [index_].MM_RARE;

		switch (res2_) {
		case 1:
			res_ = 70 - index_ * (4);
			break;
		case 2:
			res_ = 20;
			break;
		case 3:
			res_ = 15;
			break;
		case 4:
			res_ = 3;
			break;
		case 5:
			res_ = 1;
			break;
		}

		return res_;
	}

	/// <summary>
	/// Rarity 1 prices grow with the index (index 4 costs 60). Rarities 2 to 5 have fixed prices,
	/// and other rarities cost 0.
	/// </summary>
	public int Get_Price_Taming_By_M_Index (int index_)
	{
		int get_numb = 0;
		int star_ = DataTableManager.Instance.refMergemon [index_].MM_RARE;
		switch (star_) {
		case 1:
			get_numb = index_ * 15;
			break;
		case 2:
			get_numb = 150;
			break;
		case 3:
			get_numb = 200;
			break;
		case 4:
			get_numb = 1000;
			break;
		case 5:
			get_numb = 5000;
			break;
		}
		return get_numb;
	}

	/// <summary>
	/// Gold rises by 2000 per stage from 50,000 at stage 50 and caps at 2,000,000, which is reached
	/// exactly at stage 1025. Below stage 50 it falls with no floor: stage 25 gives 0 and stage 0
	/// gives -50,000.
	/// </summary>
	public double Get_Gold_With_Stage (int stage_)
	{
		double gold = 0;
		gold = 50000 + ((stage_ - 50) * 2000);
		if (gold > 2000000) {
			gold = 2000000;
		}
		return gold;
	}


	public int Get_Drop_Gold_by_enemy (int lv_enemy_)
	{
		int get_gold = 1;
		// Past a base of 800 (level 200 and up) the amount drops to a random 600..799, since Range
		// with ints excludes the top. Level 199 gives 797, and level 200 already rolls less.
		int base_ = 1 + lv_enemy_ * 4;
		if (base_ > 800) {
			base_ = UnityEngine.Random.Range (600, 800);
		}
		// The bonus percent comes from skin collections plus the skin gold percent. With level 50
		// (base 201) and 25 percent, (int)(201 × 25 × 0.01) = 50, so 251 gold drops.
		float per_ = Total_Get_Gold_Per ();
		int get_per_ = (int)(base_ * per_ * 0.01f);
		int get_item = 0;
	
		get_gold = base_ + get_per_ + get_item;

		return get_gold;
	}

	/// <summary>
	/// Same shape as the normal drop with 5 per level. The random 600..799 branch starts at level
	/// 160 (base 801), and level 100 gives 501 before the percent bonus.
	/// </summary>
	public int Get_Drop_Gold_by_enemy_boss (int lv_enemy_)
	{
		int get_gold = 1;
		int base_ = 1 + lv_enemy_ * 5;
		if (base_ > 800) {
			base_ = UnityEngine.Random.Range (600, 800);
		}
		float per_ = Total_Get_Gold_Per ();
		int get_per_ = (int)(base_ * per_ * 0.01f);
		int get_item = 0;

		get_gold = base_ + get_per_ + get_item;
		return get_gold;
	}

	/// <summary>
	/// The special-effect helpers each return a fixed fraction of the damage or full HP passed in.
	/// The float literal widens to double with float precision, so 1000 × 0.1f comes out a hair
	/// above 100.
	/// </summary>
	public double Get_Sp_2_Ice_Hit (double full_dam_)
	{
		double get_ = 0;
		get_ = full_dam_ * (0.1f);
		return get_;
	}

	/// <summary>
	/// Damage-over-time helpers scale full HP. 1.5% of 100,000 is 1500 per call, and the 1%
	/// variants give 1000.
	/// </summary>
	public double Get_Sp_3_Fire_Dot (double full_hp_)
	{
		double get_ = 0;
		get_ = full_hp_ * (0.015f);
		return get_;
	}

	public double Get_Sp_4_Elect_Yello_Hit (double full_dam_)
	{
		double get_ = 0;
		get_ = full_dam_ * (0.2f);
		return get_;
	}

	public double Get_Sp_5_Elect_Blue_Hit (double full_dam_)
	{
		double get_ = 0;
		get_ = full_dam_ * (0.15f);
		return get_;
	}

	public double Get_Sp_7_Bloody_Dot (double full_hp_)
	{
		double get_ = 0;
		get_ = full_hp_ * (0.01f);
		return get_;
	}

	public double Get_Sp_7_Bloody_Hit (double full_dam_)
	{
		double get_ = 0;
		get_ = full_dam_ * (0.1f);
		return get_;
	}

	public double Get_Sp_8_Poison_Green_Dot (double full_hp_)
	{
		double get_ = 0;
		get_ = full_hp_ * (0.01f);
		return get_;
	}

	public double Get_Sp_8_Poison_Pupple_Dot (double full_hp_)
	{
		double get_ = 0;
		get_ = full_hp_ * (0.01f);
		return get_;
	}

	public double Get_Sp_11_Dark_Hit (double full_dam_)
	{
		double get_ = 0;
		get_ = full_dam_ * (0.1f);
		return get_;
	}

	public double Get_Sp_13_Sleep_Hit (double full_dam_)
	{
		double get_ = 0;
		get_ = full_dam_ * (0.1f);
		return get_;
	}

	/// <summary>
	/// Takes the largest fraction of the hit helpers: 25% of 800 damage is 200.
	/// </summary>
	public double Get_Sp_14_Target_Hit (double full_dam_)
	{
		double get_ = 0;
		get_ = full_dam_ * (0.25f);
		return get_;
	}


	/// <summary>
	/// Returns three floats for a lab index at a level. Slot [0] is the effect, read by the rush,
	/// egg, merge, build-tier and training-book methods. Slot [1] follows a level-squared curve
	/// (linear for labs 27, 28 and 61 to 64) with fixed overrides at low levels, and slot [2] is a
	/// per-lab constant. Neither [1] nor [2] is read in this file. Unlisted lab indices return all
	/// zeros.
	/// </summary>
	public float[] Get_Data_Lab_Value (int lab_index, int lab_lv_)
	{
		float[] get_numb = new float[3];

		switch (lab_index) {
		case 0:
			get_numb [0] = lab_lv_ * 1;
			// For lab 0, level 3 gives 100 + 9 × 100 = 1000. Levels 0, 1 and 2 are replaced by the
			// fixed values below.
			get_numb [1] = 100 + lab_lv_ * lab_lv_ * 100;
			get_numb [2] = 3f;
			switch (lab_lv_) {
			case 0:
				get_numb [1] = (70);	
				break;
			case 1:
				get_numb [1] = (50000);		
				break;
			case 2:
				get_numb [1] = (1000000);		
				break;
			}
			break;
		case 1:
			get_numb [0] = lab_lv_ * 1;
			// Lab 1 at level 5 would be 1000 + 25 × 2000 = 51,000. Levels 0 to 4 use the table
			// instead.
			get_numb [1] = 1000 + lab_lv_ * lab_lv_ * 2000;
			get_numb [2] = 5f;
			switch (lab_lv_) {
			case 0:
				get_numb [1] = (1000);	
				break;
			case 1:
				get_numb [1] = (5000);	
				break;
			case 2:
				get_numb [1] = (50000);	
				break;
			case 3:
				get_numb [1] = (250000);	
				break;
			case 4:
				get_numb [1] = (2000000);
				break;
			}
			break;
		case 2:
			get_numb [0] = lab_lv_ * 1;
			get_numb [1] = 1000 + lab_lv_ * lab_lv_ * 1000;
			get_numb [2] = 5f;
			switch (lab_lv_) {
			case 0:
				get_numb [1] = (1000);	
				break;
			case 1:
				get_numb [1] = (5000);	
				break;
			case 2:
				get_numb [1] = (50000);	
				break;
			case 3:
				get_numb [1] = (250000);	
				break;
			case 4:
				get_numb [1] = (2000000);
				break;
			}
			break;
		case 3:
			// Lab 3 adds 0.05 per level. Now_Make_Time_Egg subtracts it from a base of 4.
			get_numb [0] = lab_lv_ * (0.05f);
			get_numb [1] = 1000 + lab_lv_ * lab_lv_ * 3000;
			get_numb [2] = 20;	
			break;
		case 4:
			get_numb [0] = lab_lv_ * 1;
			// Lab 4 adds 1 per level. Persent_Merge_Up adds it to lab 24.
			get_numb [1] = 5 + lab_lv_ * lab_lv_ * 5;
			get_numb [2] = 30;	
			break;
		case 5:
			// Labs 5 and 6 add 0.5 per level. Time_Auto_Build_Egg and Time_Auto_Merge subtract
			// them from 60.
			get_numb [0] = lab_lv_ * (0.5f);
			get_numb [1] = 100 + lab_lv_ * lab_lv_ * 200;
			get_numb [2] = 20;	
			break;
		case 6:
			get_numb [0] = lab_lv_ * (0.5f);
			get_numb [1] = 100 + lab_lv_ * lab_lv_ * 200;
			get_numb [2] = 20;	
			break;
		case 7:
			// Labs 7 to 10 feed the rush methods: 7 adds tickets, 8 cuts cooldown by 5 per level,
			// 9 adds stages and 10 adds the random bonus range.
			get_numb [0] = lab_lv_ * 1;
			get_numb [1] = 200 + lab_lv_ * lab_lv_ * 500;
			get_numb [2] = 5;	
			break;
		case 8:
			get_numb [0] = lab_lv_ * 5;
			get_numb [1] = 5 + lab_lv_ * lab_lv_ * 4;
			get_numb [2] = 50;	
			break;
		case 9:
			get_numb [0] = lab_lv_ * 1;
			get_numb [1] = 50 + lab_lv_ * lab_lv_ * 100;
			get_numb [2] = 10;	
			break;
		case 10:
			get_numb [0] = lab_lv_ * 2;
			get_numb [1] = 50 + lab_lv_ * lab_lv_ * 100;
			get_numb [2] = 10;	
			break;
		// Labs 20 to 30 mirror labs 0 to 10. Each consumer adds the pair (0 with 20, 1 with 21 and
		// so on), and only their price curves and overrides differ.
		case 20:
			get_numb [0] = lab_lv_ * 1;
			get_numb [1] = 100 + lab_lv_ * lab_lv_ * 200;
			get_numb [2] = 2f;
			switch (lab_lv_) {
			case 0:
				get_numb [1] = (40);	
				break;
			case 1:
				get_numb [1] = (500);	
				break;
			}
			break;
		case 21:
			get_numb [0] = lab_lv_ * 1;
			get_numb [1] = 100 + lab_lv_ * lab_lv_ * 200;
			get_numb [2] = 5f;
			switch (lab_lv_) {
			case 0:
				get_numb [1] = (100);	
				break;
			case 1:
				get_numb [1] = (150);	
				break;
			case 2:
				get_numb [1] = (200);	
				break;
			case 3:
				get_numb [1] = (500);	
				break;
			case 4:
				get_numb [1] = (1000);	
				break;
			}
			break;
		case 22:
			get_numb [0] = lab_lv_ * 1;
			get_numb [1] = 100 + lab_lv_ * lab_lv_ * 200;
			get_numb [2] = 5f;
			switch (lab_lv_) {
			case 0:
				get_numb [1] = (100);	
				break;
			case 1:
				get_numb [1] = (150);	
				break;
			case 2:
				get_numb [1] = (200);	
				break;
			case 3:
				get_numb [1] = (500);	
				break;
			case 4:
				get_numb [1] = (1000);	
				break;
			}
			break;
		case 23:
			get_numb [0] = lab_lv_ * (0.05f);
			get_numb [1] = 100 + lab_lv_ * lab_lv_ * 15;
			get_numb [2] = 20;	
			break;
		case 24:
			get_numb [0] = lab_lv_ * 1;
			get_numb [1] = 100 + lab_lv_ * lab_lv_ * 100;
			get_numb [2] = 10;	
			break;
		case 25:
			get_numb [0] = lab_lv_ * (0.5f);
			get_numb [1] = 100 + lab_lv_ * lab_lv_ * 200;
			get_numb [2] = 20;	
			break;
		case 26:
			get_numb [0] = lab_lv_ * (0.5f);
			get_numb [1] = 100 + lab_lv_ * lab_lv_ * 200;
			get_numb [2] = 20;	
			break;
		case 27:
			get_numb [0] = lab_lv_ * 1;
			// Labs 27 and 28 price linearly in level, unlike their partners 7 and 8.
			get_numb [1] = 200 + lab_lv_ * 500;
			get_numb [2] = 5;	
			break;
		case 28:
			get_numb [0] = lab_lv_ * 5;
			get_numb [1] = 50 + lab_lv_ * 40;
			get_numb [2] = 50;	
			break;
		case 29:
			get_numb [0] = lab_lv_ * 1;
			get_numb [1] = 100 + lab_lv_ * lab_lv_ * 100;
			get_numb [2] = 10;	
			break;
		case 30:
			get_numb [0] = lab_lv_ * 2;
			get_numb [1] = 100 + lab_lv_ * lab_lv_ * 100;
			get_numb [2] = 10;	
			break;
		case 40:
			// Labs 40 to 45 give the build-tier chances. At level 1 they start at 10, 8, 6, 5, 4
			// and 3, and each level adds a tenth of that start: lab 41 at level 3 gives 8 + 2 ×
			// 0.8 = 9.6.
			get_numb [0] = 10 + (lab_lv_ - 1) * (1);
			get_numb [1] = 1 + lab_lv_ * lab_lv_ * 3;
			get_numb [2] = 20;
			// Without this override level 0 would give 10 - 1 = 9 instead of no chance.
			if (lab_lv_ == 0) {
				get_numb [0] = 0;
			}
			break;
		case 41:
			get_numb [0] = 8 + (lab_lv_ - 1) * (0.8f);
			get_numb [1] = 3 + lab_lv_ * lab_lv_ * 10;
			get_numb [2] = 20;
			if (lab_lv_ == 0) {
				get_numb [0] = 0;
				// Labs 41 to 45 also replace slot [1] at level 0 with a fixed value. Lab 40 keeps
				// its formula, which gives 1.
				get_numb [1] = (250);
			}
			break;
		case 42:
			get_numb [0] = 6 + (lab_lv_ - 1) * (0.6f);
			get_numb [1] = 5 + lab_lv_ * lab_lv_ * 15;
			get_numb [2] = 20;
			if (lab_lv_ == 0) {
				get_numb [0] = 0;
				get_numb [1] = (2000);
			}
			break;
		case 43:
			get_numb [0] = 5 + (lab_lv_ - 1) * (0.5f);
			get_numb [1] = 7 + lab_lv_ * lab_lv_ * 20;
			get_numb [2] = 20;
			if (lab_lv_ == 0) {
				get_numb [0] = 0;
				get_numb [1] = (4000);
			}
			break;
		case 44:
			get_numb [0] = 4 + (lab_lv_ - 1) * (0.4f);
			get_numb [1] = 10 + lab_lv_ * lab_lv_ * 30;
			get_numb [2] = 20;
			if (lab_lv_ == 0) {
				get_numb [0] = 0;
				get_numb [1] = (7000);
			}
			break;
		case 45:
			get_numb [0] = 3 + (lab_lv_ - 1) * (0.3f);
			get_numb [1] = 15 + lab_lv_ * lab_lv_ * 45;
			get_numb [2] = 20;
			if (lab_lv_ == 0) {
				get_numb [0] = 0;
				get_numb [1] = (10000);
			}
			break;

		case 51:
			// Labs 51 to 54 and 61 to 64 are the training-book pairs. Damage and HP add 1 per
			// level, crit chance 0.2 and crit damage 0.5, and the Training_Book methods add each
			// pair together.
			get_numb [0] = lab_lv_ * 1f;
			get_numb [1] = 1 + lab_lv_ * lab_lv_ * 2;
			get_numb [2] = 100;	
			break;
		case 52:
			get_numb [0] = lab_lv_ * 1;
			get_numb [1] = 1 + lab_lv_ * lab_lv_ * 2;
			get_numb [2] = 100;	
			break;
		case 53:
			get_numb [0] = lab_lv_ * (0.2f);
			get_numb [1] = 1 + lab_lv_ * lab_lv_ * 2;
			get_numb [2] = 100;	
			break;
		case 54:
			get_numb [0] = lab_lv_ * (0.5f);
			get_numb [1] = 1 + lab_lv_ * lab_lv_ * 2;
			get_numb [2] = 100;
			break;
		case 61:
			get_numb [0] = lab_lv_ * 1;
			get_numb [1] = 30 + lab_lv_ * 20;
			get_numb [2] = 100;	
			break;
		case 62:
			get_numb [0] = lab_lv_ * 1;
			get_numb [1] = 30 + lab_lv_ * 20;
			get_numb [2] = 100;	
			break;
		case 63:
			get_numb [0] = lab_lv_ * (0.2f);
			get_numb [1] = 30 + lab_lv_ * 20;
			get_numb [2] = 100;	
			break;
		case 64:
			get_numb [0] = lab_lv_ * (0.5f);
			get_numb [1] = 30 + lab_lv_ * 20;
			get_numb [2] = 100;
			break;

		}

		return get_numb;
	}

	/// <summary>
	/// Returns two ints for the hatch labs 40 to 45. Slot [0] names a hatch lab index, 40 for labs
	/// 40 and 41 and the one before for 42 to 45, and slot [1] climbs 0, 5, 10, 15, 20, 20. Any
	/// other index gives {0, 0}.
	/// </summary>
	public int[] Get_Data_Lab_Hatch (int lab_index_)
	{
		int[] get_numb = new int[2];

		get_numb [0] = 0;
		get_numb [1] = 0;

		switch (lab_index_) {
		case 40:
			get_numb [0] = 40;
			get_numb [1] = 0;
			break;
		case 41:
			get_numb [0] = 40;
			get_numb [1] = 5;
			break;
		case 42:
			get_numb [0] = 41;
			get_numb [1] = 10;
			break;
		case 43:
			get_numb [0] = 42;
			get_numb [1] = 15;
			break;
		case 44:
			get_numb [0] = 43;
			get_numb [1] = 20;
			break;
		case 45:
			get_numb [0] = 44;
			get_numb [1] = 20;
			break;
		}
		return get_numb;
	}


	/// <summary>
	/// Supplies the text placed before and after a lab value. Labs shown as reductions get "-" and
	/// language entry 250 after a space. Labs 4, 24 and 40 to 45 get only a "%" suffix. Unlisted
	/// indices leave both entries null, which adds nothing when concatenated.
	/// </summary>
	public string[] Get_String_Lab_FB (int lab_index)
	{
		string[] actions = new string[2];
		switch (lab_index) {
		case 0:
			actions [0] = "+";
			actions [1] = string.Empty;
			break;
		case 1:
			actions [0] = "+";
			actions [1] = string.Empty;
			break;
		case 2:
			actions [0] = "+";
			actions [1] = string.Empty;
			break;
		case 3:
			actions [0] = "-";
			actions [1] = " " + DataTableManager.Instance.GetLanguageData (250);
			break;
		case 4:
			actions [0] = string.Empty;
			actions [1] = "%";
			break;
		case 5:
			actions [0] = "-";
			actions [1] = " " + DataTableManager.Instance.GetLanguageData (250);
			break;
		case 6:
			actions [0] = "-";
			actions [1] = " " + DataTableManager.Instance.GetLanguageData (250);
			break;
		case 7:
			actions [0] = "+";
			actions [1] = string.Empty;
			break;
		case 8:
			actions [0] = "-";
			actions [1] = " " + DataTableManager.Instance.GetLanguageData (250);
			break;
		case 9:
			actions [0] = "+";
			actions [1] = string.Empty;
			break;
		case 10:
			// Labs 10 and 30 show "+(0 ~ value)". This matches GetData_FastMove_PlusStage, which
			// rolls its bonus from 0 up to the added amount.
			actions [0] = "+(0 ~ ";
			actions [1] = ")";
			break;
		case 20:
			actions [0] = "+";
			actions [1] = string.Empty;
			break;
		case 21:
			actions [0] = "+";
			actions [1] = string.Empty;
			break;
		case 22:
			actions [0] = "+";
			actions [1] = string.Empty;
			break;
		case 23:
			actions [0] = "-";
			actions [1] = " " + DataTableManager.Instance.GetLanguageData (250);
			break;
		case 24:
			actions [0] = string.Empty;
			actions [1] = "%";
			break;
		case 25:
			actions [0] = "-";
			actions [1] = " " + DataTableManager.Instance.GetLanguageData (250);
			break;
		case 26:
			actions [0] = "-";
			actions [1] = " " + DataTableManager.Instance.GetLanguageData (250);
			break;
		case 27:
			actions [0] = "+";
			actions [1] = string.Empty;
			break;
		case 28:
			actions [0] = "-";
			actions [1] = " " + DataTableManager.Instance.GetLanguageData (250);
			break;
		case 29:
			actions [0] = "+";
			actions [1] = string.Empty;
			break;
		case 30:
			actions [0] = "+(0 ~ ";
			actions [1] = ")";
			break;
		case 40:
			actions [0] = string.Empty;
			actions [1] = "%";
			break;
		case 41:
			actions [0] = string.Empty;
			actions [1] = "%";
			break;
		case 42:
			actions [0] = string.Empty;
			actions [1] = "%";
			break;
		case 43:
			actions [0] = string.Empty;
			actions [1] = "%";
			break;
		case 44:
			actions [0] = string.Empty;
			actions [1] = "%";
			break;
		case 45:
			actions [0] = string.Empty;
			actions [1] = "%";
			break;
		case 51:
			actions [0] = "+";
			actions [1] = "%";
			break;
		case 52:
			actions [0] = "+";
			actions [1] = "%";
			break;
		case 53:
			actions [0] = "+";
			actions [1] = "%";
			break;
		case 54:
			actions [0] = "+";
			actions [1] = "%";
			break;
		case 61:
			actions [0] = "+";
			actions [1] = "%";
			break;
		case 62:
			actions [0] = "+";
			actions [1] = "%";
			break;
		case 63:
			actions [0] = "+";
			actions [1] = "%";
			break;
		case 64:
			actions [0] = "+";
			actions [1] = "%";
			break;
		}
		return actions;
	}


	/// <summary>
	/// Reads slot [0] of the skill table at the saved level. That slot is 300 for every skill
	/// index, so every skill returns 300. sk_index_ must be a valid Skill_Lv index.
	/// </summary>
	public float Get_Trainer_Skill_Coldtime (int sk_index_)
	{
		float res_ = 0;

		int now_lv = DataManager.Instance.gameData.Skill_Lv [sk_index_];
		res_ = Get_Data_Trainer_Skill_Value (sk_index_, now_lv) [0];
	
		return res_;
	}

	/// <summary>
	/// Reads slot [1] at the saved level. Level 0 forces 0 for every skill except skill 1, whose
	/// level 0 value of 200 is kept.
	/// </summary>
	public float Get_Trainer_Skill_Val (int sk_index_)
	{
		float res_ = 0;

		int now_lv = DataManager.Instance.gameData.Skill_Lv [sk_index_];
		res_ = Get_Data_Trainer_Skill_Value (sk_index_, now_lv) [1];
		if (now_lv == 0 && sk_index_ != 1) {
			res_ = 0;
		}
		return res_;
	}



	/// <summary>
	/// Six floats per skill and level. Skills 1 to 5 overwrite all six, and any other index keeps
	/// the defaults set first. Slot [1] is read by Get_Trainer_Skill_Val: skill 2 at level 10 gives
	/// 15. Slot [3] starts at 2, 4, 8, 16 and 32 for skills 1 to 5 and doubles its per-level step
	/// the same way: skill 2 at level 10 gives 84.
	/// </summary>
	public float[] Get_Data_Trainer_Skill_Value (int skill_index, int skill_lv_)
	{
		float[] get_numb = new float[6];

		get_numb [0] = 300;
		get_numb [1] = 1;
		get_numb [2] = 0;
		get_numb [3] = 1 + skill_lv_ * 2;
		get_numb [4] = 0;
		get_numb [5] = 0;
	
		switch (skill_index) {
		case 1:
			get_numb [0] = 300;
			get_numb [1] = 200 + skill_lv_ * 5;
			get_numb [2] = 0;
			get_numb [3] = 2 + skill_lv_ * 4;
			get_numb [4] = 0;
			get_numb [5] = 0;
			break;
		case 2:
			get_numb [0] = 300;
			get_numb [1] = 5 + skill_lv_ * 1.0f;
			get_numb [2] = 10;
			get_numb [3] = 4 + skill_lv_ * 8;
			get_numb [4] = 1;
			get_numb [5] = 3;	
			break;
		case 3:
			get_numb [0] = 300;
			get_numb [1] = 5 + skill_lv_ * (0.5f);
			get_numb [2] = 100;
			get_numb [3] = 8 + skill_lv_ * 16;
			get_numb [4] = 2;
			get_numb [5] = 5;	
			break;
		case 4:
			get_numb [0] = 300;
			get_numb [1] = 50 + skill_lv_ * (1f);
			get_numb [2] = 1000;
			get_numb [3] = 16 + skill_lv_ * 32;
			get_numb [4] = 3;
			get_numb [5] = 7;
			break;
		case 5:
			get_numb [0] = 300;
			get_numb [1] = 10 + skill_lv_ * (0.5f);
			get_numb [2] = 5000;
			get_numb [3] = 32 + skill_lv_ * 64;
			get_numb [4] = 4;
			get_numb [5] = 10;
			break;
		}

		return get_numb;
	}


	/// <summary>
	/// Skills 2 to 6 show "+value%" and skill 1 shows "+value". Other indices leave both entries
	/// null.
	/// </summary>
	public string[] Get_String_Trainer_Skill_FB (int lab_index)
	{
		string[] actions = new string[2];
		switch (lab_index) {
		case 1:
			actions [0] = "+";
			actions [1] = string.Empty;
			break;
		case 2:
			actions [0] = "+";
			actions [1] = "%";
			break;
		case 3:
			actions [0] = "+";
			actions [1] = "%";
			break;
		case 4:
			actions [0] = "+";
			actions [1] = "%";
			break;
		case 5:
			actions [0] = "+";
			actions [1] = "%";
			break;
		case 6:
			actions [0] = "+";
			actions [1] = "%";
			break;

		}
		return actions;
	}

	/// <summary>
	/// Skills 1 to 5 read language entries 520 to 524. Any other index gives an empty string.
	/// </summary>
	public string Get_String_Trainer_Skill_Name (int lab_index)
	{
		string actions = string.Empty;

		switch (lab_index) {
		case 1:
			actions = string.Empty + DataTableManager.Instance.GetLanguageData (520);
			break;
		case 2:
			actions = string.Empty + DataTableManager.Instance.GetLanguageData (521);
			break;
		case 3:
			actions = string.Empty + DataTableManager.Instance.GetLanguageData (522);
			break;
		case 4:
			actions = string.Empty + DataTableManager.Instance.GetLanguageData (523);
			break;
		case 5:
			actions = string.Empty + DataTableManager.Instance.GetLanguageData (524);
			break;

		}
		return actions;
	}

	/// <summary>
	/// Area_index does not change the result. Every area returns language entry 469.
	/// </summary>
	public string Get_String_Area_Name (int Area_index)
	{
		string actions = string.Empty + DataTableManager.Instance.GetLanguageData (469);
		return actions;
	}


	/// <summary>
	/// Labs 40 to 45 append [2] to [7] to one shared name. The bracket number matches the tier each
	/// lab feeds in Egg_To_Elemental_Mergemon: lab 40 is tier 2 and lab 45 is tier 7. Other indices
	/// give an empty string.
	/// </summary>
	public string Get_String_Hatch_Lab_Name (int lab_index)
	{
		string actions = string.Empty;

		switch (lab_index) {
		case 40:
			actions = DataTableManager.Instance.GetLanguageData (459) + "[2]";
			break;
		case 41:
			actions = DataTableManager.Instance.GetLanguageData (459) + "[3]";
			break;
		case 42:
			actions = DataTableManager.Instance.GetLanguageData (459) + "[4]";
			break;
		case 43:
			actions = DataTableManager.Instance.GetLanguageData (459) + "[5]";
			break;
		case 44:
			actions = DataTableManager.Instance.GetLanguageData (459) + "[6]";
			break;
		case 45:
			actions = DataTableManager.Instance.GetLanguageData (459) + "[7]";
			break;
		}

		return actions;
	}

	/// <summary>
	/// Modes 0 to 4 read entries 533 to 537. Modes 5 and 6, like any unlisted mode, return an empty
	/// string.
	/// </summary>
	public string Get_String_Mode (int mode_index)
	{
		string actions = string.Empty;

		switch (mode_index) {
		case 0:
			actions = string.Empty + DataTableManager.Instance.GetLanguageData (533);
			break;
		case 1:
			actions = string.Empty + DataTableManager.Instance.GetLanguageData (534);
			break;
		case 2:
			actions = string.Empty + DataTableManager.Instance.GetLanguageData (535);
			break;
		case 3:
			actions = string.Empty + DataTableManager.Instance.GetLanguageData (536);
			break;
		case 4:
			actions = string.Empty + DataTableManager.Instance.GetLanguageData (537);
			break;
		case 5:
			break;
		case 6:			
			break;
		}
		
		return actions;
	}

	/// <summary>
	/// sp_index 1..24 maps to entry sp_index + 601, so 5 reads 606. Index 0 and anything out of
	/// range keep the starting entry 601.
	/// </summary>
	public string Get_String_Sp_Name (int sp_index)
	{
		string actions = string.Empty + DataTableManager.Instance.GetLanguageData (601);
		switch (sp_index) {
		case 1:
			actions = string.Empty + DataTableManager.Instance.GetLanguageData (602);
			break;
		case 2:
			actions = string.Empty + DataTableManager.Instance.GetLanguageData (603);
			break;
		case 3:
			actions = string.Empty + DataTableManager.Instance.GetLanguageData (604);;
			break;
		case 4:
			actions = string.Empty + DataTableManager.Instance.GetLanguageData (605);
			break;
		case 5:
			actions = string.Empty + DataTableManager.Instance.GetLanguageData (606);
			break;
		case 6:
			actions = string.Empty + DataTableManager.Instance.GetLanguageData (607);
			break;
		case 7:
			actions = string.Empty + DataTableManager.Instance.GetLanguageData (608);
			break;

		case 8:
			actions = string.Empty + DataTableManager.Instance.GetLanguageData (609);
			break;
		case 9:
			actions = string.Empty + DataTableManager.Instance.GetLanguageData (610);
			break;
		case 10:
			actions = string.Empty + DataTableManager.Instance.GetLanguageData (611);
			break;
		case 11:
			actions = string.Empty + DataTableManager.Instance.GetLanguageData (612);
			break;
		case 12:
			actions = string.Empty + DataTableManager.Instance.GetLanguageData (613);
			break;
		case 13:
			actions = string.Empty + DataTableManager.Instance.GetLanguageData (614);
			break;
		case 14:
			actions = string.Empty + DataTableManager.Instance.GetLanguageData (615);
			break;
		
		case 15:
			actions = string.Empty + DataTableManager.Instance.GetLanguageData (616);
			break;
		case 16:
			actions = string.Empty + DataTableManager.Instance.GetLanguageData (617);
			break;
		case 17:
			actions = string.Empty + DataTableManager.Instance.GetLanguageData (618);
			break;
		case 18:
			actions = string.Empty + DataTableManager.Instance.GetLanguageData (619);
			break;
		case 19:
			actions = string.Empty + DataTableManager.Instance.GetLanguageData (620);
			break;

		case 20:
			actions = string.Empty + DataTableManager.Instance.GetLanguageData (621);
			break;
		case 21:
			actions = string.Empty + DataTableManager.Instance.GetLanguageData (622);
			break;
		case 22:
			actions = string.Empty + DataTableManager.Instance.GetLanguageData (623);
			break;
		case 23:
			actions = string.Empty + DataTableManager.Instance.GetLanguageData (624);
			break;
		case 24:
			actions = string.Empty + DataTableManager.Instance.GetLanguageData (625);
			break;
		}
		return actions;
	}

	/// <summary>
	/// Stores the skin index under a key chosen by star, 1 to 5. Any other star writes nothing.
	/// </summary>
	public void Set_RedIcon_Skin (int skin_star_, int skin_index_)
	{
		switch (skin_star_) {
		case 1:
			PlayerPrefs.SetInt ("red_trainer_1", skin_index_);
			break;
		case 2:
			PlayerPrefs.SetInt ("red_trainer_2", skin_index_);
			break;
		case 3:
			PlayerPrefs.SetInt ("red_trainer_3", skin_index_);
			break;
		case 4:
			PlayerPrefs.SetInt ("red_trainer_4", skin_index_);
			break;
		case 5:
			PlayerPrefs.SetInt ("red_trainer_5", skin_index_);
			break;
		}
	}

	/// <summary>
	/// Same pattern for rune types 1 to 4, each with its own key.
	/// </summary>
	public void Set_RedIcon_Rune (int rune_type_, int rune_to_index_)
	{
		switch (rune_type_) {
		case 1:
			PlayerPrefs.SetInt ("red_rune_1", rune_to_index_);
			break;
		case 2:
			PlayerPrefs.SetInt ("red_rune_2", rune_to_index_);
			break;
		case 3:
			PlayerPrefs.SetInt ("red_rune_3", rune_to_index_);
			break;
		case 4:
			PlayerPrefs.SetInt ("red_rune_4", rune_to_index_);
			break;
		}
	}

	/// <summary>
	/// Adds slot [0] of labs 7 and 27 at their saved levels and truncates the sum.
	/// MAX_FASTMOVE_TICKET adds this to a base of 2.
	/// </summary>
	public int Get_Rush_Max ()
	{
		int get_day_ = 0;
		int level_ = DataManager.Instance.gameData.Lab_Upgrade_Lv [7];
		int level_2 = DataManager.Instance.gameData.Lab_Upgrade_Lv [27];

		get_day_ = (int)(instance.Get_Data_Lab_Value (7, level_) [0] + instance.Get_Data_Lab_Value (27, level_2) [0]);

		return get_day_;
	}

	/// <summary>
	/// Adds labs 8 and 28 at 5 per level: levels 3 and 2 give 25. MAX_TIME_FASTMOVE subtracts this
	/// from 1800.
	/// </summary>
	public int Get_Rush_Cooltime ()
	{
		int get_cool_ = 0;
		int level_ = DataManager.Instance.gameData.Lab_Upgrade_Lv [8];
		int level_2 = DataManager.Instance.gameData.Lab_Upgrade_Lv [28];
		get_cool_ = (int)(instance.Get_Data_Lab_Value (8, level_) [0] + instance.Get_Data_Lab_Value (28, level_2) [0]);
		return get_cool_;
	}

	/// <summary>
	/// Labs 9 and 29 at 1 per level. GetData_FastMove_Stage adds this to a base of 10.
	/// </summary>
	public int Get_Rush_Stage ()
	{
		int get_stage_ = 0;
		int level_ = DataManager.Instance.gameData.Lab_Upgrade_Lv [9];
		int level_2 = DataManager.Instance.gameData.Lab_Upgrade_Lv [29];
		get_stage_ = (int)(instance.Get_Data_Lab_Value (9, level_) [0] + instance.Get_Data_Lab_Value (29, level_2) [0]);
		return get_stage_;
	}

	/// <summary>
	/// Labs 10 and 30 at 2 per level. GetData_FastMove_Stage_Added adds this to a base of 1.
	/// </summary>
	public int Get_Rush_Added_Stage ()
	{
		int get_stage_ = 0;
		int level_ = DataManager.Instance.gameData.Lab_Upgrade_Lv [10];
		int level_2 = DataManager.Instance.gameData.Lab_Upgrade_Lv [30];
		get_stage_ = (int)(instance.Get_Data_Lab_Value (10, level_) [0] + instance.Get_Data_Lab_Value (30, level_2) [0]);
		return get_stage_;
	}

	/// <summary>
	/// Rolls every tier from 2 to 7 on its own, each against its lab chance. A later pass
	/// overwrites an earlier one, so the highest tier that passes wins, and 1 is returned when none
	/// pass. Slots 0 and 1 of get_per stay unused.
	/// </summary>
	public int Egg_To_Elemental_Mergemon ()
	{
		int result_ = 1;
		float[] get_per = new float[8];
		get_per [2] = Persent_Build_Tier_2 ();
		get_per [3] = Persent_Build_Tier_3 ();
		get_per [4] = Persent_Build_Tier_4 ();
		get_per [5] = Persent_Build_Tier_5 ();
		get_per [6] = Persent_Build_Tier_6 ();
		get_per [7] = Persent_Build_Tier_7 ();

		for (int i = 2; i < get_per.Length; i++) {
			// The float Range includes both ends, so the roll runs 1..100. A chance of 10 passes
			// on 1..10, about 9/99 ≈ 9.1%, and a chance of 0 never passes.
			float check_ = UnityEngine.Random.Range (1f, 100.0f);
			if (get_per [i] >= check_) {
				result_ = i;
			}
		}
		return result_;
	}

	/// <summary>
	/// Tiers 2 to 7 read labs 40 to 45 in order, each at its own saved level.
	/// </summary>
	public float Persent_Build_Tier_2 ()
	{
		float get_num = 0;
		int level_ = DataManager.Instance.gameData.Lab_Upgrade_Lv [40];
		get_num = instance.Get_Data_Lab_Value (40, level_) [0];
		return get_num;
	}

	public float Persent_Build_Tier_3 ()
	{
		float get_num = 0;
		int level_ = DataManager.Instance.gameData.Lab_Upgrade_Lv [41];
		get_num = instance.Get_Data_Lab_Value (41, level_) [0];
		return get_num;
	}

	public float Persent_Build_Tier_4 ()
	{
		float get_num = 0;
		int level_ = DataManager.Instance.gameData.Lab_Upgrade_Lv [42];
		get_num = instance.Get_Data_Lab_Value (42, level_) [0];
		return get_num;
	}

	public float Persent_Build_Tier_5 ()
	{
		float get_num = 0;
		int level_ = DataManager.Instance.gameData.Lab_Upgrade_Lv [43];
		get_num = instance.Get_Data_Lab_Value (43, level_) [0];
		return get_num;
	}

	public float Persent_Build_Tier_6 ()
	{
		float get_num = 0;
		int level_ = DataManager.Instance.gameData.Lab_Upgrade_Lv [44];
		get_num = instance.Get_Data_Lab_Value (44, level_) [0];
		return get_num;
	}

	public float Persent_Build_Tier_7 ()
	{
		float get_num = 0;
		int level_ = DataManager.Instance.gameData.Lab_Upgrade_Lv [45];
		get_num = instance.Get_Data_Lab_Value (45, level_) [0];
		return get_num;
	}

	/// <summary>
	/// Adds lab 4 and lab 24, each 1 per level: levels 5 and 3 give 8.
	/// </summary>
	public float Persent_Merge_Up ()
	{
		float result_ = 0;
		float per1_ = 0;
		float per2_ = 0;
		int te1_ = DataManager.Instance.gameData.Lab_Upgrade_Lv [4];
		per1_ = Get_Data_Lab_Value (4, te1_) [0];
		int te2_ = DataManager.Instance.gameData.Lab_Upgrade_Lv [24];
		per2_ = Get_Data_Lab_Value (24, te2_) [0];

		result_ = per1_ + per2_;
		return result_;
	}

	/// <summary>
	/// Also used as an index by Check_Rune_Inven_Empty, so every rune inventory array needs at
	/// least 50 entries.
	/// </summary>
	public int MAX_RUNE_INVEN ()
	{
		int numb_ = 49;
		return numb_;
	}

	public int MAX_LV_RUNE ()
	{
		int getnumb_ = 15;
		return getnumb_;
	}

	/// <summary>
	/// Rolls 1..100 and succeeds when the roll is at most the percent from
	/// Get_Rune_Upgrade_Persent. Star 3 at level 10 gives 70, so rolls 1..70 succeed. A percent of
	/// 0 or below never succeeds.
	/// </summary>
	public int Get_Success_Rune_Upgrade (int star_, int lv_)
	{
		int result_ = 0;
		int getper = UnityEngine.Random.Range (1, 101);
		int limit_per = 0;
		limit_per = Get_Rune_Upgrade_Persent (star_, lv_);

		if (getper <= limit_per) {
			result_ = 1;
		} else {
			result_ = 0;
		}
		return result_;
	}

	/// <summary>
	/// The percent falls by 1, 2, 3, 5 or 7 per level for stars 1 to 5. Level 0 is 100, a sure
	/// success. Star 5 at level 15 gives -5, which no roll meets, and an unknown star gives 0.
	/// </summary>
	public int Get_Rune_Upgrade_Persent (int star_, int lv_)
	{
		int result_ = 0;
		switch (star_) {
		case 1:		
			result_ = 100 - 1 * lv_;		
			break;
		case 2:	
			result_ = 100 - 2 * lv_;		
			break;
		case 3:	
			result_ = 100 - 3 * lv_;
			break;
		case 4:		
			result_ = 100 - 5 * lv_;
			break;
		case 5:	
			result_ = 100 - 7 * lv_;
			break;
		}
		return result_;
	}

	/// <summary>
	/// Skill 1 caps at 100 and skill 2 at 25. Skills 3 to 5 and any other index cap at 50.
	/// </summary>
	public int MAX_LV_SKILL (int skill_index_)
	{
		int get_max_ = 50;
		switch (skill_index_) {
		case 1:
			get_max_ = 100;
			break;
		case 2:
			get_max_ = 25;
			break;
		case 3:
			get_max_ = 50;
			break;
		case 4:
			get_max_ = 50;
			break;
		case 5:
			get_max_ = 50;
			break;
		}
		return get_max_;
	}

	public int MAX_MERGEMON_MATERIAL ()
	{
		int max_ = 11;
		return max_;
	}

	/// <summary>
	/// Only rarities 3, 4 and 5 give soul (10, 40 and 100). Every other rarity gives 0.
	/// </summary>
	public int Get_Soul_By_Rare (int rare_)
	{
		int get_ = 0;
		switch (rare_) {
		case 3:
			get_ = 10;	
			break;
		case 4:
			get_ = 40;	
			break;
		case 5:
			get_ = 100;	
			break;
		}
		return get_;
	}


	/// <summary>
	/// Starts from 30 × 60 = 1800 and subtracts the rush cooldown cut: labs 8 and 28 at levels 10
	/// and 0 give 1750. No lower bound is applied.
	/// </summary>
	public int MAX_TIME_FASTMOVE ()
	{
		int numb_ = 0;
		int raw_ = 30 * 60;
		int get_ = Get_Rush_Cooltime () * 1;
		numb_ = raw_ - get_;
		return numb_;
	}

	/// <summary>
	/// Base of 2 plus the rush ticket labs: labs 7 and 27 at levels 3 and 1 give 6.
	/// </summary>
	public int MAX_FASTMOVE_TICKET ()
	{
		int numb_ = 0;
		int raw_ = 2;
		int get_ = Get_Rush_Max () * 1;
		numb_ = raw_ + get_;
		return numb_;
	}

	public int GetData_FastMove_Stage ()
	{
		int stage_ = 0;
		int raw_ = 10 * 1;
		int get_ = Get_Rush_Stage () * 1; 
		stage_ = raw_ + get_;
		return stage_;
	}

	public int GetData_FastMove_Stage_Added ()
	{
		int stage_ = 0;
		int raw_ = 1 * 1;
		int get_ = Get_Rush_Added_Stage () * 1; 
		stage_ = raw_ + get_;
		return stage_;
	}

	/// <summary>
	/// The base stage plus a roll from 0 to the added amount, both included, capped at
	/// differencestage_. With stage 12 and added 3 the roll gives 12..15, and a difference of 14
	/// caps that at 12..14. A difference below the base returns the difference itself.
	/// </summary>
	public int GetData_FastMove_PlusStage (int differencestage_)
	{
		int stage_ = 0;
		int maxbonus_ = GetData_FastMove_Stage_Added ();
		stage_ = GetData_FastMove_Stage () + UnityEngine.Random.Range (0, maxbonus_ + 1);
		if (stage_ > differencestage_) {
			stage_ = differencestage_;
		}
		return stage_;
	}

	/// <summary>
	/// The ticket and tower timers are fixed: 5 × 60 = 300 for ticket 1 and 10 × 60 = 600 for the
	/// others.
	/// </summary>
	public int MAX_TIME_TICKET_1 ()
	{
		int numb_ = 5 * 60;

		return numb_;
	}

	public int MAX_TIME_TICKET_2 ()
	{
		int numb_ = 10 * 60;
		return numb_;
	}

	public int MAX_TIME_TICKET_3 ()
	{
		int numb_ = 10 * 60;
		return numb_;
	}

	public int MAX_TIME_TICKET_4 ()
	{
		int numb_ = 10 * 60;
		return numb_;
	}

	public int MAX_TICKET_1 ()
	{
		int getnumb_ = 2;
		return getnumb_;
	}

	public int MAX_TICKET_2 ()
	{
		int getnumb_ = 2;
		return getnumb_;
	}

	public int MAX_TICKET_3 ()
	{
		int getnumb_ = 1;
		return getnumb_;
	}

	public int MAX_TICKET_4 ()
	{
		int getnumb_ = 1;
		return getnumb_;
	}



	public int MAX_TIME_TOWER ()
	{
		int getnumb_ = 10 * 60;
		return getnumb_;
	}

	public int MAX_TICKET_TOWER ()
	{
		int getnumb_ = 2;
		return getnumb_;
	}

	/// <summary>
	/// Each star above 1 adds a quarter: star 1 gives 1, star 3 gives 1.5 and star 5 gives 2. Star
	/// 0 would give 0.75 and is lifted back to 1.
	/// </summary>
	public float Star_Plus_Damage (int star_)
	{
		float get_numb_ = 1;
		get_numb_ = 1 + 0.25f * (star_ - 1);
		if (star_ == 0) {
			get_numb_ = 1;
		}
		return get_numb_;
	}

	/// <summary>
	/// HP grows by half per star, so star 5 gives 3. Defense grows by a tenth, so star 5 gives 1.4.
	/// Star 0 is held at 1 in both.
	/// </summary>
	public float Star_Plus_Hp (int star_)
	{
		float get_numb_ = 1;
		get_numb_ = 1 + 0.5f * (star_ - 1);
		if (star_ == 0) {
			get_numb_ = 1f;
		}
		return get_numb_;
	}

	public float Star_Plus_Defense (int star_)
	{
		float get_numb_ = 1;
		get_numb_ = 1 + 0.1f * (star_ - 1);
		if (star_ == 0) {
			get_numb_ = 1;
		}
		return get_numb_;
	}


	/// <summary>
	/// The cap grows by 25 per star from 25 at star 1 to 125 at star 5. Star 0 shares 25, and
	/// unknown stars get 50.
	/// </summary>
	public int MAX_Lv_Mergemon_Rare (int star_)
	{
		int get_numb_ = 50;
		switch (star_) {
		case 0:
			get_numb_ = 25;
			break;
		case 1:
			get_numb_ = 25;
			break;
		case 2:
			get_numb_ = 50;
			break;
		case 3:
			get_numb_ = 75;
			break;
		case 4:
			get_numb_ = 100;
			break;
		case 5:
			get_numb_ = 125;
			break;
		}
		return get_numb_;
	}

	public int MAX_Lv_Mergemon_Normal ()
	{
		int get_numb_ = 25;
		return get_numb_;
	}

	public int MAX_Upgrade_Elemental_Stone ()
	{
		int get_numb_ = 200;
		return get_numb_;
	}

	/// <summary>
	/// Normal level-up cost grows linearly: level 9 costs 100.
	/// </summary>
	public double Get_Price_Lvup_Mergemon_Normal (int lv_)
	{
		double result_ = 0;
		result_ = 10 + 10 * lv_;
		
		return result_;
	}

	/// <summary>
	/// Rare level-up cost grows with the square: level 10 costs 1010. The upgrade cost just below
	/// uses 7 × lv², so level 10 costs 710.
	/// </summary>
	public double Get_Price_Lvup_Mergemon_Rare (int lv_)
	{
		double result_ = 0;
		result_ = 10 + 10 * lv_ * lv_;
		
		return result_;
	}

	public double Get_Price_Upgrade_Mergemon_Rare (int lv_)
	{
		double result_ = 0;
		result_ = 10 + 7 * lv_ * lv_;
		return result_;
	}

	/// <summary>
	/// Three costs per star, 1 to 5. Any other star returns an array of zeros.
	/// </summary>
	public double[] Get_Need_Price_Evolution (int star_)
	{
		double[] get_numb_ = new double[3];
		switch (star_) {
		case 1:
			get_numb_ [0] = 1;
			get_numb_ [1] = 10;
			get_numb_ [2] = 3000;
			break;
		case 2:
			get_numb_ [0] = 4;
			get_numb_ [1] = 50;
			get_numb_ [2] = 100000;
			break;
		case 3:
			get_numb_ [0] = 8;
			get_numb_ [1] = 250;
			get_numb_ [2] = 3000000;
			break;
		case 4:
			get_numb_ [0] = 16;
			get_numb_ [1] = 1000;
			get_numb_ [2] = 10000000;
			break;
		case 5:
			get_numb_ [0] = 16;
			get_numb_ [1] = 5000;
			get_numb_ [2] = 100000000;
			break;
		}
		return get_numb_;
	}

	/// <summary>
	/// A multiplier that starts at 1 and adds the rune, skin and collection percentages: rune 15
	/// and collection 5 give 1.2.
	/// </summary>
	public float Total_Attack_Speed_MMR (int mm_index_)
	{
		float get_numb_ = 1;
		int f1 = Rune_Attack_Speed_Per (mm_index_);
		int f2 = Skin_ATK_Speed_Per ();
		int f3 = GetData_SkinCL_Added_As_All ();
		get_numb_ = 1 + (f1 * 0.01f) + (f2 * 0.01f) + (f3 * 0.01f);
		return get_numb_;
	}

	/// <summary>
	/// Reads the saved level and grade and delegates. The _By_Lv form lets callers work out other
	/// levels or stars without changing save data.
	/// </summary>
	public int Total_Damage_MMR (int mm_index_)
	{
		int get_numb_ = 0;
		int mm_lv_ = DataManager.Instance.gameData.MergeMon_Lv [mm_index_];
		int star_ = DataManager.Instance.gameData.MergeMon_Grade [mm_index_];
		get_numb_ = Total_Damage_MMR_By_Lv (mm_index_, mm_lv_, star_);
		
		return get_numb_;
	}

	/// <summary>
	/// Base damage is the table damage grown by level and star. For table damage 330 at level 33
	/// and star 3: 330 + 330 × 33 / 33 = 660, times 1.5 = 990. An upgrade level of 10 then adds
	/// (int)(990 × 0.06) = 59.
	/// </summary>
	public int Total_Damage_MMR_By_Lv (int mm_index_, int mm_lv_, int star_)
	{
		int get_numb_ = 0;

		// The element of the row picks the elemental passive and the per-element skin collection
		// slot.
		int f1 = DataTableManager.Instance.refMergemon [mm_index_].MM_ELEMENTAL;
	
		int result_2 = mm_lv_;
		int result_f2 = Get_Damage_By_Lv_Star_ (mm_index_, result_2, star_);

		float result_3 = Get_Plus_Damage_Persent_By_Upgrade (mm_index_) * 0.01f;

		float result_6 = Rune_Damage_Per (mm_index_) * 0.01f;
		int result_7 = Rune_Damage_Plus (mm_index_);

		float result_99 = Skin_Damge_Per () * 0.01f;

		float result_8 = Elemental_Damage_Per (f1) * 0.01f;
		float result_9 = Elemental_Damage_Per_Mergemon_PE (f1) * 0.01f;

		float result_10 = Training_Book_Damage_Per () * 0.01f;
		float result_11 = GetData_SkinCL_Added_Damage_Elemental (f1) * 0.01f;
		float result_12 = GetData_SkinCL_Added_Damage_All () * 0.01f;
		// The tank passive is the one bonus that appears in damage but not in HP or defense.
		float result_13 = GetData_Tank_Passive_Damage () * 0.01f;
	
		// Every bonus is a percentage of the star and level base result_f2, truncated to int on
		// its own, so bonuses add together and never compound. Rune flat damage (result_7) adds
		// as is, as HP and defense add their flat rune value.
		get_numb_ = 
			result_f2 
			+ (int)(result_f2 * result_3) 

			+ (int)(result_f2 * result_6) 
			+ result_7 
	
			+ (int)(result_f2 * result_99) 

			+ (int)(result_f2 * result_8) 
			+ (int)(result_f2 * result_9) 

			+ (int)(result_f2 * result_10) 
			+ (int)(result_f2 * result_11)
			+ (int)(result_f2 * result_12)
			+ (int)(result_f2 * result_13)
			;
		
		return get_numb_;
	}

	/// <summary>
	/// Unlike damage and defense, HP stays a double, and its percentage bonuses are not truncated
	/// to int.
	/// </summary>
	public double Total_Hp_MMR (int mm_index_)
	{
		double get_numb_ = 0;

		int mm_lv_ = DataManager.Instance.gameData.MergeMon_Lv [mm_index_];
		int star_ = DataManager.Instance.gameData.MergeMon_Grade [mm_index_];
		get_numb_ = Total_Hp_MMR_By_Lv (mm_index_, mm_lv_, star_);
		
		return get_numb_;
	}

	/// <summary>
	/// Table HP 1000 at level 66 gives 1000 + 1000 × 66 / 33 = 3000. Star 2 (×1.5) gives 4500, and
	/// a 10% collection bonus adds 450. Every percentage applies to that 4500, not to a running
	/// total.
	/// </summary>
	public double Total_Hp_MMR_By_Lv (int mm_index_, int mm_lv_, int star_)
	{
		double get_numb_ = 0;
		int f1 = DataTableManager.Instance.refMergemon [mm_index_].MM_ELEMENTAL;

		int result_2 = mm_lv_;
		double result_f2 = Get_Hp_By_Lv_Star_ (mm_index_, result_2, star_);
		float result_3 = Get_Plus_Hp_Persent_By_Upgrade (mm_index_) * 0.01f;

		float result_6 = Rune_Hp_Per (mm_index_) * 0.01f;
		int result_7 = Rune_Hp_Plus (mm_index_);
		float result_99 = Skin_Hp_Per () * 0.01f;

		float result_8 = Elemental_Hp_Per (f1) * 0.01f;
		float result_9 = Elemental_Hp_Per_Mergemon_PE (f1) * 0.01f;

		float result_10 = Training_Book_Hp_Per () * 0.01f;
		float result_11 = GetData_SkinCL_Added_Hp_Elemental (f1) * 0.01f;
		float result_12 = GetData_SkinCL_Added_Hp_All () * 0.01f;
	
		get_numb_ = 
			result_f2 
			+ (result_f2 * result_3) 

			+ (result_f2 * result_6) 
			+ result_7 

			+ (result_f2 * result_99) 

			+ (result_f2 * result_8) 
			+ (result_f2 * result_9) 

			+ (result_f2 * result_10) 
			+ (result_f2 * result_11) 
			+ (result_f2 * result_12) 
			;
		return get_numb_;
	}

	public int Total_Defense_MMR (int mm_index_)
	{
		int get_numb_ = 0;

		int mm_lv_ = DataManager.Instance.gameData.MergeMon_Lv [mm_index_];
		int star_ = DataManager.Instance.gameData.MergeMon_Grade [mm_index_];
		
		get_numb_ = Total_Defense_MMR_By_Lv (mm_index_, mm_lv_, star_);
		
		
		return get_numb_;
	}

	/// <summary>
	/// Defense uses the same shape as damage, with truncated terms. It has no training book or tank
	/// term.
	/// </summary>
	public int Total_Defense_MMR_By_Lv (int mm_index_, int mm_lv_, int star_)
	{
		int get_numb_ = 0;
		int f1 = DataTableManager.Instance.refMergemon [mm_index_].MM_ELEMENTAL;

		int result_2 = mm_lv_;
		int result_f2 = Get_Defense_By_Lv_Star_ (mm_index_, result_2, star_);
		float result_3 = Get_Plus_Defense_Persent_By_Upgrade (mm_index_) * 0.01f;

		float result_6 = Rune_Defense_Per (mm_index_) * 0.01f;
		int result_7 = Rune_Defense_Plus (mm_index_);
		float result_99 = Skin_Defense_Per () * 0.01f;

		float result_8 = Elemental_Defense_Per (f1) * 0.01f;
		float result_9 = Elemental_Defense_Per_Mergemon_PE (f1) * 0.01f;

		float result_10 = GetData_SkinCL_Added_Defense_Elemental (f1) * 0.01f;
		float result_11 = GetData_SkinCL_Added_Def_All () * 0.01f;
	
		get_numb_ = 
			result_f2 
			+ (int)(result_f2 * result_3) 

			+ (int)(result_f2 * result_6) 
			+ result_7 

			+ (int)(result_f2 * result_99) 

			+ (int)(result_f2 * result_8) 
			+ (int)(result_f2 * result_9) 

			+ (int)(result_f2 * result_10) 
			+ (int)(result_f2 * result_11) 
			;
		
		return get_numb_;
	}

	/// <summary>
	/// Crit chance is a plain sum of percentages with no base multiplier: 5 by default, plus 0.06
	/// per upgrade level (50 levels add 3), plus runes, training books and collections.
	/// </summary>
	public float Total_Cri_Per_MMR (int mm_index_)
	{
		float get_numb_ = 0;
		
		get_numb_ = Default_Cri_Per () + Get_Plus_Cri_Per_Persent_By_Upgrade (mm_index_) + Rune_Cri_Per_Per (mm_index_)
		+ Training_Book_CriPer_Per ()
		+ GetData_SkinCL_Added_Cri_Per_All () ;

		return get_numb_;
	}

	/// <summary>
	/// Crit damage starts at 50 and adds 0.12 per upgrade level, then rune, book and collection
	/// percentages.
	/// </summary>
	public float Total_Cri_Dam_MMR (int mm_index_)
	{
		float get_numb_ = 0;
		get_numb_ = Default_Cri_Dam () + Get_Plus_Cri_Dam_Persent_By_Upgrade (mm_index_) + Rune_Cri_Dam_Per (mm_index_)
		+ Training_Book_CriDam_Per ()
		+ GetData_SkinCL_Added_Cri_Dam_All ();
		return get_numb_;
	}

	/// <summary>
	/// True damage is 10 plus 0.06 per upgrade level, with no rune or collection term.
	/// </summary>
	public float Total_True_Dam_MMR (int mm_index_)
	{
		float get_numb_ = 0;
		get_numb_ = Default_True_Dam () + Get_Plus_True_Dam_Persent_By_Upgrade (mm_index_);
	
		return get_numb_;
	}

	/// <summary>
	/// Adds collection slot 22 to Skin_Gold_Per, which returns 0, so only completed collections
	/// raise the drop bonus.
	/// </summary>
	public float Total_Get_Gold_Per ()
	{
		float get_numb_ = 0;
		
		get_numb_ = GetData_SkinCL_Added_Get_Gold_All () + Skin_Gold_Per ();
		
		return get_numb_;
	}

	public float Total_Get_Item_Per ()
	{
		float get_numb_ = 0;
		
		get_numb_ = GetData_SkinCL_Added_Get_Item_All () + Skin_Item_Per ();
		
		return get_numb_;
	}

	/// <summary>
	/// Gems from a book entry by the mergemon's rarity: 5, 7, 10, 25 and 50. Any other rarity gives
	/// 10. The trainer version below uses the same scale on the skin's B_STAR.
	/// </summary>
	public int Get_Gem_Book_by_mm_index (int index_)
	{
		int get_numb = 10;
		int star_ = DataTableManager.Instance.refMergemon [index_].MM_RARE;
		switch (star_) {
		case 1:
			get_numb = 5;	
			break;
		case 2:
			get_numb = 7;	
			break;
		case 3:
			get_numb = 10;	
			break;
		case 4:
			get_numb = 25;	
			break;
		case 5:
			get_numb = 50;	
			break;
		}
		return get_numb;
	}

	public int Get_Gem_Book_by_Trainer_index (int index_)
	{
		int get_numb = 10;
		int star_ = DataTableManager.Instance.refSkin [index_].B_STAR;
		switch (star_) {
		case 1:
			get_numb = 5;	
			break;
		case 2:
			get_numb = 7;	
			break;
		case 3:
			get_numb = 10;	
			break;
		case 4:
			get_numb = 25;	
			break;
		case 5:
			get_numb = 50;	
			break;
		}
		return get_numb;
	}

	/// <summary>
	/// With a spread of 2, rolls 1..5 give max_, 6..30 give max_ - 1 and the rest give min_ (5%,
	/// 25% and 70%). With a spread of 1, 5% gives max_. Any other spread always returns min_.
	/// </summary>
	public int Get_Rune_Star_By_min_max (int min_, int max_)
	{
		int get_numb = min_;
		int result_ = UnityEngine.Random.Range (1, 101);
		if (max_ - min_ == 2) {
			if (result_ <= 5) {
				get_numb = max_;
			} else if (5 < result_ && result_ <= 30) {
				get_numb = max_ - 1;
			} else {
				get_numb = min_;
			}
		} else if (max_ - min_ == 1) {
			if (result_ <= 5) {
				get_numb = max_;
			} else {
				get_numb = min_;
			}
		}
		return get_numb;
	}

	/// <summary>
	/// Stacks cumulative bands from grade 5 down over a float roll 0..100. For star 1 the bands are
	/// 5, 15, 35 and 75, so grade 1 takes the remaining 25%. R1 is fetched but grade 1 only ever
	/// gets what is left.
	/// </summary>
	public int Get_Rune_Grade (int star_)
	{
		int get_numb = 1;

		float result_ = UnityEngine.Random.Range (0, 100.0f);
		float R5 = Get_Rune_Grade_Persent (star_, 5);
		float R4 = Get_Rune_Grade_Persent (star_, 4);
		float R3 = Get_Rune_Grade_Persent (star_, 3);
		float R2 = Get_Rune_Grade_Persent (star_, 2);
		float R1 = Get_Rune_Grade_Persent (star_, 1);
	
		if (result_ <= R5) {
			get_numb = 5;
		} else if (R5 < result_ && result_ <= (R5 + R4)) {
			get_numb = 4;
		} else if ((R5 + R4) < result_ && result_ <= (R5 + R4 + R3)) {
			get_numb = 3;
		} else if ((R5 + R4 + R3) < result_ && result_ <= (R5 + R4 + R3 + R2)) {
			get_numb = 2;
		} else {
			get_numb = 1;
		}

		return get_numb;
	}

	/// <summary>
	/// Weights per star and grade. An unknown star keeps 10 for every grade, which makes grade 1
	/// take 60% in Get_Rune_Grade.
	/// </summary>
	public float Get_Rune_Grade_Persent (int star_, int grade_)
	{
		float result_ = 10;
		switch (star_) {
		case 1:
			switch (grade_) {
			case 1:
				result_ = 1;
				break;
			case 2:
				result_ = 40;
				break;
			case 3:
				result_ = 20;
				break;
			case 4:
				result_ = 10;
				break;
			case 5:
				result_ = 5;
				break;
			}
			break;
		case 2:
			switch (grade_) {
			case 1:
				result_ = 1;
				break;
			case 2:
				result_ = 30;
				break;
			case 3:
				result_ = 16;
				break;
			case 4:
				result_ = 8;
				break;
			case 5:
				result_ = 4;
				break;
			}
			break;
		case 3:
			switch (grade_) {
			case 1:
				result_ = 1;
				break;
			case 2:
				result_ = 25;
				break;
			case 3:
				result_ = 12;
				break;
			case 4:
				result_ = 6;
				break;
			case 5:
				result_ = 3;
				break;
			}
			break;
		case 4:
			switch (grade_) {
			case 1:
				result_ = 1;
				break;
			case 2:
				result_ = 20;
				break;
			case 3:
				result_ = 8;
				break;
			case 4:
				result_ = 5;
				break;
			case 5:
				result_ = 2;
				break;
			}
			break;
		case 5:
			switch (grade_) {
			case 1:
				result_ = 1;
				break;
			case 2:
				result_ = 15;
				break;
			case 3:
				result_ = 10;
				break;
			case 4:
				result_ = 4;
				break;
			case 5:
				result_ = 1;
				break;
			}
			break;
		}
		return result_;
	}

	/// <summary>
	/// Draws random indices 1..MAX_RUNE_INDEX and keeps the first row matching both star and type.
	/// Once matched, no further draws are made, though the loop still counts to 9999. If 9999 draws
	/// never match, the result stays 1.
	/// </summary>
	public int Get_Rune_Index_By_Star_Type (int star_, int type_)
	{
		int result_ = 1;
		bool check_ = false;
		int get_index_ = 1;
		for (int limit = 1; limit < 10000; limit++) {
			if (!check_) {
				get_index_ = UnityEngine.Random.Range (1, MAX_RUNE_INDEX + 1);
				if (DataTableManager.Instance.refRune [get_index_].R_STAR == star_ && DataTableManager.Instance.refRune [get_index_].R_TYPE == type_) {
					check_ = true;
					result_ = get_index_;
				}
			}
				
		}
		return result_;
	}

	/// <summary>
	/// Same search with grade added. Rarer combinations need more draws, and a combination no row
	/// holds returns 1.
	/// </summary>
	public int Get_Rune_Index_By_Star_Type_Grade (int star_, int type_, int grade_)
	{
		int result_ = 1;
		bool check_ = false;
		int get_index_ = 1;
		for (int limit = 1; limit < 10000; limit++) {
			if (!check_) {
				get_index_ = UnityEngine.Random.Range (1, MAX_RUNE_INDEX + 1);
				if (DataTableManager.Instance.refRune [get_index_].R_STAR == star_ 
					&& DataTableManager.Instance.refRune [get_index_].R_TYPE == type_
					&& DataTableManager.Instance.refRune [get_index_].R_GRADE == grade_) {
					check_ = true;
					result_ = get_index_;
				}
			}
		}
		return result_;
	}

	/// <summary>
	/// Looks only at slot MAX_RUNE_INVEN() of each of the four inventories. It returns true when
	/// that slot holds 0 in all four.
	/// </summary>
	public bool Check_Rune_Inven_Empty ()
	{
		bool result_ = true;
		if (DataManager.Instance.gameData.Inven_Rune_Index_Type_1 [MAX_RUNE_INVEN ()] != 0) {
			result_ = false;
		}
		if (DataManager.Instance.gameData.Inven_Rune_Index_Type_2 [MAX_RUNE_INVEN ()] != 0) {
			result_ = false;
		}
		if (DataManager.Instance.gameData.Inven_Rune_Index_Type_3 [MAX_RUNE_INVEN ()] != 0) {
			result_ = false;
		}
		if (DataManager.Instance.gameData.Inven_Rune_Index_Type_4 [MAX_RUNE_INVEN ()] != 0) {
			result_ = false;
		}
		return result_;
	}

	/// <summary>
	/// Returns the first slot from 1 upward that holds 0 in the chosen inventory. Slot 0 is never
	/// checked, so 0 means no free slot or a type outside 1..4.
	/// </summary>
	public int Check_Rune_Inven_Empty_Place (int type_)
	{
		int get_numb = 0;
		bool check_ = false;
		switch (type_) {
		case 1:
			for (int i = 1; i < DataManager.Instance.gameData.Inven_Rune_Index_Type_1.Length; i++) {
				if (DataManager.Instance.gameData.Inven_Rune_Index_Type_1 [i] == 0 && !check_) {
					check_ = true;
					get_numb = i;
				}
			}	
			break;
		case 2:
			for (int i = 1; i < DataManager.Instance.gameData.Inven_Rune_Index_Type_2.Length; i++) {
				if (DataManager.Instance.gameData.Inven_Rune_Index_Type_2 [i] == 0 && !check_) {
					check_ = true;
					get_numb = i;
				}
			}	
			break;
		case 3:
			for (int i = 1; i < DataManager.Instance.gameData.Inven_Rune_Index_Type_3.Length; i++) {
				if (DataManager.Instance.gameData.Inven_Rune_Index_Type_3 [i] == 0 && !check_) {
					check_ = true;
					get_numb = i;
				}
			}	
			break;
		case 4:
			for (int i = 1; i < DataManager.Instance.gameData.Inven_Rune_Index_Type_4.Length; i++) {
				if (DataManager.Instance.gameData.Inven_Rune_Index_Type_4 [i] == 0 && !check_) {
					check_ = true;
					get_numb = i;
				}
			}	
			break;
		}
		return get_numb;
	}

	/// <summary>
	/// Counts owned entries over the whole MergeMon_Bool array from index 1.
	/// Check_Now_Mergemon_Book stops at MAX_MERGEMON_INDEX instead.
	/// </summary>
	public int Check_Book_Mergemon_On_numb ()
	{
		int get_numb = 0;
		for (int i = 1; i < DataManager.Instance.gameData.MergeMon_Bool.Length; i++) {
			if (DataManager.Instance.gameData.MergeMon_Bool [i]) {
				get_numb++;
			}
		}
		return get_numb;
	}

	public int Check_Book_Skin_On_numb ()
	{
		int get_numb = 0;
		for (int i = 1; i < DataManager.Instance.gameData.Trainer_Bool.Length; i++) {
			if (DataManager.Instance.gameData.Trainer_Bool [i]) {
				get_numb++;
			}
		}
		return get_numb;
	}

	public float Default_Cri_Per ()
	{
		float default_cri_per_ = 5.0f;
		return default_cri_per_;
	}

	public float Default_Cri_Dam ()
	{
		float default_cri_dam_ = 50;
		return default_cri_dam_;
	}

	public float Default_True_Dam ()
	{
		float get_true_dam_ = 10.0f;
		return get_true_dam_;
	}


	/// <summary>
	/// Grows the table damage by level, then applies the star multiplier and truncates: 660 at star
	/// 2 gives (int)(660 × 1.25) = 825.
	/// </summary>
	public int Get_Damage_By_Lv_Star_ (int index_, int lv_, int star_)
	{
		int getdam = 0;
		float limit_1 = Star_Plus_Damage (star_);
		int fulldam = Get_Damage_By_Lv (index_, lv_);

		getdam = (int)(fulldam * limit_1);

		return getdam;
	}

	public int Get_Damage_By_Lv (int index_, int lv_)
	{
		int getdam = 0;

		int raw = DataTableManager.Instance.refMergemon [index_].MM_DAMAGE;
		getdam = Get_Damage_Up_By_Lv (raw, lv_);

		return getdam;
		
	}

	/// <summary>
	/// Multiplies before the int division so small values keep precision: 100 at level 10 gives 100
	/// + 1000 / 33 = 130. The product dam_ × lv_ is computed in int.
	/// </summary>
	public int Get_Damage_Up_By_Lv (int dam_, int lv_)
	{
		int get_dam = 0;
		get_dam = dam_ + (dam_ * lv_ / 33); 
		return get_dam;
	}

	/// <summary>
	/// Each upgrade stat has its own saved array: Plus_1 damage, Plus_2 HP, Plus_3 crit chance,
	/// Plus_4 defense, Plus_5 crit damage and Plus_6 true damage. Damage, HP and defense give 0.6
	/// per level.
	/// </summary>
	public float Get_Plus_Damage_Persent_By_Upgrade (int index_)
	{
		float get_dam = 0;
		int mm_plus_up = DataManager.Instance.gameData.MergeMon_Plus_1 [index_];
		get_dam = Get_Plus_Damage_Persent_By_Lv (mm_plus_up);
		
		return get_dam;
	}

	public float Get_Plus_Damage_Persent_By_Lv (int lv_)
	{
		float get_dam = 0;
		get_dam = 0.6f * lv_;
		
		return get_dam;
	}

	public double Get_Hp_By_Lv_Star_ (int index_, int lv_, int star_)
	{
		double get_hp = 0;
		float limit_1 = Star_Plus_Hp (star_);
		double fullhp = Get_Hp_By_Lv (index_, lv_);
	
		get_hp = fullhp * limit_1;
		
		return get_hp;
	}

	public double Get_Hp_By_Lv (int index_, int lv_)
	{
		double get_hp = 0;
		
		int raw = DataTableManager.Instance.refMergemon [index_].MM_HP;
		
		get_hp = Get_Hp_Up_By_Lv (raw, lv_);
		
		return get_hp;
	}
	
	/// <summary>
	/// The division is integer even though a double is returned: HP 100 at level 10 gives exactly
	/// 130, not 130.3.
	/// </summary>
	public double Get_Hp_Up_By_Lv (int hp_, int lv_)
	{
		double get_hp = 0;
		get_hp = hp_ + (hp_ * lv_ / 33); 
		return get_hp;
	}

	public float Get_Plus_Hp_Persent_By_Upgrade (int index_)
	{
		float get_hp = 0;
		int mm_plus_up = DataManager.Instance.gameData.MergeMon_Plus_2 [index_];

		get_hp = Get_Plus_Hp_Persent_By_Lv (mm_plus_up);
		return get_hp;
	}
	
	public float Get_Plus_Hp_Persent_By_Lv (int lv_)
	{
		float get_hp = 0;
		get_hp = 0.6f * lv_;
		return get_hp;
	}

	public int Get_Defense_By_Lv_Star_ (int index_, int lv_, int star_)
	{
		int get_def = 0;
		float limit_1 = Star_Plus_Defense (star_);
		int fulldef = Get_Defense_By_Lv (index_, lv_);
		
		get_def = (int)(fulldef * limit_1);
		
		return get_def;
	}

	public int Get_Defense_By_Lv (int index_, int lv_)
	{
		int get_def = 0;
		
		int raw = DataTableManager.Instance.refMergemon [index_].MM_DEFENSE;
		
		get_def = Get_Defense_Up_By_Lv (raw, lv_);

		return get_def;
		
	}	
	
	public int Get_Defense_Up_By_Lv (int def_, int lv_)
	{
		int get_def = 0;
		get_def = def_ + (def_ * lv_ / 33); 
		return get_def;
	}
	
	public float Get_Plus_Defense_Persent_By_Upgrade (int index_)
	{
		float get_def = 0;
		int mm_plus_up = DataManager.Instance.gameData.MergeMon_Plus_4 [index_];
		
		get_def = Get_Plus_Defense_Persent_By_Lv (mm_plus_up);
		
		return get_def;
	}
	
	public float Get_Plus_Defense_Persent_By_Lv (int lv_)
	{
		float get_def = 0;
		get_def = 0.6f * lv_;
		return get_def;
	}


	public float Get_Plus_True_Dam_Persent_By_Upgrade (int index_)
	{
		float get_true_dam = 0;
		int mm_plus_up = DataManager.Instance.gameData.MergeMon_Plus_6 [index_];
		
		get_true_dam = Get_Plus_TrueDam_Persent_By_Lv (mm_plus_up);
		
		return get_true_dam;
	}

	/// <summary>
	/// True damage and crit chance give 0.06 per level, and crit damage gives 0.12: 25 levels add
	/// 1.5 or 3.
	/// </summary>
	public float Get_Plus_TrueDam_Persent_By_Lv (int lv_)
	{
		float get_dam = 0;
		get_dam = 0.06f * lv_;
		
		return get_dam;
	}

	public float Get_Plus_Cri_Per_Persent_By_Upgrade (int index_)
	{
		float get_cri_per = 0;
		int mm_plus_up = DataManager.Instance.gameData.MergeMon_Plus_3 [index_];
		
		get_cri_per = Get_Plus_Cri_Per_Persent_By_Lv (mm_plus_up);
		
		return get_cri_per;
	}
	
	public float Get_Plus_Cri_Per_Persent_By_Lv (int lv_)
	{
		float get_cri_per = 0;
		get_cri_per = 0.06f * lv_;
		
		return get_cri_per;
	}


	public float Get_Plus_Cri_Dam_Persent_By_Upgrade (int index_)
	{
		float get_cri_dam = 0;
		int mm_plus_up = DataManager.Instance.gameData.MergeMon_Plus_5 [index_];
		
		get_cri_dam = Get_Plus_Cri_Dam_Persent_By_Lv (mm_plus_up);
		
		return get_cri_dam;
	}
	
	public float Get_Plus_Cri_Dam_Persent_By_Lv (int lv_)
	{
		float get_cri_dam = 0;
		get_cri_dam = 0.12f * lv_;
		return get_cri_dam;
	}

	/// <summary>
	/// Counts the normal slots holding this mergemon index. Passing 0 counts the slots that hold 0.
	/// </summary>
	public int Check_Have_Normal_Mergemon (int index_mm_)
	{
		int Get_Numb_ = 0;
		for (int i = 0; i < DataManager.Instance.gameData.Index_MM_Normal.Length; i++) {
			if (DataManager.Instance.gameData.Index_MM_Normal [i] == index_mm_) {
				Get_Numb_++;
			}
		}
		return Get_Numb_;
	}

	/// <summary>
	/// Sums only damage over the first six rare slots, skipping slots holding 0. Index_MM_Rare
	/// needs at least six entries.
	/// </summary>
	public double Check_Now_Team_Power ()
	{
		double Get_Numb_ = 0;
		for (int i = 0; i < 6; i++) {
			int mm_index_ = DataManager.Instance.gameData.Index_MM_Rare [i];
			if (mm_index_ != 0) {
				Get_Numb_ += Total_Damage_MMR (mm_index_);
			}
		}
		return Get_Numb_;
	}

	/// <summary>
	/// Base of 10 plus labs 2 and 22: levels 3 and 1 give 14.
	/// </summary>
	public int Now_Max_Egg ()
	{
		int Get_Numb = 0;
		int start_numb = 10; 
		int lv_1 = DataManager.Instance.gameData.Lab_Upgrade_Lv [2];
		int get_numb_1 = (int)Get_Data_Lab_Value (2, lv_1) [0];
		int lv_2 = DataManager.Instance.gameData.Lab_Upgrade_Lv [22];
		int get_numb_2 = (int)Get_Data_Lab_Value (22, lv_2) [0];
		Get_Numb = start_numb + get_numb_1 + get_numb_2;
		return Get_Numb;
	}

	/// <summary>
	/// Base of 10 plus labs 1 and 21 at 1 per level.
	/// </summary>
	public int Now_Max_Normal_Mergemon ()
	{
		int Get_Numb = 0;
		int start_numb = 10; 
		int lv_1 = DataManager.Instance.gameData.Lab_Upgrade_Lv [1];
		int get_numb_1 = (int)Get_Data_Lab_Value (1, lv_1) [0];
		int lv_2 = DataManager.Instance.gameData.Lab_Upgrade_Lv [21];
		int get_numb_2 = (int)Get_Data_Lab_Value (21, lv_2) [0];
		Get_Numb = start_numb + get_numb_1 + get_numb_2;
		return Get_Numb;
	}

	/// <summary>
	/// Base of 1 plus labs 0 and 20 at 1 per level.
	/// </summary>
	public int Now_Max_Rare_Mergemon ()
	{
		int Get_Numb = 0;
		int start_numb = 1; 
		int lv_1 = DataManager.Instance.gameData.Lab_Upgrade_Lv [0];
		int get_numb_1 = (int)Get_Data_Lab_Value (0, lv_1) [0];
		int lv_2 = DataManager.Instance.gameData.Lab_Upgrade_Lv [20];
		int get_numb_2 = (int)Get_Data_Lab_Value (20, lv_2) [0];
		Get_Numb = start_numb + get_numb_1 + get_numb_2;
		return Get_Numb;
	}

	/// <summary>
	/// 4 minus 0.05 per level of labs 3 and 23: levels 20 and 20 give 2. Only results at or below 0
	/// become 1, so a small positive result such as 0.5 is kept.
	/// </summary>
	public float Now_Make_Time_Egg ()
	{
		float Get_Numb = 6;
		float start_numb = 4; 
		int lv_1 = DataManager.Instance.gameData.Lab_Upgrade_Lv [3];
		float get_numb_1 = Get_Data_Lab_Value (3, lv_1) [0];
		int lv_2 = DataManager.Instance.gameData.Lab_Upgrade_Lv [23];
		float get_numb_2 = Get_Data_Lab_Value (23, lv_2) [0];
		Get_Numb = start_numb - get_numb_1 - get_numb_2;
		if (Get_Numb <= 0f) {
			Get_Numb = 1;
		}
		return Get_Numb;
	}


	/// <summary>
	/// 60 minus 0.5 per level of labs 5 and 25: levels 20 and 20 give 40. It gets the same floor as
	/// the egg time, and the merge timer below uses labs 6 and 26.
	/// </summary>
	public float Time_Auto_Build_Egg ()
	{
		float Get_Numb = 60;
		float start_numb = 60; 
		int lv_1 = DataManager.Instance.gameData.Lab_Upgrade_Lv [5];
		float get_numb_1 = Get_Data_Lab_Value (5, lv_1) [0];
		int lv_2 = DataManager.Instance.gameData.Lab_Upgrade_Lv [25];
		float get_numb_2 = Get_Data_Lab_Value (25, lv_2) [0];
		Get_Numb = start_numb - get_numb_1 - get_numb_2;
		if (Get_Numb <= 0f) {
			Get_Numb = 1;
		}
		return Get_Numb;
	}

	public float Time_Auto_Merge ()
	{
		float Get_Numb = 60;
		float start_numb = 60; 
		int lv_1 = DataManager.Instance.gameData.Lab_Upgrade_Lv [6];
		float get_numb_1 = Get_Data_Lab_Value (6, lv_1) [0];
		int lv_2 = DataManager.Instance.gameData.Lab_Upgrade_Lv [26];
		float get_numb_2 = Get_Data_Lab_Value (26, lv_2) [0];
		Get_Numb = start_numb - get_numb_1 - get_numb_2;
		if (Get_Numb <= 0f) {
			Get_Numb = 1;
		}
		return Get_Numb;
	}

	/// <summary>
	/// Adds all six upgrade levels for one mergemon, the same six arrays the stat methods read one
	/// at a time.
	/// </summary>
	public int Get_Plus_All (int mon_index_)
	{
		int numb_ = 0;
		int plus1 = DataManager.Instance.gameData.MergeMon_Plus_1 [mon_index_];
		int plus2 = DataManager.Instance.gameData.MergeMon_Plus_2 [mon_index_];
		int plus3 = DataManager.Instance.gameData.MergeMon_Plus_3 [mon_index_];
		int plus4 = DataManager.Instance.gameData.MergeMon_Plus_4 [mon_index_];
		int plus5 = DataManager.Instance.gameData.MergeMon_Plus_5 [mon_index_];
		int plus6 = DataManager.Instance.gameData.MergeMon_Plus_6 [mon_index_];
		
		numb_ = plus1 + plus2 + plus3 + plus4 + plus5 + plus6;
		return numb_;
	}

	/// <summary>
	/// Passes damage_ through Get_Damage_With_Type. Results at or below 0 are raised to 1, so a
	/// 0-damage hit still deals 1.
	/// </summary>
	public double Get_Damage_With_Defense (int shot_type, int hit_type, double damage_, double defense_, float truedam_)
	{
		double result_ = 0;

		double temp_ = 0;

		double mydam = Get_Damage_With_Type (shot_type, hit_type, damage_);
		temp_ = mydam;
		if (temp_ <= 0) {
			temp_ = 1;
		}
		result_ = temp_;
		return result_;
	}

	/// <summary>
	/// Scales by persent out of 100. With persent at 100, 250 returns 250.
	/// </summary>
	public double Get_Damage_With_Type (int shot_type, int hit_type, double damage_)
	{
		double result_ = 0;
		int persent = 100;
		result_ = damage_ * persent / 100;
		return result_;
	}

	/// <summary>
	/// Weights out of 10000 for stars 3 to 5 sum to exactly 10000. Stars 1 and 2 weigh 0 and are
	/// not drawn.
	/// </summary>
	public int Get_Persent_Draw_Mergemon_Normal (int Star_)
	{
		int add_ = 0;
		switch (Star_) {
		case 1:
			add_ = 0;
			break;
		case 2:
			add_ = 0;
			break;
		case 3:
			add_ = 9200;
			break;
		case 4:
			add_ = 700;
			break;
		case 5:
			add_ = 100;
			break;
		}
		return add_;
	}

	public int Draw_Rare_Normal ()
	{
		int get_rare = 3;
		int get_per = UnityEngine.Random.Range (1, 100 * 100 + 1);

		int Rare5 = Get_Persent_Draw_Mergemon_Normal (5);
		int Rare4 = Get_Persent_Draw_Mergemon_Normal (4);

		// Cumulative bands out of 10000: Rare5 is 100 and Rare4 is 700, so a roll of 1..100 gives
		// 5, 101..800 gives 4 and everything else gives 3, for 1%, 7% and 92%.
		if (get_per <= Rare5) {
			get_rare = 5;
		} else if (Rare5 < get_per && get_per <= Rare4 + Rare5) {
			get_rare = 4;
		} else {
			get_rare = 3;
		}

		return get_rare;
	}

	/// <summary>
	/// The int top is excluded, so normal draws give 1, 2 or 3 and mutant draws give 4 or 5.
	/// </summary>
	public int Draw_Elemental_Normal ()
	{
		int get_index = 1;
		get_index = UnityEngine.Random.Range (1, 4);
		return get_index;
	}

	public int Draw_Elemental_Mutant ()
	{
		int get_index = 1;
		get_index = UnityEngine.Random.Range (4, 6);
		return get_index;
	}

	/// <summary>
	/// Makes 50,000 draws over 13..MAX_MERGEMON_INDEX, drawing on every pass, and keeps the first
	/// index whose rarity matches. With no match it returns 12.
	/// </summary>
	public int Get_Index_Draw_Mergemon (int get_rare_)
	{
		int get_index = 12;
		bool check_ = false;
		int limit_ = 0;
		for (int i = 0; i < 500 * 100; i++) {
			limit_ = UnityEngine.Random.Range (13, MAX_MERGEMON_INDEX + 1);
			if (!check_) {
				if (DataTableManager.Instance.refMergemon [limit_].MM_RARE == get_rare_) {
					get_index = limit_;
					check_ = true;
				}
			}
		}

		// The first draw ever returns 25 whatever the rarity, and marks FIRST_DRAW_MM in the save
		// data so later draws skip this.
		if (!DataManager.Instance.gameData.FIRST_DRAW_MM) {
			get_index = 25;
			DataManager.Instance.gameData.FIRST_DRAW_MM = true;
		}
		return get_index;
	}

	/// <summary>
	/// Same search requiring both rarity and element, without the first-draw override.
	/// </summary>
	public int Get_Index_Draw_Mergemon_With_Type (int get_rare_, int elemental)
	{
		int get_index = 12;
		bool check_ = false;
		int limit_ = 0;
		int ele_ = 0;
		for (int i = 0; i < 500 * 100; i++) {
			limit_ = UnityEngine.Random.Range (13, MAX_MERGEMON_INDEX + 1);
			if (!check_) {
				ele_ = DataTableManager.Instance.refMergemon [limit_].MM_ELEMENTAL;
				if (DataTableManager.Instance.refMergemon [limit_].MM_RARE == get_rare_ && ele_ == elemental) {
					get_index = limit_;
					check_ = true;
				}
			}
		}
		return get_index;
	}

	/// <summary>
	/// Weights out of 10000 for stars 1 to 5 (5000, 2470, 1500, 500, 30). Unknown stars weigh 1.
	/// </summary>
	public int Get_Persent_Draw_Magicshop (int star_)
	{
		int add_ = 1;
		switch (star_) {
		case 1:
			add_ = 5000;
			break;
		case 2:
			add_ = 2470;
			break;
		case 3:
			add_ = 1500;
			break;
		case 4:
			add_ = 500;
			break;
		case 5:
			add_ = 30;
			break;
		}
		return add_;
	}

	/// <summary>
	/// Bands stack from star 5 down: 1..30 gives 5, ..530 gives 4, ..2030 gives 3 and ..4500 gives
	/// 2. Star 1 takes the rest, 5500 of 10000 or 55%, so its own weight of 5000 is not used.
	/// </summary>
	public int Get_Star_Draw_Magicshop ()
	{
		int get_star_ = 1;
		int per_ = UnityEngine.Random.Range (1, 100 * 100 + 1);
		int per_1 = Get_Persent_Draw_Magicshop (1);
		int per_2 = Get_Persent_Draw_Magicshop (2);
		int per_3 = Get_Persent_Draw_Magicshop (3);
		int per_4 = Get_Persent_Draw_Magicshop (4);
		int per_5 = Get_Persent_Draw_Magicshop (5);

		if (per_ <= per_5) {
			get_star_ = 5;
		} else if (per_5 < per_ && per_ <= per_4 + per_5) {
			get_star_ = 4;
		} else if (per_4 + per_5 < per_ && per_ <= per_3 + per_4 + per_5) {
			get_star_ = 3;
		} else if (per_3 + per_4 + per_5 < per_ && per_ <= per_2 + per_3 + per_4 + per_5) {
			get_star_ = 2;
		} else {
			get_star_ = 1;
		}
		return get_star_;
	}

	/// <summary>
	/// Draws indices 2..MAX_MAGICSHOP_INDEX until the rarity matches or 10,000 misses run out.
	/// After giving up it returns the last index drawn, whatever its rarity.
	/// </summary>
	public int Get_Index_Magicshop_By_Star (int getstar_)
	{
		int resultindex = 1;
		int check_ = 10000;
		int get_index = 1;
		bool checknumb_ = true;
		while (checknumb_) {
			get_index = UnityEngine.Random.Range (2, MAX_MAGICSHOP_INDEX + 1);
			if (DataTableManager.Instance.refMagicshop [get_index].MGS_RARE == getstar_) {
				checknumb_ = false;
			} else {
				check_--;
				if (check_ <= 0) {
					checknumb_ = false;
				}
			}
		}
		resultindex = get_index;
		return resultindex;
	}

	public int Get_Index_Draw_Magicshop ()
	{
		int get_index = 0;
		int getstar_ = Get_Star_Draw_Magicshop ();
		get_index = Get_Index_Magicshop_By_Star (getstar_);
		return get_index;
	}

	/// <summary>
	/// Normal skin weights out of 10000 are 8430, 1500 and 70 for stars 1 to 3. Stars 4 and 5 weigh
	/// 0.
	/// </summary>
	public int Get_Persent_Draw_Skin_Normal (int star_)
	{
		int add_ = 1;
		switch (star_) {
		case 1:
			add_ = 8430;
			break;
		case 2:
			add_ = 1500;
			break;
		case 3:
			add_ = 70;
			break;
		case 4:
			add_ = 0;
			break;
		case 5:
			add_ = 0;
			break;
		}
		return add_;
	}

	/// <summary>
	/// Rolls 1..70 give star 3 (0.7%) and 71..1570 give star 2 (15%). Everything else gives star 1
	/// (84.3%).
	/// </summary>
	public int Get_Star_Draw_Skin_Normal ()
	{
		int get_star_ = 1;
		int per_ = UnityEngine.Random.Range (1, 100 * 100 + 1);
		int per_1 = Get_Persent_Draw_Skin_Normal (1);
		int per_2 = Get_Persent_Draw_Skin_Normal (2);
		int per_3 = Get_Persent_Draw_Skin_Normal (3);
		int per_4 = Get_Persent_Draw_Skin_Normal (4);
		int per_5 = Get_Persent_Draw_Skin_Normal (5);

		if (per_ <= per_3) {
			get_star_ = 3;
		} else if (per_3 < per_ && per_ <= per_2 + per_3) {
			get_star_ = 2;
		} else{
			get_star_ = 1;
		}
		return get_star_;
	}

	/// <summary>
	/// Gem skin weights out of 10000 are 5000, 4470, 500 and 30 for stars 1 to 4. Star 5 weighs 0.
	/// </summary>
	public int Get_Persent_Draw_Skin_Gem (int star_)
	{
		int add_ = 1;
		switch (star_) {
		case 1:
			add_ = 5000;
			break;
		case 2:
			add_ = 4470;
			break;
		case 3:
			add_ = 500;
			break;
		case 4:
			add_ = 30;
			break;
		case 5:
			add_ = 0;
			break;
		}
		return add_;
	}
	
	/// <summary>
	/// Rolls 1..30 give star 4 (0.3%), 31..530 star 3 (5%) and 531..5000 star 2 (44.7%). The
	/// remaining 50% gives star 1.
	/// </summary>
	public int Get_Star_Draw_Skin_Rare ()
	{
		int get_star_ = 1;
		int per_ = UnityEngine.Random.Range (1, 100 * 100 + 1);
		int per_1 = Get_Persent_Draw_Skin_Gem (1);
		int per_2 = Get_Persent_Draw_Skin_Gem (2);
		int per_3 = Get_Persent_Draw_Skin_Gem (3);
		int per_4 = Get_Persent_Draw_Skin_Gem (4);
		int per_5 = Get_Persent_Draw_Skin_Gem (5);
		
		if (per_ <= per_4) {
			get_star_ = 4;
		} else if (per_4 < per_ && per_ <= per_3 + per_4) {
			get_star_ = 3;
		} else if (per_3 + per_4 < per_ && per_ <= per_2 + per_3 + per_4) {
			get_star_ = 2;
		} else {
			get_star_ = 1;
		}
		return get_star_;
	}

	/// <summary>
	/// Same bounded search as the magic shop, over skins 2..MAX_SKIN_INDEX by B_STAR.
	/// </summary>
	public int Get_Index_Skin_By_Star (int getstar_)
	{
		int resultindex = 1;
		int check_ = 10000;
		int get_index = 1;
		bool checknumb_ = true;
		while (checknumb_) {
			get_index = UnityEngine.Random.Range (2, MAX_SKIN_INDEX + 1);
			if (DataTableManager.Instance.refSkin [get_index].B_STAR == getstar_) {
				checknumb_ = false;
			} else {
				check_--;
				if (check_ <= 0) {
					checknumb_ = false;
				}
			}
		}
		resultindex = get_index;
		return resultindex;
	}

	/// <summary>
	/// The roll runs 0..100, 101 outcomes, so star 1 succeeds on 46 of them (about 45.5%), star 2
	/// on 21, star 3 on 7 and star 4 on 3. Star 5 and unknown stars never succeed.
	/// </summary>
	public int Get_Skin_Mix_Success (int skin_star_)
	{
		int result_ = 0;
		int percent_ = UnityEngine.Random.Range (0, 101);
		switch (skin_star_) {
		case 1:
			if (percent_ <= 45) {
				result_ = 1;
			} else {
				result_ = 0;
			}
			break;
		case 2:
			if (percent_ <= 20) {
				result_ = 1;
			} else {
				result_ = 0;
			}
			break;
		case 3:
			if (percent_ <= 6) {
				result_ = 1;
			} else {
				result_ = 0;
			}
			break;
		case 4:
			if (percent_ <= 2) {
				result_ = 1;
			} else {
				result_ = 0;
			}
			break;
		case 5:
			result_ = 0;
			break;
		}
		return result_;
	}

	/// <summary>
	/// Inputs below 5 drop by one and 5 and up pass through. 3 gives 2 and 5 gives 5, so 4 is never
	/// returned.
	/// </summary>
	public int Get_Quest_Merge_Item (int get_index_)
	{
		int get_numb = 1;
		if (get_index_ < 5) {
			get_numb = get_index_ - 1;
		} else {
			get_numb = get_index_;
		}
		return get_numb;
	}

	/// <summary>
	/// Only the listed levels give an item number in slot [1]. Every other level, and slot [0]
	/// always, stays 0.
	/// </summary>
	public int[] Get_Quest_Level_Item (int get_lv_)
	{
		int[] get_Item = new int[2];
		get_Item [0] = 0;
		get_Item [1] = 0;

		switch (get_lv_) {
		case 7:
			get_Item [0] = 0;
			get_Item [1] = 13;	
			break;
		case 6:
			get_Item [0] = 0;
			get_Item [1] = 12;	
			break;
		case 10:
			get_Item [0] = 0;
			get_Item [1] = 14;	
			break;
		case 15:
			get_Item [0] = 0;
			get_Item [1] = 15;	
			break;
		case 20:
			get_Item [0] = 0;
			get_Item [1] = 16;	
			break;
		case 25:
			get_Item [0] = 0;
			get_Item [1] = 17;	
			break;
		case 30:
			get_Item [0] = 0;
			get_Item [1] = 18;	
			break;
		case 35:
			get_Item [0] = 0;
			get_Item [1] = 19;	
			break;

		case 40:
			get_Item [0] = 0;
			get_Item [1] = 42;	
			break;
		case 45:
			get_Item [0] = 0;
			get_Item [1] = 43;	
			break;
		case 50:
			get_Item [0] = 0;
			get_Item [1] = 44;	
			break;
		case 55:
			get_Item [0] = 0;
			get_Item [1] = 45;	
			break;
		case 60:
			get_Item [0] = 0;
			get_Item [1] = 46;	
			break;
		case 65:
			get_Item [0] = 0;
			get_Item [1] = 47;	
			break;
		case 70:
			get_Item [0] = 0;
			get_Item [1] = 48;	
			break;
		case 75:
			get_Item [0] = 0;
			get_Item [1] = 49;	
			break;
		case 80:
			get_Item [0] = 0;
			get_Item [1] = 50;	
			break;

		case 85:
			get_Item [0] = 0;
			get_Item [1] = 62;	
			break;
		case 90:
			get_Item [0] = 0;
			get_Item [1] = 63;	
			break;
		case 95:
			get_Item [0] = 0;
			get_Item [1] = 64;	
			break;
		case 100:
			get_Item [0] = 0;
			get_Item [1] = 65;	
			break;
		}

		return get_Item;
	}

	/// <summary>
	/// Done when the target [0] is at or below the progress [1]. Quest 0 has target 10 and progress
	/// 100, so it always reports done.
	/// </summary>
	public bool Quest_Bool (int Quest_numb)
	{
		bool Get_Bool = false;
		
		if (Quest_Data (Quest_numb) [0] <= Quest_Data (Quest_numb) [1]) {
			Get_Bool = true;
		}
		return Get_Bool;
	}

	/// <summary>
	/// Returns slot [2] of Quest_Data, which is 2 for quests 0 to 9. Quest_numb must also be a
	/// valid QuestLv_Normal index, since that entry is read.
	/// </summary>
	public int Quest_Get_Gem (int Quest_numb)
	{
		int get_numb = 0;
		int get_lv_ = DataManager.Instance.gameData.QuestLv_Normal [Quest_numb];
		int Get_Gem = Quest_Data (Quest_numb) [2];
		get_numb = Get_Gem;
	
		return get_numb;
	}

	public string Quest_Text (int Quest_numb)
	{
		string Get_String = string.Empty;
		int lan_num_ = Quest_Data (Quest_numb) [4];
		Get_String = DataTableManager.Instance.GetLanguageData (lan_num_);
		return Get_String;
	}

	/// <summary>
	/// Subtracts the quest's target from its counter, so progress beyond the target carries over:
	/// 73 egg breaks with a target of 50 leave 23. Quest 0 and unknown quests change nothing.
	/// </summary>
	public void Quest_Minus (int Quest_numb_)
	{
		int q_ = Quest_Data (Quest_numb_) [0];
		switch (Quest_numb_) {
		case 0:
			break;
		case 1:
			DataManager.Instance.gameData.Infor_PlayTime -= q_;
			break;
		case 2:
			DataManager.Instance.gameData.Infor_EggBreak -= q_;
			break;
		case 3:
			DataManager.Instance.gameData.Infor_Merge -= q_;
			break;
		case 4:
			DataManager.Instance.gameData.Infor_Kill_Monster -= q_;
			break;
		case 5:
			DataManager.Instance.gameData.Infor_Clear_Number -= q_;
			break;
		case 6:
			DataManager.Instance.gameData.Infor_Return_Number -= q_;
			break;
		case 7:
			DataManager.Instance.gameData.Infor_MM_Lvup -= q_;
			break;
		case 8:
			DataManager.Instance.gameData.Infor_Rune_Lvup -= q_;
			break;
		case 9:
			DataManager.Instance.gameData.Infor_ViewVideo -= q_;
			break;
		}
	}

	/// <summary>
	/// Slot [0] is the target, [1] the progress, [2] the gem reward, [3] 0 when done and 1 when
	/// not, and [4] the language entry. An unknown quest has target and progress 0, so it counts as
	/// done, with text entry 15.
	/// </summary>
	public int [] Quest_Data(int Quest_numb_)
	{
		int [] get_data_ = new int[5];
		int max_ = 0;
		int now_ = 0;
		int get_gem_ = 0;
		int chack_numb_ = 1;
		int lannum_ = 15;
		
		switch (Quest_numb_) {
		case 0:
			max_ = 10;
			now_ = 100;
			get_gem_ = 2;
			lannum_ = 110;
			break;
		case 1:
			max_ = 15 * 60;
			// The cast drops any fraction of the play time counter before comparing with the 900
			// target.
			now_ = (int)DataManager.Instance.gameData.Infor_PlayTime;
			get_gem_ = 2;
			lannum_ = 60;
			break;
		case 2:
			max_ = 50;
			now_ = DataManager.Instance.gameData.Infor_EggBreak;
			get_gem_ = 2;
			lannum_ = 490;
			break;
		case 3:
			max_ = 50;
			now_ = DataManager.Instance.gameData.Infor_Merge;
			get_gem_ = 2;
			lannum_ = 491;
			break;
		case 4:
			max_ = 250;
			now_ = DataManager.Instance.gameData.Infor_Kill_Monster;
			get_gem_ = 2;
			lannum_ = 492;
			break;
		case 5:
			max_ = 50;
			now_ = DataManager.Instance.gameData.Infor_Clear_Number;
			get_gem_ = 2;
			lannum_ = 493;
			break;
		case 6:
			max_ = 5;
			now_ = DataManager.Instance.gameData.Infor_Return_Number;
			get_gem_ = 2;
			lannum_ = 494;
			break;
		case 7:
			max_ = 50;
			now_ = DataManager.Instance.gameData.Infor_MM_Lvup;
			get_gem_ = 2;
			lannum_ = 495;
			break;
		case 8:
			max_ = 100;
			now_ = DataManager.Instance.gameData.Infor_Rune_Lvup;
			get_gem_ = 2;
			lannum_ = 496;
			break;
		case 9:
			max_ = 10;
			now_ = DataManager.Instance.gameData.Infor_ViewVideo;
			get_gem_ = 2;
			lannum_ = 23;
			break;
		}
		
		
		if (max_ <= now_) {
			chack_numb_ = 0;
		} else {
			chack_numb_ = 1;
		}
		get_data_ [0] = max_;
		get_data_ [1] = now_;
		get_data_ [2] = get_gem_;
		get_data_ [3] = chack_numb_;
		get_data_ [4] = lannum_;
		
		return get_data_;
	}

	
	/// <summary>
	/// Targets grow with the quest level q_lv_. Quest 1 at level 2 needs 150 and quests 2 to 4 at
	/// level 0 need 100; all four compare with Max_Stage. Quest 5 at level 3 needs 20.
	/// </summary>
	public int [] Quest_Data_Normal(int Quest_numb_, int q_lv_)
	{
		int [] get_data_ = new int[5];
		int max_ = 0;
		int now_ = 0;
		int get_gem_ = 0;
		int chack_numb_ = 1;
		int lannum_ = 15;
		
		switch (Quest_numb_) {
		case 0:
			max_ = 10;
			now_ = 100;
			get_gem_ = 3;
			lannum_ = 110;
			break;
		case 1:
			max_ = 50 + 50 * q_lv_;
			now_ = DataManager.Instance.gameData.Max_Stage;
			get_gem_ = 5;
			lannum_ = 497;
			break;
		case 2:
			max_ = 100 + 100 * q_lv_;
			now_ = DataManager.Instance.gameData.Max_Stage ;
			get_gem_ = 3;
			lannum_ = 497;
			break;
		case 3:
			max_ = 100 + 100 * q_lv_;
			now_ = DataManager.Instance.gameData.Max_Stage ;
			get_gem_ = 3;
			lannum_ = 497;
			break;
		case 4:
			max_ = 100 + 100 * q_lv_;
			now_ = DataManager.Instance.gameData.Max_Stage;
			get_gem_ = 3;
			lannum_ = 497;
			break;
		case 5:
			max_ = 5 + 5 * q_lv_;
			now_ = (DataManager.Instance.gameData.Max_Mode_Clear [0]);
			get_gem_ = 5;
			lannum_ = 500;
			break;
		case 6:
			max_ = 2 + 1 * q_lv_;
			now_ = (DataManager.Instance.gameData.Max_Mode_Clear [1]);
			get_gem_ = 5;
			lannum_ = 498;
			break;
		case 7:
			max_ = 2 + 1 * q_lv_;
			now_ = (DataManager.Instance.gameData.Max_Mode_Clear [2]);
			get_gem_ = 5;
			lannum_ = 499;
			break;
		case 8:
			max_ = 2 + 1 * q_lv_;
			now_ = (DataManager.Instance.gameData.Max_Tower [0]);
			get_gem_ = 5;
			lannum_ = 537;
			break;
		case 9:
			max_ = 5 + 5 * q_lv_;
			now_ = Check_Book_Mergemon_On_numb ();
			get_gem_ = 5;
			lannum_ = 501;
			break;
		case 10:
			max_ = 5 + 5 * q_lv_;
			now_ = Check_Book_Skin_On_numb ();
			get_gem_ = 5;
			lannum_ = 502;
			break;
		}
		
		
		if (max_ <= now_) {
			chack_numb_ = 0;
		} else {
			chack_numb_ = 1;
		}
		get_data_ [0] = max_;
		get_data_ [1] = now_;
		get_data_ [2] = get_gem_;
		get_data_ [3] = chack_numb_;
		get_data_ [4] = lannum_;
		
		return get_data_;
	}

	/// <summary>
	/// Reads the quest's saved level first, so the reward and text match the target the player is
	/// on.
	/// </summary>
	public int Quest_Get_Gem_Normal (int Quest_numb)
	{
		int get_numb = 0;
		int get_lv_ = DataManager.Instance.gameData.QuestLv_Normal [Quest_numb];
		int Get_Gem = Quest_Data_Normal (Quest_numb, get_lv_) [2];
		get_numb = Get_Gem;
		
		return get_numb;
	}

	public string Quest_Text_Normal (int Quest_numb)
	{
		string Get_String = string.Empty;
		int get_lv_ = DataManager.Instance.gameData.QuestLv_Normal [Quest_numb];
		int lan_num_ = Quest_Data_Normal (Quest_numb, get_lv_) [4];
		Get_String = DataTableManager.Instance.GetLanguageData (lan_num_);
		return Get_String;
	}

	public bool Quest_Bool_Normal (int Quest_numb)
	{
		bool Get_Bool = false;
		int get_lv_ = DataManager.Instance.gameData.QuestLv_Normal [Quest_numb];
		if (Quest_Data_Normal (Quest_numb, get_lv_) [0] <= Quest_Data_Normal (Quest_numb, get_lv_) [1]) {
			Get_Bool = true;
		}
		
		return Get_Bool;
	}



	/// <summary>
	/// Prints minutes and seconds only. Hours are worked out but not shown, so 3725 seconds (1 h, 2
	/// min, 5 s) gives "02:05" and 59 gives "00:59". Zero or less prints "0:00".
	/// </summary>
	public string SecondToTime (int getsec)
	{
		string get_time_, get_hour, get_minute, get_second;
	
		int hours_ = getsec / 3600;
		int minutes_ = (getsec - hours_ * 3600) / 60;
		int seconds_ = getsec - (hours_ * 3600 + minutes_ * 60);
	
		if (hours_ < 10) {
			get_hour = "0" + hours_;
		} else {
			get_hour = hours_.ToString ();
		}
	
		if (minutes_ < 10) {
			get_minute = "0" + minutes_;
		} else {
			get_minute = minutes_.ToString ();
		}
	
		if (seconds_ < 10) {
			get_second = "0" + seconds_;
		} else {
			get_second = seconds_.ToString ();
		}
		if (getsec <= 0) {
			get_time_ = "0:00";
		} else {
			get_time_ = get_minute + ":" + get_second;
		}

		return get_time_;
	}

	/// <summary>
	/// Prints hours, minutes and seconds: 3725 gives "01:02:05" and 100 hours gives "100:00:00".
	/// Zero or less still prints the short "0:00".
	/// </summary>
	public string SecondToTime_3 (int getsec)
	{
		string get_time_, get_hour, get_minute, get_second;
		
		int hours_ = getsec / 3600;
		int minutes_ = (getsec - hours_ * 3600) / 60;
		int seconds_ = getsec - (hours_ * 3600 + minutes_ * 60);
		
		if (hours_ < 10) {
			get_hour = "0" + hours_;
		} else {
			get_hour = hours_.ToString ();
		}
		
		if (minutes_ < 10) {
			get_minute = "0" + minutes_;
		} else {
			get_minute = minutes_.ToString ();
		}
		
		if (seconds_ < 10) {
			get_second = "0" + seconds_;
		} else {
			get_second = seconds_.ToString ();
		}
		if (getsec <= 0) {
			get_time_ = "0:00";
		} else {
			get_time_ = get_hour + ":" + get_minute + ":" + get_second;
		}
		
		return get_time_;
	}
	
	public string Get_String_Number_Gold (double gold_numb_)
	{
		string get_numb_ = string.Empty;
		// The pattern groups thousands by the current culture and prints no digits for zero, which
		// is why non-positive values become "0". Values between 0 and 0.5 round away to no digits
		// too and stay empty.
		get_numb_ = string.Format ("{0:#,###}", gold_numb_);
		if (gold_numb_ <= 0) {
			get_numb_ = "0";
		}
		return get_numb_;
	}

	/// <summary>
	/// Counts nonzero entries: {0, 3, 0, 7} gives 2.
	/// </summary>
	public int Get_Length_With_Array_Not_0 (int[] getarray_)
	{
		int get_ = 0;
		int len = getarray_.Length;
		for (int i = 0; i < len; i++) {
			if (getarray_ [i] != 0) {
				get_++;
			}
		}
		return get_;
	}

	/// <summary>
	/// Stars 1 to 5 get white, green, cyan, red and magenta. Anything else is white.
	/// </summary>
	public Color Get_Color_By_Star (int star_)
	{
		Color getcolor = Color.white;
		switch (star_) {
		case 1:
			getcolor = Color.white;	
			break;
		case 2:
			getcolor = Color.green;	
			break;
		case 3:
			getcolor = Color.cyan;	
			break;
		case 4:
			getcolor = Color.red;	
			break;
		case 5:
			getcolor = Color.magenta;	
			break;
		}
		return getcolor;
	}

	public Color Get_Color_Egg_By_Numb (int numb_)
	{
		Color getcolor = Color.white;

		switch (numb_) {
		case 0:
			getcolor = Color.cyan;	
			break;
		case 1:
			getcolor = Color.cyan;	
			break;
		case 2:
			getcolor = Color.cyan;	
			break;
		case 3:
			getcolor = Color.cyan;	
			break;
		case 4:
			getcolor = Color.cyan;	
			break;
		case 5:
			getcolor = Color.cyan;	
			break;
		}
		return getcolor;
	}

	public Color Get_Color_Elemental_By_Numb (int numb_)
	{
		Color getcolor = Color.white;
		switch (numb_) {
		case 0:
			getcolor = Color.cyan;	
			break;
		case 1:
			getcolor = Color.cyan;	
			break;
		case 2:
			getcolor = Color.cyan;	
			break;
		case 3:
			getcolor = Color.cyan;	
			break;
		case 4:
			getcolor = Color.cyan;	
			break;
		case 5:
			getcolor = Color.cyan;	
			break;
		}
		return getcolor;
	}

	public Color Get_Color_Tribe_By_Numb (int numb_)
	{
		Color getcolor = Color.white;
		switch (numb_) {
		case 0:
			getcolor = Color.white;	
			break;
		case 1:
			getcolor = Color.white;	
			break;
		case 2:
			getcolor = Color.cyan;	
			break;
		case 3:
			getcolor = Color.cyan;	
			break;
		case 4:
			getcolor = Color.cyan;
			break;
		case 5:
			getcolor = Color.cyan;	
			break;
		}
		return getcolor;
	}

	/// <summary>
	/// Looks up the row's element and colours it through Get_Color_Elemental_By_Numb.
	/// </summary>
	public Color Get_Color_Elemental_By_Monster_Index (int mon_numb_)
	{
		Color getcolor = Color.white;
		int eletmp = DataTableManager.Instance.refMergemon [mon_numb_].MM_ELEMENTAL;
		getcolor = Get_Color_Elemental_By_Numb (eletmp);
		
		return getcolor;
	}

	/// <summary>
	/// Elements 0 to 6 read entries 401 to 407, except that 4 reads 406 and 5 reads 405. Other
	/// values give an empty string.
	/// </summary>
	public string Get_Name_Elemental (int ele_numb_)
	{
		string get_ele = string.Empty;
		switch (ele_numb_) {
		case 0:
			get_ele = string.Empty + DataTableManager.Instance.GetLanguageData (401);	
			break;
		case 1:
			get_ele = string.Empty + DataTableManager.Instance.GetLanguageData (402);		
			break;
		case 2:
			get_ele = string.Empty + DataTableManager.Instance.GetLanguageData (403);
			break;
		case 3:
			get_ele = string.Empty + DataTableManager.Instance.GetLanguageData (404);;
			break;
		case 4:
			get_ele = string.Empty + DataTableManager.Instance.GetLanguageData (406);
			break;
		case 5:
			get_ele = string.Empty + DataTableManager.Instance.GetLanguageData (405);
			break;
		case 6:
			get_ele = string.Empty + DataTableManager.Instance.GetLanguageData (407);
			break;
		}
		return get_ele;
	}

	public string Get_Name_Type (int type_numb_)
	{
		string get_ele = string.Empty;
		switch (type_numb_) {
		case 0:
			get_ele = string.Empty + DataTableManager.Instance.GetLanguageData (408);	
			break;
		case 1:
			get_ele = string.Empty + DataTableManager.Instance.GetLanguageData (409);;
			break;
		case 2:
			get_ele = string.Empty + DataTableManager.Instance.GetLanguageData (410);;
			break;
		case 3:
			get_ele = string.Empty + DataTableManager.Instance.GetLanguageData (411);;
			break;
		case 4:
			get_ele = string.Empty + DataTableManager.Instance.GetLanguageData (412);
			break;
		case 5:
			get_ele = string.Empty + DataTableManager.Instance.GetLanguageData (413);
			break;
		case 6:
			get_ele = string.Empty + DataTableManager.Instance.GetLanguageData (414);
			break;
		}
		return get_ele;
	}

	public string Get_Name_Rare (int rare_)
	{
		string get_rare = string.Empty;
		switch (rare_) {
		case 1:
			get_rare = string.Empty + DataTableManager.Instance.GetLanguageData (420);;
			break;
		case 2:
			get_rare = string.Empty + DataTableManager.Instance.GetLanguageData (421);;
			break;
		case 3:
			get_rare = string.Empty + DataTableManager.Instance.GetLanguageData (422);;
			break;
		case 4:
			get_rare = string.Empty + DataTableManager.Instance.GetLanguageData (423);
			break;
		case 5:
			get_rare = string.Empty + DataTableManager.Instance.GetLanguageData (424);;
			break;
		}
		return get_rare;
	}

	/// <summary>
	/// The level step is truncated after multiplying: default 10 with step 1.5 at level 3 gives 10
	/// + (int)4.5 = 14.
	/// </summary>
	public int Get_Data_Rune (int index_rune_, int lv_rune_)
	{
		int get_number = 0; 
		int raw_data = DataTableManager.Instance.refRune [index_rune_].R_AB_DEFAULT;
		float up_data = DataTableManager.Instance.refRune [index_rune_].R_AB_UP;
		get_number = raw_data + (int)(lv_rune_ * up_data);
		return get_number;
	}

	/// <summary>
	/// Sums every equipped slot, 1 to 4, whose rune's R_AB_INDEX equals ab_type_, each at that
	/// slot's own level. A slot holding 0 is empty. Two runes with the same ability both count.
	/// </summary>
	public int Get_Data_Rune_All (int index_mon, int ab_type_)
	{
		int get_number = 0;
		int checknumb = ab_type_;
		int rune_1_index = DataManager.Instance.gameData.Mergemon_Rune_Equiped_1 [index_mon];
		int rune_1_lv = DataManager.Instance.gameData.Mergemon_Rune_Equiped_Lv_1 [index_mon];
		
		int inter_1 = 0;
		int result_1 = 0;
		
		int rune_2_index = DataManager.Instance.gameData.Mergemon_Rune_Equiped_2 [index_mon];
		int rune_2_lv = DataManager.Instance.gameData.Mergemon_Rune_Equiped_Lv_2 [index_mon];
		
		int inter_2 = 0;
		int result_2 = 0;

		int rune_3_index = DataManager.Instance.gameData.Mergemon_Rune_Equiped_3 [index_mon];
		int rune_3_lv = DataManager.Instance.gameData.Mergemon_Rune_Equiped_Lv_3 [index_mon];
		
		int inter_3 = 0;
		int result_3 = 0;

		int rune_4_index = DataManager.Instance.gameData.Mergemon_Rune_Equiped_4 [index_mon];
		int rune_4_lv = DataManager.Instance.gameData.Mergemon_Rune_Equiped_Lv_4 [index_mon];
		
		int inter_4 = 0;
		int result_4 = 0;
		
		if (rune_1_index == 0) {
			result_1 = 0;
		} else {
			inter_1 = DataTableManager.Instance.refRune [rune_1_index].R_AB_INDEX;
			if (checknumb == inter_1) {
				result_1 = Get_Data_Rune (rune_1_index, rune_1_lv);									
			}
		}
		if (rune_2_index == 0) {
			result_2 = 0;
		} else {
			inter_2 = DataTableManager.Instance.refRune [rune_2_index].R_AB_INDEX;
			if (checknumb == inter_2) {
				result_2 = Get_Data_Rune (rune_2_index, rune_2_lv);									
			}
		}
		if (rune_3_index == 0) {
			result_3 = 0;
		} else {
			inter_3 = DataTableManager.Instance.refRune [rune_3_index].R_AB_INDEX;
			if (checknumb == inter_3) {
				result_3 = Get_Data_Rune (rune_3_index, rune_3_lv);									
			}
		}
		if (rune_4_index == 0) {
			result_4 = 0;
		} else {
			inter_4 = DataTableManager.Instance.refRune [rune_4_index].R_AB_INDEX;
			if (checknumb == inter_4) {
				result_4 = Get_Data_Rune (rune_4_index, rune_4_lv);								
			}
		}
		
		get_number = result_1 + result_2 + result_3 + result_4;
		
		return get_number;
	}

	public int Elemental_Damage_Per (int elemental_)
	{
		int get_num = 0; 
		get_num = 0;
		return get_num;
	}

	public int Elemental_Hp_Per (int elemental_)
	{
		int get_num = 0; 
		get_num = 0;
		return get_num;
	}

	public int Elemental_Defense_Per (int elemental_)
	{
		int get_num = 0; 
		get_num = 0;
		return get_num;
	}

	/// <summary>
	/// Sums over owned mergemons of the given element whose passive index equals the element. Each
	/// adds its passive value times its grade: value 3 at grade 4 adds 12. The HP and defense
	/// versions below match passive index element + 5 and element + 10.
	/// </summary>
	public int Elemental_Damage_Per_Mergemon_PE (int elemental_)
	{
		int get_num = 0; 
		int numb_ = elemental_;
		int ele_ = 0;
		int data_ = 0;
		int data2_ = 0;
		int star_ = 0;

		for (int i = 1; i < MAX_MERGEMON_INDEX + 1; i++) {
			if (DataManager.Instance.gameData.MergeMon_Bool [i]) {
				ele_ = DataTableManager.Instance.refMergemon [i].MM_ELEMENTAL;
				if (ele_ == elemental_) {
					data_ = DataTableManager.Instance.refMergemon [i].MM_Passive_Effect_Index;
					data2_ = DataTableManager.Instance.refMergemon [i].MM_Passive_Effect_Value;
					if (data_ == numb_) {
						star_ = DataManager.Instance.gameData.MergeMon_Grade [i];
						get_num += data2_ * star_; 
					}
				}
			}
		}

		return get_num;
	}

	public int Elemental_Hp_Per_Mergemon_PE (int elemental_)
	{
		int get_num = 0; 
		int numb_ = elemental_ + 5;
		int ele_ = 0;
		int data_ = 0;
		int data2_ = 0;
		int star_ = 0;
		
		for (int i = 1; i < MAX_MERGEMON_INDEX + 1; i++) {
			if (DataManager.Instance.gameData.MergeMon_Bool [i]) {
				ele_ = DataTableManager.Instance.refMergemon [i].MM_ELEMENTAL;
				if (ele_ == elemental_) {
					data_ = DataTableManager.Instance.refMergemon [i].MM_Passive_Effect_Index;
					data2_ = DataTableManager.Instance.refMergemon [i].MM_Passive_Effect_Value;
					if (data_ == numb_) {
						star_ = DataManager.Instance.gameData.MergeMon_Grade [i];
						get_num += data2_ * star_; 
					}
				}
			}
		}
		
		return get_num;
	}

	public int Elemental_Defense_Per_Mergemon_PE (int elemental_)
	{
		int get_num = 0; 
		int numb_ = elemental_ + 10;
		int ele_ = 0;
		int data_ = 0;
		int data2_ = 0;
		int star_ = 0;
		
		for (int i = 1; i < MAX_MERGEMON_INDEX + 1; i++) {
			if (DataManager.Instance.gameData.MergeMon_Bool [i]) {
				ele_ = DataTableManager.Instance.refMergemon [i].MM_ELEMENTAL;
				if (ele_ == elemental_) {
					data_ = DataTableManager.Instance.refMergemon [i].MM_Passive_Effect_Index;
					data2_ = DataTableManager.Instance.refMergemon [i].MM_Passive_Effect_Value;
					if (data_ == numb_) {
						star_ = DataManager.Instance.gameData.MergeMon_Grade [i];
						get_num += data2_ * star_; 
					}
				}
			}
		}
		
		return get_num;
	}

	/// <summary>
	/// Each training-book total adds one lab from 51 to 54 to its partner from 61 to 64, at their
	/// saved levels.
	/// </summary>
	public float Training_Book_Damage_Per ()
	{
		float get_num = 0;
		int l1_ = DataManager.Instance.gameData.Lab_Upgrade_Lv [51];
		int l2_ = DataManager.Instance.gameData.Lab_Upgrade_Lv [61];
		float g1_ = Get_Data_Lab_Value (51, l1_) [0];
		float g2_ = Get_Data_Lab_Value (61, l2_) [0];
		get_num = g1_ + g2_;
		return get_num;
	}

	public float Training_Book_Hp_Per ()
	{
		float get_num = 0;
		int l1_ = DataManager.Instance.gameData.Lab_Upgrade_Lv [52];
		int l2_ = DataManager.Instance.gameData.Lab_Upgrade_Lv [62];
		float g1_ = Get_Data_Lab_Value (52, l1_) [0];
		float g2_ = Get_Data_Lab_Value (62, l2_) [0];
		get_num = g1_ + g2_;
		return get_num;
	}

	public float Training_Book_CriPer_Per ()
	{
		float get_num = 0;
		int l1_ = DataManager.Instance.gameData.Lab_Upgrade_Lv [53];
		int l2_ = DataManager.Instance.gameData.Lab_Upgrade_Lv [63];
		float g1_ = Get_Data_Lab_Value (53, l1_) [0];
		float g2_ = Get_Data_Lab_Value (63, l2_) [0];
		get_num = g1_ + g2_;
		return get_num;
	}

	public float Training_Book_CriDam_Per ()
	{
		float get_num = 0;
		int l1_ = DataManager.Instance.gameData.Lab_Upgrade_Lv [54];
		int l2_ = DataManager.Instance.gameData.Lab_Upgrade_Lv [64];
		float g1_ = Get_Data_Lab_Value (54, l1_) [0];
		float g2_ = Get_Data_Lab_Value (64, l2_) [0];
		get_num = g1_ + g2_;
		return get_num;
	}

	public int Skin_Damge_Per ()
	{
		int get_num = 0; 
		return get_num;
	}

	public int Skin_Hp_Per ()
	{
		int get_num = 0; 
		return get_num;
	}

	public int Skin_Defense_Per ()
	{
		int get_num = 0; 
		return get_num;
	}

	public int Skin_ATK_Speed_Per ()
	{
		int get_num = 0; 
		return get_num;
	}

	public int Skin_Gold_Per ()
	{
		int get_num = 0; 
		return get_num;
	}

	public int Skin_Item_Per ()
	{
		int get_num = 0; 
		return get_num;
	}

	/// <summary>
	/// Rune ability indices: 1 and 2 are flat and percent damage, 3 and 4 defense, 5 and 6 HP, 7
	/// crit chance, 8 crit damage, 9 attack speed, plus 10 and 11. The wrappers below each pick
	/// one.
	/// </summary>
	public int Rune_Damage_Plus (int index_m)
	{
		int get_num = 0; 
		get_num = Get_Data_Rune_All (index_m, 1);
		return get_num;
	}

	public int Rune_Damage_Per (int index_m)
	{
		int get_num = 0; 
		get_num = Get_Data_Rune_All (index_m, 2);
		return get_num;
	}

	public int Rune_Defense_Plus (int index_m)
	{
		int get_num = 0; 
		get_num = Get_Data_Rune_All (index_m, 3);
		return get_num;
	}

	public int Rune_Defense_Per (int index_m)
	{
		int get_num = 0; 
		get_num = Get_Data_Rune_All (index_m, 4);
		return get_num;
	}

	public int Rune_Hp_Plus (int index_m)
	{
		int get_num = 0; 
		get_num = Get_Data_Rune_All (index_m, 5);
		return get_num;
	}

	public int Rune_Hp_Per (int index_m)
	{
		int get_num = 0; 
		get_num = Get_Data_Rune_All (index_m, 6);
		return get_num;
	}

	public int Rune_Cri_Per_Per (int index_m)
	{
		int get_num = 0; 
		get_num = Get_Data_Rune_All (index_m, 7);
		return get_num;
	}

	public int Rune_Cri_Dam_Per (int index_m)
	{
		int get_num = 0; 
		get_num = Get_Data_Rune_All (index_m, 8);
		return get_num;
	}

	public int Rune_Attack_Speed_Per (int index_m)
	{
		int get_num = 0; 
		get_num = Get_Data_Rune_All (index_m, 9);
		return get_num;
	}

	public int Rune_Crazy_Phy (int index_m)
	{
		int get_num = 0; 
		get_num = Get_Data_Rune_All (index_m, 10);
		return get_num;
	}

	public int Rune_Crazy_Magic (int index_m)
	{
		int get_num = 0; 
		get_num = Get_Data_Rune_All (index_m, 11);
		return get_num;
	}

	/// <summary>
	/// The cost grows with the square of the level times the star: level 5 at star 3 costs 500 +
	/// 200 × 25 × 3 = 15,500.
	/// </summary>
	public double Get_Price_Upgrade_Rune (int lv_, int star_)
	{
		double result_ = 0;
		result_ = 500 + 200 * lv_ * lv_ * star_;
		
		return result_;
	}

	/// <summary>
	/// The sell price depends only on the star: star 4 sells for 300.
	/// </summary>
	public double Get_Price_Sell_Rune (int lv_, int star_)
	{
		double result_ = 0;
		result_ = 100 + 50 * star_;
		
		return result_;
	}

	/// <summary>
	/// Star 2 costs 110 to unequip.
	/// </summary>
	public int Get_Price_Unequip_Rune (int star_)
	{
		int get_numb_ = 0;
		get_numb_ = 10 + 50 * star_;
		return get_numb_;
	}

	/// <summary>
	/// Material indices 9, 10 and 11 cost 300, 500 and 1000. Every other index costs 200.
	/// </summary>
	public int Need_Price_Buy_Mergemon_Mat (int index_)
	{
		int get_numb_ = 200;
		switch (index_) {
		case 9:
			get_numb_ = 300;
			break;
		case 10:
			get_numb_ = 500;
			break;
		case 11:
			get_numb_ = 1000;
			break;
		}
		return get_numb_;
	}

	/// <summary>
	/// Only stars 3 to 5 have crystal and mileage prices. Other stars return 0.
	/// </summary>
	public int Need_Price_Buy_Mergemon_Rare_Cristal (int star_)
	{
		int get_numb_ = 0;
		switch (star_) {
		case 3:
			get_numb_ = 50;
			break;
		case 4:
			get_numb_ = 50;
			break;
		case 5:
			get_numb_ = 30;
			break;
		}
		return get_numb_;
	}

	public int Need_Price_Buy_Mergemon_Rare_Mileage (int star_)
	{
		int get_numb_ = 0;
		switch (star_) {
		case 3:
			get_numb_ = 1000;
			break;
		case 4:
			get_numb_ = 7000;
			break;
		case 5:
			get_numb_ = 25000;
			break;
		}
		return get_numb_;
	}

	/// <summary>
	/// Flat and percent pairs share a name (1 and 2, 3 and 4, 5 and 6). Get_String_Rune_FB tells
	/// them apart by adding "%" to the percent one.
	/// </summary>
	public string Get_Name_RuneAbility (int rune_ab_index)
	{
		string get_ability_ = string.Empty;
		switch (rune_ab_index) {
		case 1:
			get_ability_ = DataTableManager.Instance.GetLanguageData (526) + string.Empty;		
			break;
		case 2:
			get_ability_ = DataTableManager.Instance.GetLanguageData (526) + string.Empty;		
			break;
		case 3:
			get_ability_ = DataTableManager.Instance.GetLanguageData (527) + string.Empty;		
			break;
		case 4:
			get_ability_ = DataTableManager.Instance.GetLanguageData (527) + string.Empty;		
			break;
		case 5:
			get_ability_ = DataTableManager.Instance.GetLanguageData (528) + string.Empty;		
			break;
		case 6:
			get_ability_ = DataTableManager.Instance.GetLanguageData (528) + string.Empty;		
			break;
		case 7:
			get_ability_ = DataTableManager.Instance.GetLanguageData (529) + string.Empty;		
			break;
		case 8:
			get_ability_ = DataTableManager.Instance.GetLanguageData (530) + string.Empty;		
			break;
		case 9:
			get_ability_ = DataTableManager.Instance.GetLanguageData (531) + string.Empty;		
			break;
		case 10:
			get_ability_ = DataTableManager.Instance.GetLanguageData (571) + string.Empty;	
			break;
		case 11:
			get_ability_ = DataTableManager.Instance.GetLanguageData (572) + string.Empty;	
			break;
		}
		return get_ability_;
	}

	/// <summary>
	/// Abilities 1, 3 and 5 show "+value", and the other listed ones "+value%". Abilities 10 and 11
	/// drop the "+". Unlisted indices leave both entries null.
	/// </summary>
	public string [] Get_String_Rune_FB (int index_)
	{
		string [] Get_String = new string[2];
		switch (index_) {
		case 1:
			Get_String [0] = "+";
			Get_String [1] = string.Empty;
			break;
		case 2:
			Get_String [0] = "+";
			Get_String [1] = "%";
			break;
		case 3:
			Get_String [0] = "+";
			Get_String [1] = string.Empty;
			break;
		case 4:
			Get_String [0] = "+";
			Get_String [1] = "%";
			break;
		case 5:
			Get_String [0] = "+";
			Get_String [1] = string.Empty;
			break;
		case 6:
			Get_String [0] = "+";
			Get_String [1] = "%";
			break;
		case 7:
			Get_String [0] = "+";
			Get_String [1] = "%";
			break;
		case 8:
			Get_String [0] = "+";
			Get_String [1] = "%";
			break;
		case 9:
			Get_String [0] = "+";
			Get_String [1] = "%";
			break;
		case 10:
			Get_String [0] = string.Empty;
			Get_String [1] = "%";
			break;
		case 11:
			Get_String [0] = string.Empty;
			Get_String [1] = "%";
			break;
		}
		
		return Get_String;
	}

	/// <summary>
	/// Looks up the mergemon's name entry in the name table, the same lookup as Get_Name_Mergemon.
	/// </summary>
	public string Get_Name_Soldier (int soldier_index_)
	{
		string get_num_ = string.Empty;
		int lan_num_ = DataTableManager.Instance.refMergemon [soldier_index_].MM_NAME_INT;
		
		get_num_ = DataTableManager.Instance.GetData_Name (lan_num_);
		return get_num_;
	}

	/// <summary>
	/// Slot [0] is the group (1 to 3), [1] the step (1 to 5) and [2] a threshold rising from 0 to
	/// 200,000. Slot [0] feeds Get_String_Honor and Get_Color_Honor. Indices outside 1..15 return
	/// {1, 1, 1}.
	/// </summary>
	public int [] Get_Data_Honor (int index_honor_)
	{
		int[] get_num_ = new int[3];
		get_num_ [0] = 1;
		get_num_ [1] = 1;
		get_num_ [2] = 1;
		
		switch (index_honor_) {
		case 1: //브론즈 1
			get_num_ [0] = 1;
			get_num_ [1] = 1;
			get_num_ [2] = 0;
			break;
		case 2: //브론즈 2
			get_num_ [0] = 1;
			get_num_ [1] = 2;
			get_num_ [2] = 250;
			break;
		case 3: //브론즈 3
			get_num_ [0] = 1;
			get_num_ [1] = 3;
			get_num_ [2] = 500;
			break;
		case 4: //브론즈 4
			get_num_ [0] = 1;
			get_num_ [1] = 4;
			get_num_ [2] = 1000;
			break;
		case 5: //브론즈 5
			get_num_ [0] = 1;
			get_num_ [1] = 5;
			get_num_ [2] = 5000;
			break;
		case 6: //실버 1
			get_num_ [0] = 2;
			get_num_ [1] = 1;
			get_num_ [2] = 10000;
			break;
		case 7: //실버 2
			get_num_ [0] = 2;
			get_num_ [1] = 2;
			get_num_ [2] = 20000;
			break;
		case 8: //실버 3
			get_num_ [0] = 2;
			get_num_ [1] = 3;
			get_num_ [2] = 30000;
			break;
		case 9: //실버 4
			get_num_ [0] = 2;
			get_num_ [1] = 4;
			get_num_ [2] = 40000;
			break;
		case 10: //실버 5
			get_num_ [0] = 2;
			get_num_ [1] = 5;
			get_num_ [2] = 50000;
			break;
		case 11: //골드 1
			get_num_ [0] = 3;
			get_num_ [1] = 1;
			get_num_ [2] = 70000;
			break;
		case 12: //골드 2
			get_num_ [0] = 3;
			get_num_ [1] = 2;
			get_num_ [2] = 90000;
			break;
		case 13: //골드 3
			get_num_ [0] = 3;
			get_num_ [1] = 3;
			get_num_ [2] = 120000;
			break;
		case 14: //골드 4
			get_num_ [0] = 3;
			get_num_ [1] = 4;
			get_num_ [2] = 150000;
			break;
		case 15: //골드 5
			get_num_ [0] = 3;
			get_num_ [1] = 5;
			get_num_ [2] = 200000;
			break;
		}
		
		return get_num_;
	}

	public string Get_String_Honor (int numb_)
	{
		string get_num_ = string.Empty;
		switch (numb_) {
		case 1:
			get_num_ = "Browns";
			break;
		case 2:
			get_num_ = "Silver";
			break;
		case 3:
			get_num_ = "Gold";
			break;
		}
		
		return get_num_;
	}

	public Color Get_Color_Honor (int numb_)
	{
		Color get_num_ = Color.white;
		switch (numb_) {
		case 1:
			get_num_ = new Color (185 / 255.0f, 166 / 255.0f, 135 / 255.0f, 255 / 255.0f); //브라운
			break;
		case 2:
			get_num_ = new Color (143 / 255.0f, 160 / 255.0f, 164 / 255.0f, 255 / 255.0f); //실버
			break;
		case 3:
			get_num_ = new Color (255 / 255.0f, 228 / 255.0f, 0 / 255.0f, 255 / 255.0f); //골드
			break;
		}
		
		return get_num_;
	}

	/// <summary>
	/// Sums points from several save counters, each divided down with the remainder dropped. Level
	/// 30 gives 600, a play time of 36,000 gives 10 and 2500 merges give 5, while 499 merges give
	/// nothing. Every mergemon or skin in the book adds 50.
	/// </summary>
	public int Get_Trainer_Honor ()
	{
		int get_num_ = 0;
		
		int value1_ = DataManager.Instance.gameData.playerLevel * 20;
		
		int playtime_ = (int)(DataManager.Instance.gameData.Total_PlayTime / 3600);
		int value2_ = playtime_;
		
		int merge_ = DataManager.Instance.gameData.Total_Merge / 500;
		int value3_ = merge_;
		
		int egg_ = DataManager.Instance.gameData.Total_EggBreak / 500;
		int value4_ = egg_;
		
		int killmon_ = DataManager.Instance.gameData.Total_Kill_Monster / 500;
		int value5_ = killmon_;
		
		int clear_ = DataManager.Instance.gameData.Total_Clear_Number / 50;
		int value6_ = clear_;
		
		int returnnum_ = DataManager.Instance.gameData.Total_Return_Number / 5;
		int value7_ = returnnum_;
		
		int got_mergemon_ = instance.Check_Book_Mergemon_On_numb () * 50;
		int value8_ = got_mergemon_;
		
		int got_trainer_ = instance.Check_Book_Skin_On_numb () * 50;
		int value9_ = got_trainer_;
		
		get_num_ = value1_ + value2_ + value3_ + value4_ + value5_ + value6_ + value7_ + value8_ + value9_;
		return get_num_;
	}

	/// <summary>
	/// An ability index of 0 gives three empty strings. Otherwise it gives the stat name with the
	/// element in brackets, then "+", then "%".
	/// </summary>
	public string [] Get_String_Skin_Collection_Text (int ab_numb_)
	{
		string [] Get_Text = new string[3];
		string ele_ = string.Empty;
		string star_ = string.Empty;
		string type_ = string.Empty;
		if (ab_numb_ == 0) {
			ele_ = string.Empty;
			star_ = string.Empty;
			type_ = string.Empty;
		
		} else {
			string [] limit_ = Get_String_Skin_Sp (ab_numb_);
			ele_ = limit_ [0] + "(" + limit_ [1] + ")";
			star_ = "+";
			type_ = "%";
		}
		
		
		Get_Text [0] = string.Empty + ele_;
		Get_Text [1] = string.Empty + star_;
		Get_Text [2] = string.Empty + type_;
		
		return Get_Text;
	}

	/// <summary>
	/// Joins the three parts around the value: ability 1 at 12 gives "&lt;name&gt;(&lt;element&gt;)
	/// +12%".
	/// </summary>
	public string Get_String_Skin_Collection_Data (int ab_numb_, int ab_value_)
	{
		string Get_Text = string.Empty;
		string text_1 = string.Empty;
		string text_2 = string.Empty;
		string text_3 = string.Empty;
		text_1 = Get_String_Skin_Collection_Text (ab_numb_) [0];
		text_2 = Get_String_Skin_Collection_Text (ab_numb_) [1];
		text_3 = Get_String_Skin_Collection_Text (ab_numb_) [2];
		Get_Text = text_1 + " " + text_2 + ab_value_ + text_3;
		return Get_Text;
	}

	/// <summary>
	/// Builds 25 totals indexed by each collection's S_SCO_SP_INDEX, summing the value of every
	/// completed collection from 1 to MAX_SKINCL. Slots 1 to 15 hold per-element damage, HP and
	/// defense in fives, and 16 to 23 the all-element bonuses. It is rebuilt from scratch on every
	/// getter call.
	/// </summary>
	public int [] Get_Data_Skin_Collection_Data_All ()
	{
		int[] get_numb_ = new int[25];

		int sp_index_ = 0;
		int sp_value_ = 0;
		for (int i = 1; i < MAX_SKINCL + 1; i++) {
			if (Check_Skin_Collection_Have (i)) {
				sp_index_ = DataTableManager.Instance.refSkinCollect [i].S_SCO_SP_INDEX;
				sp_value_ = DataTableManager.Instance.refSkinCollect [i].S_SCO_SP_VALUE;
				get_numb_ [sp_index_] += sp_value_;
			}
		}

		return get_numb_;
	}

	/// <summary>
	/// Complete when every nonzero required skin S1..S6 is owned. A collection listing no skins
	/// counts as complete.
	/// </summary>
	public bool Check_Skin_Collection_Have (int numb_)
	{
		bool Get_Bool_ = true;
		int[] limit_ = new int[6];
		limit_ [0] = DataTableManager.Instance.refSkinCollect [numb_].S_SCO_S1;
		limit_ [1] = DataTableManager.Instance.refSkinCollect [numb_].S_SCO_S2;
		limit_ [2] = DataTableManager.Instance.refSkinCollect [numb_].S_SCO_S3;
		limit_ [3] = DataTableManager.Instance.refSkinCollect [numb_].S_SCO_S4;
		limit_ [4] = DataTableManager.Instance.refSkinCollect [numb_].S_SCO_S5;
		limit_ [5] = DataTableManager.Instance.refSkinCollect [numb_].S_SCO_S6;
		
		for (int i = 0; i < limit_.Length; i++) {
			if (limit_ [i] != 0) {
				if (!DataManager.Instance.gameData.Trainer_Bool [limit_ [i]]) {
					Get_Bool_ = false;
				}
			}
		}
		
		return Get_Bool_;
	}

	/// <summary>
	/// Element e reads slot e for damage, e + 5 for HP and e + 10 for defense: element 2 reads 2, 7
	/// and 12.
	/// </summary>
	public int GetData_SkinCL_Added_Damage_Elemental (int ele_)
	{
		int get_numb_ = 0;
		get_numb_ = Get_Data_Skin_Collection_Data_All () [ele_];
		return get_numb_;
	}

	public int GetData_SkinCL_Added_Hp_Elemental (int ele_)
	{
		int get_numb_ = 0;
		get_numb_ = Get_Data_Skin_Collection_Data_All () [ele_ + 5];
		return get_numb_;
	}

	public int GetData_SkinCL_Added_Defense_Elemental (int ele_)
	{
		int get_numb_ = 0;
		get_numb_ = Get_Data_Skin_Collection_Data_All () [ele_ + 10];
		return get_numb_;
	}

	public int GetData_SkinCL_Added_Damage_All ()
	{
		int get_numb_ = 0;
		get_numb_ = Get_Data_Skin_Collection_Data_All () [16];
		return get_numb_;
	}

	public int GetData_SkinCL_Added_Hp_All ()
	{
		int get_numb_ = 0;
		get_numb_ = Get_Data_Skin_Collection_Data_All () [17];
		return get_numb_;
	}

	public int GetData_SkinCL_Added_Def_All ()
	{
		int get_numb_ = 0;
		get_numb_ = Get_Data_Skin_Collection_Data_All () [18];
		return get_numb_;
	}

	public int GetData_SkinCL_Added_As_All ()
	{
		int get_numb_ = 0;
		get_numb_ = Get_Data_Skin_Collection_Data_All () [19];
		return get_numb_;
	}

	public int GetData_SkinCL_Added_Cri_Per_All ()
	{
		int get_numb_ = 0;
		get_numb_ = Get_Data_Skin_Collection_Data_All () [20];
		return get_numb_;
	}

	public int GetData_SkinCL_Added_Cri_Dam_All ()
	{
		int get_numb_ = 0;
		get_numb_ = Get_Data_Skin_Collection_Data_All () [21];
		return get_numb_;
	}

	public int GetData_SkinCL_Added_Get_Gold_All ()
	{
		int get_numb_ = 0;
		get_numb_ = Get_Data_Skin_Collection_Data_All () [22];
		return get_numb_;
	}

	public int GetData_SkinCL_Added_Get_Item_All ()
	{
		int get_numb_ = 0;
		get_numb_ = Get_Data_Skin_Collection_Data_All () [23];
		return get_numb_;
	}

	/// <summary>
	/// Adds T_SP_VAL for each owned tank 1..MAX_TANK whose T_SP_INDEX is 1. Total_Damage_MMR_By_Lv
	/// uses the sum as a damage percent.
	/// </summary>
	public int GetData_Tank_Passive_Damage ()
	{
		int get_numb_ = 0;
		for (int i = 1; i < instance.MAX_TANK+1; i++) {
			if (DataManager.Instance.gameData.Tank_Bool [i]) {
				if (DataTableManager.Instance.refTank [i].T_SP_INDEX == 1) {
					get_numb_ += DataTableManager.Instance.refTank [i].T_SP_VAL;
				}
			}
		}
		return get_numb_;
	}

	/// <summary>
	/// Every star produces the same "mm_" + index name.
	/// </summary>
	public string Get_String_Monster_Img_Name (int index_, int star_)
	{
		string getstring_ = string.Empty;
		getstring_ = "mm_" + index_;
		switch (star_) {
		case 1:
			getstring_ = "mm_" + index_;
			break;
		case 2:
			getstring_ = "mm_" + index_;
			break;
		case 3:
			getstring_ = "mm_" + index_;
			break;
		case 4:
			getstring_ = "mm_" + index_;
			break;
		case 5:
			getstring_ = "mm_" + index_;
			break;
		}
		return getstring_;
	}

	/// <summary>
	/// Skill 0 uses its own name. Star 1 shows entry 370 in brackets, stars 2 to 5 show the skill
	/// name, and any other star gives an empty string.
	/// </summary>
	public string Get_Skill_Name_With_Star (int skill_index_, int star_numb_)
	{
		string get_ = string.Empty;
	
		if (skill_index_ == 0) {
		
			get_ = Get_Skill_Name (0);
		
		} else {
			switch (star_numb_) {
			case 1:
				get_ = "[" + DataTableManager.Instance.GetLanguageData (370) + "]";	
				break;
			case 2:
				get_ = string.Empty + Get_Skill_Name (skill_index_);	
				break;
			case 3:
				get_ = string.Empty + Get_Skill_Name (skill_index_);		
				break;
			case 4:
				get_ = string.Empty + Get_Skill_Name (skill_index_);
				break;
			case 5:
				get_ = string.Empty + Get_Skill_Name (skill_index_);
				break;
			}
		}
		return get_;
	}

	/// <summary>
	/// Reads name entry 489 + index, except index 0, which reads 500. Index 11 also lands on 500.
	/// </summary>
	public string Get_Skill_Name (int skill_index_)
	{
		string get_ = string.Empty;
	
		get_ = string.Empty + DataTableManager.Instance.GetData_Name (489 + skill_index_);
		
		if (skill_index_ == 0) {
			get_ = string.Empty + DataTableManager.Instance.GetData_Name (500);
			
		}
		return get_;
	}

	public string Get_Name_Mergemon (int mm_index_)
	{
		string get_n = string.Empty;
		int lan_num_ = DataTableManager.Instance.refMergemon [mm_index_].MM_NAME_INT;
		get_n = string.Empty + DataTableManager.Instance.GetData_Name (lan_num_);
		return get_n;
	}

	/// <summary>
	/// Indices 1 to 15 cycle through elements 1 to 5 three times, the same grouping
	/// Get_String_Skin_Sp uses.
	/// </summary>
	public Color Get_Color_by_Sp (int spindex_)
	{
		Color getcolor = Color.white;
	
		switch (spindex_) {
		case 1:
			getcolor = Get_Color_Elemental_By_Numb (1);	
			break;
		case 2:
			getcolor = Get_Color_Elemental_By_Numb (2);	
			break;
		case 3:
			getcolor = Get_Color_Elemental_By_Numb (3);
			break;
		case 4:
			getcolor = Get_Color_Elemental_By_Numb (4);
			break;
		case 5:
			getcolor = Get_Color_Elemental_By_Numb (5);
			break;
		case 6:
			getcolor = Get_Color_Elemental_By_Numb (1);	
			break;
		case 7:
			getcolor = Get_Color_Elemental_By_Numb (2);	
			break;
		case 8:
			getcolor = Get_Color_Elemental_By_Numb (3);
			break;
		case 9:
			getcolor = Get_Color_Elemental_By_Numb (4);
			break;
		case 10:
			getcolor = Get_Color_Elemental_By_Numb (5);
			break;
		case 11:
			getcolor = Get_Color_Elemental_By_Numb (1);	
			break;
		case 12:
			getcolor = Get_Color_Elemental_By_Numb (2);	
			break;
		case 13:
			getcolor = Get_Color_Elemental_By_Numb (3);
			break;
		case 14:
			getcolor = Get_Color_Elemental_By_Numb (4);
			break;
		case 15:
			getcolor = Get_Color_Elemental_By_Numb (5);
			break;
		}
	
		return getcolor;
	}

	/// <summary>
	/// Slot [0] is the stat name and [1] the element name. 1 to 5 use entry 526, 6 to 10 entry 528
	/// and 11 to 15 entry 527, paired with elements 1 to 5; 16 to 23 pair with element 6. The rune
	/// names tie 526 to damage, 528 to HP and 527 to defense, which matches the collection slots
	/// read for each stat.
	/// </summary>
	public string [] Get_String_Skin_Sp (int skin_sp_index_)
	{
		string [] back_ = new string[2];
	
		back_ [0] = string.Empty;
		back_ [1] = string.Empty;
	
		switch (skin_sp_index_) {
		case 1:
			back_ [0] = string.Empty + DataTableManager.Instance.GetLanguageData (526);
			back_ [1] = string.Empty + Get_Name_Elemental (1);
			break;
		case 2:
			back_ [0] = string.Empty + DataTableManager.Instance.GetLanguageData (526);
			back_ [1] = string.Empty + Get_Name_Elemental (2);
			break;
		case 3:
			back_ [0] = string.Empty + DataTableManager.Instance.GetLanguageData (526);
			back_ [1] = string.Empty + Get_Name_Elemental (3);
			break;
		case 4:
			back_ [0] = string.Empty + DataTableManager.Instance.GetLanguageData (526);
			back_ [1] = string.Empty + Get_Name_Elemental (4);
			break;
		case 5:
			back_ [0] = string.Empty + DataTableManager.Instance.GetLanguageData (526);
			back_ [1] = string.Empty + Get_Name_Elemental (5);
			break;
		
		case 6:
			back_ [0] = string.Empty + DataTableManager.Instance.GetLanguageData (528);
			back_ [1] = string.Empty + Get_Name_Elemental (1);
			break;
		case 7:
			back_ [0] = string.Empty + DataTableManager.Instance.GetLanguageData (528);
			back_ [1] = string.Empty + Get_Name_Elemental (2);
			break;
		case 8:
			back_ [0] = string.Empty + DataTableManager.Instance.GetLanguageData (528);
			back_ [1] = string.Empty + Get_Name_Elemental (3);
			break;
		case 9:
			back_ [0] = string.Empty + DataTableManager.Instance.GetLanguageData (528);
			back_ [1] = string.Empty + Get_Name_Elemental (4);
			break;
		case 10:
			back_ [0] = string.Empty + DataTableManager.Instance.GetLanguageData (528);
			back_ [1] = string.Empty + Get_Name_Elemental (5);
			break;
		
		case 11:
			back_ [0] = string.Empty + DataTableManager.Instance.GetLanguageData (527);
			back_ [1] = string.Empty + Get_Name_Elemental (1);
			break;
		case 12:
			back_ [0] = string.Empty + DataTableManager.Instance.GetLanguageData (527);
			back_ [1] = string.Empty + Get_Name_Elemental (2);
			break;
		case 13:
			back_ [0] = string.Empty + DataTableManager.Instance.GetLanguageData (527);
			back_ [1] = string.Empty + Get_Name_Elemental (3);
			break;
		case 14:
			back_ [0] = string.Empty + DataTableManager.Instance.GetLanguageData (527);
			back_ [1] = string.Empty + Get_Name_Elemental (4);
			break;
		case 15:
			back_ [0] = string.Empty + DataTableManager.Instance.GetLanguageData (527);
			back_ [1] = string.Empty + Get_Name_Elemental (5);
			break;

		case 16:
			back_ [0] = string.Empty + DataTableManager.Instance.GetLanguageData (526);
			back_ [1] = string.Empty + Get_Name_Elemental (6);
			break;
		case 17:
			back_ [0] = string.Empty + DataTableManager.Instance.GetLanguageData (528);
			back_ [1] = string.Empty + Get_Name_Elemental (6);
			break;
		case 18:
			back_ [0] = string.Empty + DataTableManager.Instance.GetLanguageData (527);
			back_ [1] = string.Empty + Get_Name_Elemental (6);
			break;

		case 19:
			back_ [0] = string.Empty + DataTableManager.Instance.GetLanguageData (531);
			back_ [1] = string.Empty + Get_Name_Elemental (6);
			break;
		case 20:
			back_ [0] = string.Empty + DataTableManager.Instance.GetLanguageData (529);
			back_ [1] = string.Empty + Get_Name_Elemental (6);
			break;
			case 21:
			back_ [0] = string.Empty + DataTableManager.Instance.GetLanguageData (530);
			back_ [1] = string.Empty + Get_Name_Elemental (6);
			break;
		case 22:
			back_ [0] = string.Empty + DataTableManager.Instance.GetLanguageData (163);
			back_ [1] = string.Empty + Get_Name_Elemental (6);
			break;

		case 23:
			back_ [0] = string.Empty + DataTableManager.Instance.GetLanguageData (165);
			back_ [1] = string.Empty + Get_Name_Elemental (6);
			break;

		}
	
		return back_;
	}

	public int Get_String_Int_Win_Text ()
	{
		int play_type = 5;
		return play_type;
	}

	public int Get_String_Int_Defeat_Text ()
	{
		int play_type = 5;
		return play_type;
	}

	/// <summary>
	/// A whole percent prints with no decimals: 0.25 gives "25". Anything else gets two decimals in
	/// the current culture: 0.1234 gives "12.34".
	/// </summary>
	public string View_Persent_Exp_String (float getfloat_)
	{
		string result_ = string.Empty;
		float percent_ = getfloat_ * 100;
		if (percent_ == (int)percent_) {
			result_ = percent_.ToString ();
		} else {
			result_ = percent_.ToString ("N2");
		}
		return result_;
	}

	/// <summary>
	/// Grows with the square of the level: level 10 needs 200 + 200 × 100 = 20,200.
	/// </summary>
	public int Need_Exp (int lv_now)
	{
		int get_need_ = 100;
		
		get_need_ = 200 + 200 * lv_now * lv_now;
		
		
		return get_need_;
	}

	/// <summary>
	/// Normal enemies give 10 + 2 per level and bosses 100 + 20 per level: level 50 gives 110 and
	/// 1100.
	/// </summary>
	public int Get_Exp_by_enemy (int lv_enemy_)
	{
		int get_exp = 10;
	
		get_exp = 10 + lv_enemy_ * 2;
		return get_exp;
	}

	public int Get_Exp_by_enemy_boss (int lv_enemy_)
	{
		int get_exp = 10;
		
		get_exp = 100 + lv_enemy_ * 20;
		return get_exp;
	}

	/// <summary>
	/// Scales experience by player level band. Levels up to 10 give ×1.5, and level 4 alone ×4.
	/// Higher bands divide by 3, 30, 45, 75, 300, 3000 and 15000. For 100 experience: level 5 gets
	/// 150, level 4 gets 400 and level 15 gets 33. Level 65 gets 0, which the floor raises to 1.
	/// </summary>
	public int Get_Exp_by_PlayerLv (int getexp_)
	{
		int resultexp_ = 0;
		int playerlv_ = DataManager.Instance.gameData.playerLevel;

		if (playerlv_ <= 10) {
			resultexp_ = (int)(getexp_ * 1.5f);
			if (playerlv_ == 4) {
				resultexp_ = getexp_ * 4;
			}
		} else if (10 < playerlv_ && playerlv_ <= 20) {
			resultexp_ = getexp_ / 3;		
		} else if (20 < playerlv_ && playerlv_ <= 30) {
			resultexp_ = getexp_ / 30;
		} else if (30 < playerlv_ && playerlv_ <= 40) {
			resultexp_ = getexp_ / 45;
		} else if (40 < playerlv_ && playerlv_ <= 50) {
			resultexp_ = getexp_ / 75;
		} else if (50 < playerlv_ && playerlv_ <= 60) {
			resultexp_ = getexp_ / 300;
		} else if (60 < playerlv_ && playerlv_ <= 70) {
			resultexp_ = getexp_ / 3000;
		} else {
			resultexp_ = getexp_ / 15000;
		}

		if (resultexp_ <= 0) {
			resultexp_ = 1;
		}
		
		return resultexp_;
	}

	/// <summary>
	/// Turns a value out of 10000 into a percent: 2500 gives 25.
	/// </summary>
	public float Persent_10000_to_100 (int getpersent_)
	{
		float get_numb_ = 0;
		get_numb_ = getpersent_ * 0.01f;
		return get_numb_;
	}

	public Color Get_Color_Green ()
	{
		Color getcolor = Color.green;
		
		return getcolor;
	}

	public Color Get_Color_Orange_New ()
	{
		Color getcolor = new Color (200 / 255.0f, 119 / 255.0f, 0 / 255.0f, 255 / 255.0f);
		
		return getcolor;
	}

	public string Get_String_Difficult (int numb_)
	{
		string result_ = string.Empty;
		switch (numb_) {
		case 0:
			result_ = "Noraml";
			break;
		case 1:
			result_ = "Hard";
			break;
		case 2:
			result_ = "Hell";
			break;
			
		}
		return result_;
	}

	public string Get_String_Star_Send (int rare_)
	{
		string getstring_ = string.Empty;
		switch (rare_) {
		case 3:
			getstring_ = "SetStar_Rare";	
			break;
		
		case 4:
			getstring_ = "SetStar_Unique";
			break;
		
		case 5:
			getstring_ = "SetStar_Legend";
			break;
		
		default:
			getstring_ = "SetStar";
			break;
		}
		return getstring_;
	}

	/// <summary>
	/// Sprite indices above 2 drop by 2: (7, 4, 3) gives "i_7_2_3", while (7, 2, 3) stays
	/// "i_7_2_3".
	/// </summary>
	public string Get_String_Rune_Sprite_Name (int rune_index, int rune_sp_index, int rune_star_)
	{
		string findsprite = string.Empty;
		findsprite = "i_" + rune_index + "_" + rune_sp_index + "_" + rune_star_;
		if (rune_sp_index > 2) {
			findsprite = "i_" + rune_index + "_" + (rune_sp_index - 2) + "_" + rune_star_;
		}
		
		return findsprite;
	}

	/// <summary>
	/// Maps rune type and ability to name entries 201..227, six per type for types 1 to 3 and nine
	/// for type 4. Any unlisted pair falls back to entry 1.
	/// </summary>
	public string Get_Name_Rune (int index_)
	{
		string get_a_ = string.Empty;
		int lannum_ = 1;
		int get_type_ = DataTableManager.Instance.refRune [index_].R_TYPE;
		int get_index = DataTableManager.Instance.refRune [index_].R_AB_INDEX;

		switch (get_type_) {
		case 1:
			switch (get_index) {
			case 1:
				lannum_ = 201;
				break;
			case 2:
				lannum_ = 202;
				break;
			case 5:
				lannum_ = 203;
				break;
			case 6:
				lannum_ = 204;
				break;
			case 7:
				lannum_ = 205;
				break;
			case 8:
				lannum_ = 206;
				break;
			}
			break;
		case 2:
			switch (get_index) {
			case 1:
				lannum_ = 207;
				break;
			case 2:
				lannum_ = 208;
				break;
			case 5:
				lannum_ = 209;
				break;
			case 6:
				lannum_ = 210;
				break;
			case 7:
				lannum_ = 211;
				break;
			case 8:
				lannum_ = 212;
				break;
			}
			break;
		case 3:
			switch (get_index) {
			case 1:
				lannum_ = 213;
				break;
			case 2:
				lannum_ = 214;
				break;
			case 5:
				lannum_ = 215;
				break;
			case 6:
				lannum_ = 216;
				break;
			case 7:
				lannum_ = 217;
				break;
			case 8:
				lannum_ = 218;
				break;
			}
			break;
		case 4:
			switch (get_index) {
			case 1:
				lannum_ = 219;
				break;
			case 2:
				lannum_ = 220;
				break;
			case 5:
				lannum_ = 221;
				break;
			case 6:
				lannum_ = 222;
				break;
			case 7:
				lannum_ = 223;
				break;
			case 8:
				lannum_ = 224;
				break;
			case 9:
				lannum_ = 225;
				break;
			case 10:
				lannum_ = 226;
				break;
			case 11:
				lannum_ = 227;
				break;
			}
			break;
		}
		
		get_a_ = DataTableManager.Instance.GetData_Name (lannum_);
		return get_a_;
	}

	/// <summary>
	/// Every index and star produces the same "mm_" + index name.
	/// </summary>
	public string Get_String_Mergemon_Sprite_Name (int index_, int star_)
	{
		string findsprite = string.Empty;
		findsprite = "mm_" + index_;
		if (star_ > 1) {
			findsprite = "mm_" + index_;	
		}
		if (index_ <= 11) {
			findsprite = "mm_" + index_;
		}
		
		return findsprite;
	}

	public string Get_String_Sprite_Star_Name_By_Rare (int rare_)
	{
		string getname_ = string.Empty;
		getname_ = "star_full_" + rare_;
		
		return getname_;
	}

	public Vector3 Pos_Rand_Merge ()
	{
		// Range with floats includes both ends, so positions run over x -9.5..5.28 and y
		// -17.5..-6.6, the top of the board (the drag and the load stop there).
		Vector3 posvector = new Vector3 (UnityEngine.Random.Range (-9.5f, 5.28f), UnityEngine.Random.Range (-17.5f, -6.6f), 0);
		return posvector;
	}
}
