/*
 * Runs the lobby screen, holding Inspector references to every lobby panel together with the
 * integer state that picks what each panel shows. Awake publishes the static instance, reads the
 * chosen trainer and starts the background music. Start then copies the player's level,
 * currencies, tickets and tower progress from the DataManager singleton into private fields,
 * builds the UI, and runs one-time checks that can switch to a review prompt, the bag, an
 * adventure page or the level-0 tutorial. PlayerData_Load runs first in Start, so the fields it
 * fills are set before the UI-setup calls that follow it. The tank skill button is handled by
 * totank, which fires, and Stream_Tank_Skill_UI, which shows the charge and whether firing is
 * allowed.
 */
using UnityEngine;
using JsonFx.Json;


public partial class GameScript_Lobby_RENVATEC : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so the most recently awakened lobby wins; Check_Review goes through this
	/// reference rather than this.
	/// </summary>
	public static GameScript_Lobby_RENVATEC instance;
	public GameObject Player_Tank;
	public Tank_Script Player_Tank_Script;
	public UISprite Sprite_Alpha_Tank_Skill;
	public UISprite Bar_Tank_Skill;
	public GameObject EF_TANK_SKILL_ON;

	/// <summary>
	/// Fires only when the tank is charged and a battle is running; otherwise the tap does nothing.
	/// DontRequireReceiver means no error is raised if nothing on Player_Tank handles "Shot".
	/// </summary>
	public void totank()
	{
		if(Player_Tank_Script.Bool_Charged == true && DataStreamManager.instance.InBattle == true)
		{
			Player_Tank.SendMessage("Shot",SendMessageOptions.DontRequireReceiver);
		}
	}
	/// <summary>
	/// Shows the charge bar and one of three button looks: charged and in battle lights the effect
	/// at full alpha; charged outside battle hides the effect and dims the icon to 0.4, which
	/// matches the case where totank refuses to fire; not charged hides the effect at full alpha
	/// while the bar shows progress.
	/// </summary>
	public void Stream_Tank_Skill_UI()
	{
		// X_SIZE is used unchanged as the fill fraction, so its scale decides how full the bar
		// appears.
		Bar_Tank_Skill.fillAmount = Player_Tank_Script.X_SIZE;
		if(Player_Tank_Script.Bool_Charged == true)
		{
			if(DataStreamManager.instance.InBattle == true)
			{
				EF_TANK_SKILL_ON.SetActive(true);
				Sprite_Alpha_Tank_Skill.alpha = 1f;
			}
			else
			{
				EF_TANK_SKILL_ON.SetActive(false);
				// The 0.4 dimming marks a charged skill that cannot be used because
				// DataStreamManager reports no battle.
				Sprite_Alpha_Tank_Skill.alpha = 0.4f;
			}
		}
		else
		{
			EF_TANK_SKILL_ON.SetActive(false);
			Sprite_Alpha_Tank_Skill.alpha = 1f;
		}
	}

	public GameObject BLACK_UI;
	public Animator Ani_Cam;
	public GameObject[] EnemyOb;
	public Transform Enemy_Pos;
	/// <summary>
	/// Reset to 0 in Start.
	/// </summary>
	[HideInInspector] public int MonsterNumb;
	public Animator Ani_Egg;
	public GameObject POS_EF_MAKE_EGG;
	/// <summary>
	/// Check_Lv_0_Finger reads indices 0 and 1, so this array needs at least two entries.
	/// </summary>
	public GameObject[] OB_LV_0_FINGER;
	/// <summary>
	/// In Check_Lv_0_Finger, 0 shows finger 0, 1 shows finger 1, and 2 hides both; any other value
	/// leaves both as they are. Start sets it to 0.
	/// </summary>
	public int OB_LV_0_FINGER_STATE;
	/// <summary>
	/// Check_Review sets 7 and Check_OpenBag sets 1, each just before SetUI, so this selects the
	/// top-level screen SetUI builds.
	/// </summary>
	[HideInInspector] public int State_All;
	public GameObject[] UI_ALL;
	[HideInInspector] public int State_UI;
	public GameObject[] UI_INVEN;
	public GameObject UI_ONOFF_PLUS;
	[HideInInspector] public int State_Rune_T_Top;
	[HideInInspector] public int State_Rune_T_Select_Numb;
	/// <summary>
	/// The size given here is only the default; Unity replaces public serialized arrays with the
	/// size set in the Inspector, so code indexing these must match the scene's sizes.
	/// </summary>
	public GameObject[] Rune_Selected_Type_Top = new GameObject[4];
	public GameObject[] All_Soldier_Inven_3;
	public GameObject[] All_Soldier_Inven_4;
	public GameObject[] All_Soldier_Inven_5;
	public GameObject[] All_Rune_Inven_1;
	public GameObject[] All_Rune_Inven_2;
	public GameObject[] All_Rune_Inven_3;
	public GameObject[] All_Rune_Inven_4;
	public UISprite[] Sprite_Btn_Rune_Selected_Type_Middle = new UISprite[4];
	public GameObject[] UI_INVEN_RUNE = new GameObject[4];
	[HideInInspector] public int State_Rune_T_Select_Popup;
	public GameObject[] UI_INVEN_RUNE_POPUP;
	public GameObject[] UI_INVEN_MERGEMON_WAREHOUSE;
	public UISprite[] SPRITE_INVEN_MERGEMON_WAREHOUSE;
	[HideInInspector] public int State_UI_MERGEMON_WAREHOUSE;

	public GameObject[] UI_INVEN_TRAINER;
	public UISprite[] SPRITE_INVEN_TRAINER;
	[HideInInspector] public int State_UI_TRAINER;
	public GameObject[] UI_INVEN_TRAINER_1_Lab;
	public UISprite[] SPRITE_INVEN_TRAINER_1_Lab;
	[HideInInspector] public int State_UI_TRAINER_1_Lab;
	public GameObject[] UI_INVEN_TRAINER_4_Lab_Rush;
	public UISprite[] SPRITE_INVEN_TRAINER_4_Lab_Rush;
	[HideInInspector] public int State_UI_TRAINER_4_Lab_Rush;
	
	public GameObject[] UI_INVEN_SKIN;
	public UISprite[] SPRITE_INVEN_SKIN;
	[HideInInspector] public int State_UI_SKIN;
	public GameObject[] UI_INVEN_SKIN_1_Skin;
	public UISprite[] SPRITE_INVEN_SKIN_1_Skin;
	[HideInInspector] public int State_UI_SKIN_1_Skin;
	public UISprite[] SPRITE_INVEN_SKIN_2_star;
	[HideInInspector] public int State_UI_SKIN_2_star;
	public GameObject[] UI_INVEN_SKIN_2_mix;
	public UISprite[] SPRITE_INVEN_SKIN_2_mix;
	[HideInInspector] public int State_UI_SKIN_2_mix;
	
	public GameObject[] UI_INVEN_BATTLE;
	public UISprite[] SPRITE_INVEN_BATTLE;
	[HideInInspector] public int State_UI_BATTLE;
	public GameObject[] UI_INVEN_BATTLE_1_MIDDLE;
	public UISprite[] SPRITE_INVEN_BATTLE_1_MIDDLE;
	[HideInInspector] public int State_UI_BATTLE_1_MIDDLE;
	public GameObject[] UI_INVEN_BATTLE_2_MIDDLE;
	public UISprite[] SPRITE_INVEN_BATTLE_2_MIDDLE;
	[HideInInspector] public int State_UI_BATTLE_2_MIDDLE;
	public GameObject[] UI_INVEN_BATTLE_3_MIDDLE;
	public UISprite[] SPRITE_INVEN_BATTLE_3_MIDDLE;
	[HideInInspector] public int State_UI_BATTLE_3_MIDDLE;
	public GameObject[] UI_INVEN_BATTLE_5_MIDDLE;
	public UISprite[] SPRITE_INVEN_BATTLE_5_MIDDLE;
	[HideInInspector] public int State_UI_BATTLE_5_MIDDLE;
	
	public UILabel Label_Tower_Label;
	public UILabel Label_Tower_Difficult;
	public UILabel Label_Tower_Lv;
	public GameObject OB_TOWER_BTN_RIGHT;
	public GameObject OB_TOWER_BTN_LEFT;
	public GameObject OB_TOWER_BTN_GO;
	public UISprite Sprite_Tower_Btn_Go;
	public GameObject OB_TOWER_BTN_LOCK;
	
	public GameObject[] UI_INVEN_BOOK;
	public UISprite[] SPRITE_INVEN_BOOK;
	[HideInInspector] public int State_UI_BOOK;
	/// <summary>
	/// Starts at 1, not 0.
	/// </summary>
	[HideInInspector] public int Selected_Mergemon_Book_Index = 1;
	[HideInInspector] public int Selected_Mergemon_Book_Index_Star;
	public GameObject[] UI_INVEN_BOOK_1_MIDDLE;
	public UISprite[] SPRITE_INVEN_BOOK_1_MIDDLE;
	[HideInInspector] public int State_UI_BOOK_1_MIDDLE;
	public GameObject[] UI_INVEN_BOOK_2_MIDDLE;
	public UISprite[] SPRITE_INVEN_BOOK_2_MIDDLE;
	[HideInInspector] public int State_UI_BOOK_2_MIDDLE;

	public GameObject[] UI_INVEN_OPTION;
	public UISprite[] SPRITE_INVEN_OPTION;
	[HideInInspector] public int State_UI_OPTION;
	
	[HideInInspector] public int State_Mergemon_T_Top;
	[HideInInspector] public int State_Mergemon_T_Team;
	[HideInInspector] public int State_Mergemon_T_Select_Inven;
	[HideInInspector] public int State_Mergemon_T_Select_Numb;
	
	public GameObject[] UI_INVEN_INFOR;
	public UISprite[] SPRITE_INVEN_INFOR;
	[HideInInspector] public int State_UI_INFOR;
	
	public GameObject[] UI_INVEN_SHOP;
	public UISprite[] SPRITE_INVEN_SHOP;
	[HideInInspector] public int State_UI_SHOP;
	public GameObject[] UI_INVEN_SHOP_1_GEMSHOP;
	public UISprite[] SPRITE_INVEN_SHOP_1_GEMSHOP;
	[HideInInspector] public int State_UI_SHOP_1_GEMSHOP;
	public GameObject[] UI_INVEN_SHOP_2_ITEMSHOP;
	public UISprite[] SPRITE_INVEN_SHOP_2_ITEMSHOP;
	[HideInInspector] public int State_UI_SHOP_2_ITEMSHOP;
	public GameObject[] UI_INVEN_SHOP_3_MM;
	public UISprite[] SPRITE_INVEN_SHOP_3_MM;
	[HideInInspector] public int State_UI_SHOP_3_MM;

	public GameObject[] UI_INVEN_SHOP_4_Mileage;
	public UISprite[] SPRITE_INVEN_SHOP_4_Mileage;
	[HideInInspector] public int State_UI_SHOP_4_Mileage;
	
	public GameObject[] UI_INVEN_QUEST;
	public UISprite[] SPRITE_INVEN_QUEST;
	[HideInInspector] public int State_UI_QUEST;
	public GameObject[] UI_INVEN_QUEST_1_MIDDLE;
	public UISprite[] SPRITE_INVEN_QUEST_1_MIDDLE;
	[HideInInspector] public int State_UI_QUEST_1_MIDDLE;
	
	[HideInInspector] public int State_Skin_T_Select_Numb;
	public GameObject[] UI_INVEN_MERGEMON;
	public GameObject[] UI_INVEN_MERGEMON_IN_INVEN;
	public UISprite[] SPRITE_INVEN_MERGEMON;
	public UISprite[] SPRITE_INVEN_MERGEMON_IN_INVEN;
	public GameObject[] UI_INVEN_MERGEMON_TEAM_SELECT;
	public UILabel TEAM_Label_Team_Power;
	public GameObject[] TEAM_OB_LOCK_ = new GameObject[6];
	public Collider[] TEAM_COLLIDER_LOCK_ = new Collider[6];
	public UILabel[] TEAM_Label_Lv_Rare_MM = new UILabel[6];
	public UILabel[] TEAM_Label_Plus_Rare_MM = new UILabel[6];
	public GameObject[] TEAM_OB_STAR = new GameObject[6];
	public UISprite[] TEAM_SPRITE_MERGEMON = new UISprite[6];
	public UISprite[] TEAM_SPRITE_FLAME = new UISprite[6];
	public UISprite[] TEAM_SPRITE_FLAME_ROUND = new UISprite[6];
	public UISprite[] TEAM_SPRITE_MERGEMON_CLOSE = new UISprite[6];
	public UISprite[] TEAM_SPRITE_FLAME_CLOSE = new UISprite[6];
	public UISprite[] TEAM_SPRITE_FLAME_ROUND_CLOSE = new UISprite[6];
	public GameObject[] TEAM_OB_LOCK_CLOSE = new GameObject[6];
	public GameObject[] TEAM_OB_LOCK_CLOSE_PLUS = new GameObject[6];
	public UISprite SELECTED_SPRITE_MERGEMON;
	public UISprite[] SELECTED_SPRITE_FLAME = new UISprite[2];
	public GameObject SELECTED_OB_MERGEMON_LOCK;
	public GameObject SELECTED_OB_STAR;
	public UILabel SELECTED_Label_Lv_Rare_MM;
	public UILabel SELECTED_Label_Plus_Rare_MM;
	public UILabel SELECTED_Label_NAME;
	public UILabel SELECTED_Label_RARE;
	public UILabel SELECTED_Label_MAXLV;
	public UILabel SELECTED_Label_DAMAGE;
	public UILabel SELECTED_Label_HP;
	public UILabel SELECTED_Label_DEFENSE;
	public UILabel SELECTED_Label_TYPE;
	public UILabel SELECTED_Label_ELEMENTAL;
	public UILabel SELECTED_Label_SKILL;
	public GameObject SELECTED_BTN_EQUIP;
	public GameObject SELECTED_BTN_EQUIPED;
	public GameObject SELECTED_BTN_UNEQUIP;
	public GameObject SELECTED_BTN_UPGRADE;
	public GameObject SELECTED_BTN_LVUP;
	public GameObject SELECTED_BTN_MAXLV;
	public GameObject SELECTED_BTN_TOLOCK;
	public GameObject SELECTED_BTN_TOUNLOCK;
	public UISprite SPRITE_BTN_LVUP;
	public UILabel Label_Price_Lvup;
	public UISprite UPGRADE_SPRITE_MERGEMON;
	public UISprite[] UPGRADE_SPRITE_FLAME = new UISprite[2];
	public GameObject UPGRADE_OB_STAR;
	public UILabel UPGRADE_Label_Lv_Rare_MM;
	public UILabel UPGRADE_Label_Plus_Rare_MM;
	public UILabel UPGRADE_Label_NAME;
	public UILabel UPGRADE_Label_RARE;
	public UILabel UPGRADE_Label_DAMAGE;
	public UILabel UPGRADE_Label_HP;
	public UILabel UPGRADE_Label_DEFENSE;
	public UILabel UPGRADE_Label_TYPE;
	public UILabel UPGRADE_Label_ELEMENTAL;
	public UILabel UPGRADE_Label_CRI_PER;
	public UILabel UPGRADE_Label_CRI_DAM;
	public UILabel UPGRADE_Label_TRUE_DAMAGE;
	public UILabel UPGRADE_Label_SKILL;
	public UISprite[] UPGRADE_SPRITE_ELE_STONE_ALPHA;
	public UILabel Evol_Label_Name;
	public UISprite Evol_Sprite_Now_MM;
	public UISprite Evol_Sprite_Next_MM;
	public UISprite Evol_Sprite_Mat_MM;
	public UILabel Evol_Label_RARE;
	public UILabel Evol_Label_RARE_Next;
	public GameObject Evol_OB_STAR_Now;
	public GameObject Evol_OB_STAR_Next;
	public UILabel Evol_Label_Need_Mergemon;
	public UILabel Evol_Label_Need_Material;
	public UISprite Evol_Sprite_Btn;
	public UILabel Label_Evolv_Price;
	public UISprite[] Evol_Sprite_Flame_All;
	public GameObject Evol_OB_Can;
	public GameObject Evol_OB_Max;
	// Rune
	public UISprite[] Rune_Equiped_Sprite = new UISprite[4];
	public UISprite[] Rune_Frame_1_Equiped_Sprite = new UISprite[4];
	public UISprite[] Rune_Frame_2_Equiped_Sprite = new UISprite[4];
	public GameObject[] Rune_OB_STAR_Equiped = new GameObject[4];
	public UILabel[] Rune_Equiped_Label_Level = new UILabel[4];
	public UISprite Rune_Mergemon_Sprite;
	public UISprite[] Rune_Mergemon_Sprite_Flame_All;
	public UILabel Rune_Mergemon_Label_RARE;
	public GameObject Rune_Mergemon_OB_STAR;
	public UILabel Label_Selected_Rune_Name;
	public UILabel Label_Selected_Rune_Text;
	public UILabel Label_Selected_Rune_Value;
	public UILabel Rune_Selected_Rare;
	public UILabel Label_Selected_Rune_Text_popup;
	public UILabel Label_Selected_Rune_Value_popup;
	public UISprite Sprite_Selected_Rune;
	public UISprite[] Sprite_Selected_Rune_Flame = new UISprite[2];
	public UILabel Label_Selected_Rune_Lv;
	public GameObject OB_STAR_Selected_Rune;
	
	public GameObject BTN_Selected_Rune_TOLOCK;
	public GameObject BTN_Selected_Rune_TOUNLOCK;
	public GameObject BTN_Selected_Rune_UNEQUIP;
	public GameObject BTN_Selected_Rune_EQUIP;
	public GameObject BTN_Selected_Rune_EQUIPED;
	public GameObject BTN_Selected_Rune_SELL;
	public GameObject BTN_Selected_Rune_UPGRADE;
	public GameObject BTN_Selected_Rune_UPGRADE_POPUP;
	public GameObject BTN_Selected_Rune_MAX;
	public GameObject BTN_Selected_Rune_MAX_POPUP;
	
	public UISprite Sprite_Selected_Rune_Upgrade;
	public UILabel Label_Selected_Rune_Upgrade_Price;
	public UILabel Label_Selected_Rune_Sell_Price;
	public UILabel Label_Selected_Rune_Unequip_Price;
	public UISprite Sprite_Selected_Rune_Unequip;
	public UILabel Label_Selected_Rune_Upgrade_Persent;
	// Skin
	public UILabel Label_Selected_Skin_Name;
	public UILabel Label_Selected_Skin_No;
	public UILabel Label_Selected_Skin_Num;
	public GameObject Ob_Selected_Skin_Star;
	public UISprite Sprite_Selected_Skin_Icon;
	public GameObject Ob_Selected_Skin_Lock;
	public UISprite[] Sprite_Selected_Skin_Flame;
	public GameObject BTN_OB_SKIN_SELECTED_EQUIP;
	public GameObject BTN_OB_SKIN_SELECTED_EQUIPPED;
	public GameObject BTN_OB_SKIN_SELECTED_LOCKED;
	
	public UILabel LB_Selected_Bullet_Type;
	public UILabel LB_Selected_Bullet_Dam;
	public UILabel LB_Selected_Bullet_ReloadTime;
	public UILabel LB_Selected_Bullet_Cri_Per;
	public UILabel LB_Selected_Bullet_Cri_Dam;
	public UILabel LB_Selected_Bullet_Double_Per;
	public UILabel LB_Selected_Bullet_Speacial_Name;
	public UILabel LB_Selected_Bullet_Speacial_val;
	
	public GameObject[] Ob_Skin_Mix_4x_Lock;
	public UISprite[] Sprite_Skin_Mix_4x;
	public UISprite[] Sprite_Skin_Mix_4x_Frame_Back;
	public UISprite[] Sprite_Skin_Mix_4x_Frame_Round;
	public GameObject FX_ON_Skin_Mix_4x;
	public UISprite Sprite_Btn_Mix_4x;
	/// <summary>
	/// Private, so not serialized; its length of 4 is fixed here.
	/// </summary>
	private int[] Index_Skin_Mix_4x_Array = new int[4];
	private bool Can_Mix_Skin_4x;
	
	public UISprite[] Sprite_Skin_Mix_44x_Frame;
	public UILabel Label_numb_Mix_44x;
	public GameObject FX_ON_Skin_Mix_44x;
	public UISprite Sprite_Btn_Mix_44x;
	public GameObject[] Ob_Skin_Mix_44x_On = new GameObject[2];
	/// <summary>
	/// Private with a fixed length of 44, independent of any Inspector setting.
	/// </summary>
	private int[] Index_Skin_Mix_44x_Array = new int[44];
	private bool Can_Mix_Skin_44x;
	
	
	public UILabel Label_Lv;
	public UISprite Sprite_Bar_Exp;
	private float Now_Exp;
	private float Need_Exp;
	public UILabel Label_Gold;
	public UILabel Label_Gem;
	public UILabel Label_Ruby;
	public UILabel Label_Ruby_in_tank_tap;
	public UILabel[] Label_Elemental_Stone = new UILabel[5];
	public Animation Ani_Gold;
	public Animation Ani_Gem;
	public UILabel Label_Cristal_3;
	public UILabel Label_Cristal_4;
	public UILabel Label_Cristal_5;
	public UILabel Label_Mileage;
	public UILabel[] Label_Ticket = new UILabel[4];
	public UILabel Label_Ticket_Tower;
	public UILabel Label_Ticket_FastMove;
	public UISprite Sprite_Bar_FastMove;
	public GameObject EF_FastMove_On;
	public UILabel Label_FastMove_Stage;
	public UILabel Label_Stage;
	public UISprite Sprite_Color_Frame_Now_Stage;
	public UILabel Label_Stage_Best;
	public GameObject[] OB_CLEARED_TOWER = new GameObject[2];
	public GameObject[] Ob_Get_Items_Tower_Reward = new GameObject[3];
	public UISprite[] Sprite_Get_Items_Tower_Reward = new UISprite[3];
	public UISprite[] Sprite_Get_Items_Tower_Reward_Flame_Round= new UISprite[3];
	public UISprite[] Sprite_Get_Items_Tower_Reward_Flame_Bg= new UISprite[3];
	public UILabel[] Label_Get_Items_Tower_Reward = new UILabel[3];
	public UI2DSprite[] Sprite_Glow_Ani_Tower_Reward = new UI2DSprite[3];
	
	/// <summary>
	/// Loaded from playerLevel; a value of 0 triggers the tutorial message in Check_Lv_0_First and
	/// the finger hints in Check_Lv_0_Finger.
	/// </summary>
	private int LV;
	[HideInInspector] public double EXP;
	private double GOLD;
	private int GEM;
	private int MILEAGE;
	private double SOULSTONE;
	private double RUBY;
	public int Ticket_Tower;
	private int Ticket_FastMove;
	[HideInInspector] public float Stream_Time;
	/// <summary>
	/// Loaded from Now_Stage and raised to 1 when it is zero or negative.
	/// </summary>
	[HideInInspector] private int NOW_STAGE;
	[HideInInspector] public int isSelected_Tier = 1;
	
	/// <summary>
	/// PlayerData_Load fills only indices 1 to 5; index 0 keeps its default of 0.
	/// </summary>
	private double[] Elemental_Stone = new double[6];
	/// <summary>
	/// All 10 entries are copied from gameData.Cristal on load, so that source must have at least
	/// 10 elements.
	/// </summary>
	private double[] Cristacl = new double[10];
	/// <summary>
	/// All 50 entries are copied from gameData.Rare_Egg on load; a shorter source array would throw
	/// IndexOutOfRangeException.
	/// </summary>
	private int[] RARE_EGG = new int[50];
	private int[] GIFT = new int[10];
	[HideInInspector] public int[] Ticket = new int[4];
	/// <summary>
	/// Next floor for each of the three towers: cleared count plus one, capped at 50.
	/// </summary>
	public int[] NowStage_Tower = new int[3];
	/// <summary>
	/// Raw cleared counts, not capped, so with Max_Tower[0] = 50 this holds 50 while
	/// NowStage_Tower[0] is also capped to 50.
	/// </summary>
	public int[] NowCleared_Tower = new int[3];
	[HideInInspector] public int MAX_MERGEMON_NORMAL;
	[HideInInspector] public int MAX_MERGEMON_RARE;
	[HideInInspector] public int NOW_MERGEMON_NORMAL;
	[HideInInspector] public int NOW_MERGEMON_RARE;
	
	public int[] Index_MM_Normal = new int[50];
	public Vector3[] Pos_MM_Normal = new Vector3[50];
	public GameObject[] OB_MM_Normal_Merge = new GameObject[50];
	
	public UILabel Label_Egg;
	public UISprite Bar_Egg_Make;
	public UILabel Label_Normal_MM;
	public UILabel Label_Rare_MM;
	
	
	private Ray ray;
	private RaycastHit2D hit;
	private GameObject Drag_Ob;
	[HideInInspector] public bool isClick;
	private Vector2 clickCursor;
	private Vector2 spawnPosition;
	
	
	/// <summary>
	/// Awake sets this to true again, overriding any value saved in the scene, since
	/// HideInInspector fields are still serialized.
	/// </summary>
	[HideInInspector] public bool UI_ACTIVE = true;
	// mergemon select
	[HideInInspector] public int Index_Selected_Rare_Mergemon = 1;
	[HideInInspector] public int Star_Selected_Rare_Mergemon;
	[HideInInspector] public int Rare_Selected_Rare_Mergemon;
	[HideInInspector] public int Elemental_Selected_Rare_Mergemon;
	
	// rune select
	
	public int[] Equiped_Runes_index = new int[4];
	public int[] Equiped_Runes_img_type = new int[4];
	public int[] Equiped_Runes_img_numb = new int[4];
	public int[] Equiped_Runes_lv = new int[4];
	public int[] Equiped_Runes_star = new int[4];
	public bool[] Equiped_Runes_Lock = new bool[4];
	/// <summary>
	/// Starts at 1, not 0.
	/// </summary>
	public int Selected_Runes_Index = 1;
	public int Selected_Runes_Name_Int = 1;
	public int Selected_Runes_Lv;
	public int Selected_Runes_Star;
	public int Selected_Runes_Ab_Type;
	public int Selected_Runes_Type;
	public int Selected_Runes_Value_Now;
	public int Selected_Runes_Value_Next;
	
	public bool Selected_Runes_Locked;
	public bool Selected_Runes_Equiped_Locked;
	
	private double Selected_Runes_Price_Upgrade;
	private double Selected_Runes_Price_Sell;
	private int Selected_Runes_Price_Unequip;
	
	private bool Ing_Upgrade_Rune;
	/// <summary>
	/// PlayerData_Load reads slot 0 after LoadData_First_Mergemon returns and copies it into
	/// State_Mergemon_T_Select_Numb.
	/// </summary>
	public int[] Index_MM_Rare = new int[6];
	
	/// <summary>
	/// Runs before any Start, so other objects can use instance from their own Start. It needs the
	/// DataManager singleton and BGM_MANAGER.instance to exist already.
	/// </summary>
	void Awake ()
	{
		instance = this;
		UI_ACTIVE = true;
		// The skin screen starts with the trainer stored in the save data as the selected one.
		State_Skin_T_Select_Numb = Singleton<DataManager>.Instance.gameData.Selected_Trainer;
		BGM_MANAGER.instance.SetBgm(1);
	}
	
	void Start ()
	{

		// Must run first: the UI-setup and check calls below read LV and the other fields it
		// fills.
		PlayerData_Load();
		// Turns the black overlay on when the lobby starts.
		BLACK_UI.SetActive(true);
		
		// These resets give a fresh lobby the same starting tabs every time, whatever was
		// serialized.
		MonsterNumb = 0;
		State_Mergemon_T_Top = 1;
		State_UI_QUEST_1_MIDDLE = 1;
		State_UI_BOOK_1_MIDDLE = 0;
		State_UI_BOOK_2_MIDDLE = 0;
		SetUI_Material();
		SetUI();
		SetUI_View_Stage_Text();
		Check_Lv_0_First();
		// Reset after Check_Lv_0_First, so when Check_Lv_0_Finger runs for a level-0 player, the
		// first finger is the one shown.
		OB_LV_0_FINGER_STATE = 0;
		// Order matters: Check_Review and Check_OpenBag may each set State_All and call SetUI. If
		// both fire, the review screen (7) is built first and then replaced by the bag (1),
		// because Check_OpenBag runs last.
		Check_Advanture();
		Check_Review();
		Check_OpenBag();
	}
	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, so the review screen opens once, the first
	/// time the lobby loads after Max_Mode_Clear[1] reaches at least 1. Storing 1 afterwards keeps
	/// it from opening again.
	/// </summary>
	private void Check_Review()
	{
		if(PlayerPrefs.GetInt("REVIEW") == 0 && Singleton<DataManager>.Instance.gameData.Max_Mode_Clear[1] >= 1)
		{
			instance.State_All = 7;
			instance.SetUI();
			PlayerPrefs.SetInt("REVIEW",1);
		}
	}
	/// <summary>
	/// One-shot request: the flag is cleared before the bag opens, so each time it is set to 1, the
	/// bag opens on a single lobby load. The bag is top screen 1 with UI state 0 and mergemon tab
	/// 5.
	/// </summary>
	private void Check_OpenBag()
	{
		if(PlayerPrefs.GetInt("openbag") == 1)
		{
			PlayerPrefs.SetInt("openbag",0);
			State_All = 1;
			State_UI = 0;
			State_Mergemon_T_Top = 5;
			SetUI();
		}
	}
	/// <summary>
	/// Maps the highest cleared stage in mode 0 to an adventure page in tens: 0–9 gives 0, 10–19
	/// gives 1, and so on, with 40–49 and anything of 50 or more both giving 4. For example, 25
	/// gives page 2. Negative values fall into the first branch and give page 0, so every int lands
	/// on some page.
	/// </summary>
	private void Check_Advanture()
	{
		int Sstage = Singleton<DataManager>.Instance.gameData.Max_Mode_Clear[0];
		
		if(Sstage <= 9)
		{
			State_UI_BATTLE_1_MIDDLE = 0;
		}else if(10 <= Sstage && Sstage <= 19){
			State_UI_BATTLE_1_MIDDLE = 1;
		}else if(20 <= Sstage && Sstage <= 29){
			State_UI_BATTLE_1_MIDDLE = 2;
		}else if(30 <= Sstage && Sstage <= 39){
			State_UI_BATTLE_1_MIDDLE = 3;
		}else if(40 <= Sstage && Sstage <= 49){
			State_UI_BATTLE_1_MIDDLE = 4;
		}else if(Sstage >= 50){
			State_UI_BATTLE_1_MIDDLE = 4;
		}
		
	}
	/// <summary>
	/// Level 0 counts as a new player and gets tutorial message 0.
	/// </summary>
	private void Check_Lv_0_First()
	{
		if(LV == 0)
		{
			EffectManager.instance.SystemMessage_Tuto_View(0);
		}
	}
	/// <summary>
	/// Any level other than 0 hides both fingers, whatever the state value is.
	/// </summary>
	private void Check_Lv_0_Finger()
	{
		if(LV == 0)
		{
			switch (OB_LV_0_FINGER_STATE)
			{
			case 0:
				OB_LV_0_FINGER[0].SetActive(true);
				OB_LV_0_FINGER[1].SetActive(false);
				break;
			case 1:
				OB_LV_0_FINGER[0].SetActive(false);
				OB_LV_0_FINGER[1].SetActive(true);
				break;
			case 2:
				OB_LV_0_FINGER[0].SetActive(false);
				OB_LV_0_FINGER[1].SetActive(false);
				break;
			}
		}else{
			OB_LV_0_FINGER[0].SetActive(false);
			OB_LV_0_FINGER[1].SetActive(false);
		}
		
	}
	/// <summary>
	/// Copies save data into this component's own fields and arrays element by element. Later
	/// changes to gameData do not show here until this runs again, and changes here do not write
	/// back by themselves.
	/// </summary>
	private void PlayerData_Load()
	{
		LV = Singleton<DataManager>.Instance.gameData.playerLevel;
		EXP = Singleton<DataManager>.Instance.gameData.playerExp;
		GOLD = Singleton<DataManager>.Instance.gameData.Gold;
		GEM = Singleton<DataManager>.Instance.gameData.Gem;
		MILEAGE = Singleton<DataManager>.Instance.gameData.Mileage;
		RUBY = Singleton<DataManager>.Instance.gameData.Ruby;
		SOULSTONE = Singleton<DataManager>.Instance.gameData.SoulStone;
		// Only indices 1 to 5 are loaded; index 0 of both arrays is skipped.
		Elemental_Stone[1] = Singleton<DataManager>.Instance.gameData.Stone_Elemental[1];
		Elemental_Stone[2] = Singleton<DataManager>.Instance.gameData.Stone_Elemental[2];
		Elemental_Stone[3] = Singleton<DataManager>.Instance.gameData.Stone_Elemental[3];
		Elemental_Stone[4] = Singleton<DataManager>.Instance.gameData.Stone_Elemental[4];
		Elemental_Stone[5] = Singleton<DataManager>.Instance.gameData.Stone_Elemental[5];
		// The next playable floor is one past the highest cleared floor, then capped at 50 below,
		// so a fully cleared tower keeps showing floor 50 instead of 51.
		NowStage_Tower[0] = Singleton<DataManager>.Instance.gameData.Max_Tower[0] + 1;
		NowStage_Tower[1] = Singleton<DataManager>.Instance.gameData.Max_Tower[1] + 1;
		NowStage_Tower[2] = Singleton<DataManager>.Instance.gameData.Max_Tower[2] + 1;
		if(NowStage_Tower[0] > 50)
		{
			NowStage_Tower[0] = 50;
		}
		if(NowStage_Tower[1] > 50)
		{
			NowStage_Tower[1] = 50;
		}
		if(NowStage_Tower[2] > 50)
		{
			NowStage_Tower[2] = 50;
		}
		NowCleared_Tower[0] = Singleton<DataManager>.Instance.gameData.Max_Tower[0];
		NowCleared_Tower[1] = Singleton<DataManager>.Instance.gameData.Max_Tower[1];
		NowCleared_Tower[2] = Singleton<DataManager>.Instance.gameData.Max_Tower[2];
		
		// Each loop copies a fixed count (10, 50, 10, 4), so each source array in gameData must be
		// at least that long.
		for(int i=0;i<10;i++)
		{
			Cristacl[i] = Singleton<DataManager>.Instance.gameData.Cristal[i];
		}
		for(int i=0;i<50;i++)
		{
			RARE_EGG[i] = Singleton<DataManager>.Instance.gameData.Rare_Egg[i];
		}
		for(int i=0;i<10;i++)
		{
			GIFT[i] = Singleton<DataManager>.Instance.gameData.Gift[i];
		}
		for(int i=0;i<4;i++)
		{
			Ticket[i] = Singleton<DataManager>.Instance.gameData.Ticket[i];
		}
		Ticket_Tower = Singleton<DataManager>.Instance.gameData.Ticket_Tower;
		Ticket_FastMove = Singleton<DataManager>.Instance.gameData.Ticket_FastMove;
		
		
		NOW_STAGE = Singleton<DataManager>.Instance.gameData.Now_Stage;
		
		// Guards against a zero or negative saved stage by starting from stage 1.
		if(NOW_STAGE <= 0)
		{
			NOW_STAGE = 1;
		}
		
		Get_Data_Egg();
		
		// Cleared to 0 before LoadData_First_Mergemon runs, so the rare count starts from zero on
		// every load.
		NOW_MERGEMON_RARE = 0;
		
		LoadData_First_Mergemon();
		// The mergemon number in team slot 0 becomes the selected one when the lobby opens.
		State_Mergemon_T_Select_Numb = Index_MM_Rare[0];
	}
}
