/*
 * Drives the lobby's bottom menu and its tabs: it locks or unlocks buttons by player level, shows
 * the level each locked button needs, and lights red notification dots where the player can act.
 * Start runs three passes on the scene instance that Awake stores in the static field: first
 * Check_Red_Icon, then Check_Btn_Unlock, then Set_Label_Unlock_Lv. Every threshold is read from
 * Unlock_Lv_Manager, and the player's level is read from DataManager's game data. Check_Red_Icon
 * first clears every dot and its flag. It then sets flags from saved data, currencies, PlayerPrefs
 * keys and tickets, copies the flags onto the dots, and finally asks Quest_Script to refresh its
 * own dots.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using JsonFx.Json;

/// <summary>
/// Holds inspector references for buttons, lock images, labels and red dots. Each red-dot
/// GameObject array is paired with a private bool array of fixed size. Check_Red_Icon computes all
/// the flags first and applies them to the GameObjects only at the end.
/// </summary>
public class Lobby_UI_Script : MonoBehaviour
{

    /// <summary>
    /// Set in Awake to the component that awoke most recently; nothing else in this class assigns
    /// it.
    /// </summary>
    public static Lobby_UI_Script instance;

    /// <summary>
    /// Bottom-bar buttons come in pairs. While a button is locked, its BoxCollider is disabled so
    /// taps do not reach it, and its lock image is shown over it. Check_Btn_Unlock always flips
    /// both halves of a pair together.
    /// </summary>
    public BoxCollider BTN_BOT_COLLIDER_MONSTER;
    public GameObject BTN_BOT_LOCKIMG_MONSTER;

    public BoxCollider BTN_BOT_COLLIDER_LAB;
    public GameObject BTN_BOT_LOCKIMG_LAB;

    public BoxCollider BTN_BOT_COLLIDER_TRAINER;
    public GameObject BTN_BOT_LOCKIMG_TRAINER;

    public BoxCollider BTN_BOT_COLLIDER_SHOP;
    public GameObject BTN_BOT_LOCKIMG_SHOP;

    public BoxCollider BTN_BOT_COLLIDER_BATTLE;
    public GameObject BTN_BOT_LOCKIMG_BATTLE;

    /// <summary>
    /// The return and day-seven buttons have no collider or lock image of their own; they are only
    /// hidden until their unlock level.
    /// </summary>
    public GameObject BTN_BOT_RETURN;

    /// <summary>
    /// The rush skill button is shown or hidden on its own, alongside the rush tab's lock image and
    /// collider below.
    /// </summary>
    public GameObject BTN_SKILL_RUSH;
    /// <summary>
    /// These tab-level pairs follow the same locked and unlocked scheme as the bottom buttons, each
    /// with its own Unlock_Lv_Manager threshold.
    /// </summary>
    public BoxCollider BTN_TAP_COLLIDER_RUSH;
    public GameObject BTN_TAP_LOCKIMG_RUSH;

    public GameObject BTN_BOT_DAY7;

    public BoxCollider BTN_TAP_COLLIDER_MAGICSHOP;
    /// <summary>
    /// The double underscore is part of this field's name and must match wherever it is wired in
    /// the inspector.
    /// </summary>
    public GameObject BTN_TAP_LOCKIMG__MAGICSHOP;
    public BoxCollider BTN_TAP_COLLIDER_UPGRADE_SOLDIER;
    public GameObject BTN_TAP_LOCKIMG_UPGRADE_SOLDIER;

    public BoxCollider BTN_TAP_COLLIDER_RUNE;
    public GameObject BTN_TAP_LOCKIMG_RUNE;

    public BoxCollider BTN_TAP_COLLIDER_TRAINBOOK;
    public GameObject BTN_TAP_LOCKIMG_TRAINBOOK;

    public BoxCollider BTN_TAP_COLLIDER_SKILL;
    public GameObject BTN_TAP_LOCKIMG_SKILL;

    public BoxCollider BTN_TAP_COLLIDER_SHOP_ITEM;
    public GameObject BTN_TAP_LOCKIMG_SHOP_ITEM;

    public BoxCollider BTN_TAP_COLLIDER_SHOP_MONSTER;
    public GameObject BTN_TAP_LOCKIMG_SHOP_MONSTER;

    public BoxCollider BTN_TAP_COLLIDER_BATTLE_GOLEM;
    public GameObject BTN_TAP_LOCKIMG_BATTLE_GOLEM;

    public BoxCollider BTN_TAP_COLLIDER_BATTLE_DRAGON;
    public GameObject BTN_TAP_LOCKIMG_BATTLE_DRAGON;

    public BoxCollider BTN_TAP_COLLIDER_BATTLE_EVENT;
    public GameObject BTN_TAP_LOCKIMG_BATTLE_EVENT;

    public BoxCollider BTN_TAP_COLLIDER_BATTLE_TOWER;
    public GameObject BTN_TAP_LOCKIMG_BATTLE_TOWER;


    ///////////////////////////////////////

    public GameObject RedIcon_Monster;
    /// <summary>
    /// Top-level flag for the monster menu dot. Any monster sub-check can set it, and it is still
    /// gated by LV_0_MONSTER_BTN before it is shown.
    /// </summary>
    bool Bool_RI_Monster;
    public GameObject[] RedIcon_Monster_Tap;
    /// <summary>
    /// Each bool array's length sets how many entries of its paired GameObject array the loops
    /// touch. The inspector array must hold at least that many elements, or the reset loop throws
    /// IndexOutOfRangeException.
    /// </summary>
    bool[] Bool_RI_Monster_Tap = new bool[6];
    public GameObject[] RedIcon_Monster_Team;
    /// <summary>
    /// One flag per team slot, indexed the same way as Index_MM_Rare.
    /// </summary>
    bool[] Bool_RI_Monster_Team = new bool[6];
    public GameObject[] RedIcon_Monster_Btn;
    /// <summary>
    /// Slot 1 marks a possible level-up on the selected monster. Slot 0 marks grade-up, plus-up or
    /// rune work.
    /// </summary>
    bool[] Bool_RI_Monster_Btn = new bool[2];
    public GameObject[] RedIcon_Monster_Upgrade_In;
    /// <summary>
    /// Slot 0 marks grade-up on the selected monster. Slot 1 is lit by any rune key.
    /// </summary>
    bool[] Bool_RI_Monster_Upgrade_In = new bool[2];
    public GameObject[] RedIcon_Monster_Upgrade_Rune;
    /// <summary>
    /// One slot per red_rune_N PlayerPrefs key, where N runs from 1 to 4 and maps to slots 0 to 3.
    /// </summary>
    bool[] Bool_RI_Monster_Upgrade_Rune = new bool[4];
    public GameObject[] RedIcon_Monster_Bag;
    /// <summary>
    /// Slot 0 is for warehouse monsters and slot 1 is for rare eggs. Both also light monster tab 5.
    /// </summary>
    bool[] Bool_RI_Monster_Bag = new bool[2];


    /////////

    public GameObject RedIcon_Lab;
    bool Bool_RI_Lab;
    public GameObject[] RedIcon_Lab_Tap;
    /// <summary>
    /// Only slot 0 is ever flagged by the checks below.
    /// </summary>
    bool[] Bool_RI_Lab_Tap = new bool[3];
    public GameObject[] RedIcon_Lab_Production_Tap;
    /// <summary>
    /// Slot 0 is for the gold lab upgrade, slot 1 for gem, and slot 2 for ruby, which covers lab
    /// index 4 and egg indices 40 to 44.
    /// </summary>
    bool[] Bool_RI_Lab_Production_Tap = new bool[3];

    /////////

    public GameObject RedIcon_Trainer;
    bool Bool_RI_Trainer;
    public GameObject[] RedIcon_Trainer_Tap;
    bool[] Bool_RI_Trainer_Tap = new bool[4];
    public GameObject[] RedIcon_Trainer_Bot;
    /// <summary>
    /// One slot per red_trainer_N key, where N runs from 1 to 5.
    /// </summary>
    bool[] Bool_RI_Trainer_Bot = new bool[5];

    /////////

    public GameObject RedIcon_Shop;
    bool Bool_RI_Shop;
    public GameObject[] RedIcon_Shop_Tap;
    /// <summary>
    /// Slot 0 collects the airdrop and goal-pack dots. Slot 1 collects the gift, buff and
    /// magic-shop dots.
    /// </summary>
    bool[] Bool_RI_Shop_Tap = new bool[3];
    public GameObject[] RedIcon_Shop_Tap_1;
    /// <summary>
    /// Sub-dots under shop tab 0: slot 3 is the airdrop and slot 1 is the goal pack.
    /// </summary>
    bool[] Bool_RI_Shop_Tap_1 = new bool[4];
    public GameObject[] RedIcon_Shop_Tap_2;
    /// <summary>
    /// Sub-dots under shop tab 1: slot 0 is the gift or buff, and slot 3 is the magic shop.
    /// </summary>
    bool[] Bool_RI_Shop_Tap_2 = new bool[4];

    /////////

    public GameObject RedIcon_Advanture;
    bool Bool_RI_Advanture;
    public GameObject[] RedIcon_Advanture_Tap;
    /// <summary>
    /// Slots 0 to 3 follow Ticket[0] to Ticket[3], and slot 4 follows Ticket_Tower.
    /// </summary>
    bool[] Bool_RI_Advanture_Tap = new bool[5];

    /////////

    public GameObject RedIcon_Book;
    bool Bool_RI_Book;
    public GameObject[] RedIcon_Book_Tap;
    /// <summary>
    /// Slot 0 is for unclaimed monster book rewards and slot 1 for unclaimed trainer skin rewards.
    /// </summary>
    bool[] Bool_RI_Book_Tap = new bool[4];
    public GameObject[] RedIcon_Book_Tap_mergemon;
    /// <summary>
    /// Filled by rarity: rarities 0 to 2 share slot 0, and rarities 3, 4 and 5 map to slots 1, 2
    /// and 3.
    /// </summary>
    bool[] Bool_RI_Book_Tap_mergemon = new bool[6];
    public GameObject[] RedIcon_Book_Tap_skin;
    /// <summary>
    /// Filled by B_STAR minus one, so stars 1 to 5 map to slots 0 to 4.
    /// </summary>
    bool[] Bool_RI_Book_Tap_skin = new bool[5];




    /// <summary>
    /// Labels that show the level at which each locked button opens. Set_Label_Unlock_Lv fills them
    /// once, in Start.
    /// </summary>
    public UILabel Label_Unlock_LV_Soldier;
    public UILabel Label_Unlock_LV_Lab;
    public UILabel Label_Unlock_LV_Tank;
    public UILabel Label_Unlock_LV_Shop;
    public UILabel Label_Unlock_LV_Hunting;

    public UILabel Label_Unlock_LV_t_Upgrade;
    public UILabel Label_Unlock_LV_t_Upgrade_Rune;
    public UILabel Label_Unlock_LV_t_TrainingBook;
    public UILabel Label_Unlock_LV_t_Rush;
    public UILabel Label_Unlock_LV_t_TankSkill;
    public UILabel Label_Unlock_LV_t_Shop_Item;
    public UILabel Label_Unlock_LV_t_Shop_Soldier;
    public UILabel Label_Unlock_LV_t_Shop_AirDrop;
    public UILabel Label_Unlock_LV_t_Hunting_2;
    public UILabel Label_Unlock_LV_t_Hunting_3;
    public UILabel Label_Unlock_LV_t_Hunting_4;

    /// <summary>
    /// Concatenating with the empty string turns each threshold into label text; for example, a
    /// value of 12 becomes "12". The player's level is never checked here, so the labels show
    /// thresholds whether or not the button is already open.
    /// </summary>
    void Set_Label_Unlock_Lv()
    {
        Label_Unlock_LV_Soldier.text = "" + Unlock_Lv_Manager.instance.LV_0_MONSTER_BTN;
        Label_Unlock_LV_Lab.text = "" + Unlock_Lv_Manager.instance.LV_1_LAB_BTN;
        Label_Unlock_LV_Tank.text = "" + Unlock_Lv_Manager.instance.LV_2_TRAINER_BTN;
        Label_Unlock_LV_Shop.text = "" + Unlock_Lv_Manager.instance.LV_3_SHOP_BTN;
        Label_Unlock_LV_Hunting.text = "" + Unlock_Lv_Manager.instance.LV_8_BATTLE_BTN;

        // The tab labels use the same thresholds that Check_Btn_Unlock compares against, so each
        // label's number is the level at which the matching lock image disappears.
        Label_Unlock_LV_t_Upgrade.text = "" + Unlock_Lv_Manager.instance.LV_SOLDIER_UPGRADE_BTN;
        Label_Unlock_LV_t_Upgrade_Rune.text = "" + Unlock_Lv_Manager.instance.LV_RUNE_TAP;
        Label_Unlock_LV_t_TrainingBook.text = "" + Unlock_Lv_Manager.instance.LV_TRAININGBOOK_TAP;
        Label_Unlock_LV_t_Rush.text = "" + Unlock_Lv_Manager.instance.LV_RUSH;
        Label_Unlock_LV_t_TankSkill.text = "" + Unlock_Lv_Manager.instance.LV_SKILL_TAP;
        Label_Unlock_LV_t_Shop_Item.text = "" + Unlock_Lv_Manager.instance.LV_SHOP_ITEM_TAP;
        Label_Unlock_LV_t_Shop_Soldier.text = "" + Unlock_Lv_Manager.instance.LV_SHOP_MONSTER_TAP;
        Label_Unlock_LV_t_Shop_AirDrop.text = "" + Unlock_Lv_Manager.instance.LV_MAGICSHOP_TAP;
        Label_Unlock_LV_t_Hunting_2.text = "" + Unlock_Lv_Manager.instance.LV_BATTLE_2_TAP;
        Label_Unlock_LV_t_Hunting_3.text = "" + Unlock_Lv_Manager.instance.LV_BATTLE_3_TAP;
        // The Hunting_4 label shows the tower threshold, LV_BATTLE_5_TOWER, which is also the one
        // that unlocks the tower tab.
        Label_Unlock_LV_t_Hunting_4.text = "" + Unlock_Lv_Manager.instance.LV_BATTLE_5_TOWER;
              
    }

    void Awake()
    {
        // Assigned in Awake so the static field is set before any Start in the scene runs,
        // including this component's own Start.
        instance = this;
    }

    

    // Use this for initialization
    void Start()
    {
        
        // Order matters: the badge pass reads Unlock_Lv_Manager and GameScript_Lobby_RENVATEC, so those
        // instances must exist before this Start runs.
        Check_Red_Icon();
        // Button locks and labels depend only on level and thresholds, never on the badge flags,
        // so running them after Check_Red_Icon does not change their outcome.
        Check_Btn_Unlock();
        Set_Label_Unlock_Lv();
    }


    /// <summary>
    /// Recomputes every red dot from scratch in three stages. It resets all flags and hides all
    /// dots, evaluates each feature's conditions into flags, and then applies the flags to the
    /// GameObjects. During evaluation a flag only ever goes from false to true, so a dot shows if
    /// any single condition for it holds. Because the method begins with a full reset, repeated
    /// calls leave no dots over from an earlier call.
    /// </summary>
    public void Check_Red_Icon()
    {
        // The level is read once and reused by every level gate below.
        int myLv = Singleton<DataManager>.Instance.gameData.playerLevel;
        //// Monster ////
        //////// Team
        Bool_RI_Monster = false;
        // Clearing the GameObjects here as well as the flags matters for the shop and book
        // sub-dots, which the apply stage below only ever switches on.
        RedIcon_Monster.SetActive(false);
        for (int i = 0; i < Bool_RI_Monster_Tap.Length; i++)
        {
            Bool_RI_Monster_Tap[i] = false;
            RedIcon_Monster_Tap[i].SetActive(false);
        }
        for (int i = 0; i < Bool_RI_Monster_Team.Length; i++)
        {
            Bool_RI_Monster_Team[i] = false;
            RedIcon_Monster_Team[i].SetActive(false);
        }
        for (int i = 0; i < Bool_RI_Monster_Btn.Length; i++)
        {
            Bool_RI_Monster_Btn[i] = false;

            RedIcon_Monster_Btn[i].SetActive(false);
        }
        for (int i = 0; i < Bool_RI_Monster_Upgrade_In.Length; i++)
        {
            Bool_RI_Monster_Upgrade_In[i] = false;

            RedIcon_Monster_Upgrade_In[i].SetActive(false);
        }
        for (int i = 0; i < Bool_RI_Monster_Bag.Length; i++)
        {
            Bool_RI_Monster_Bag[i] = false;
            RedIcon_Monster_Bag[i].SetActive(false);
        }
        for (int i = 0; i < Bool_RI_Monster_Upgrade_Rune.Length; i++)
        {
            Bool_RI_Monster_Upgrade_Rune[i] = false;
            RedIcon_Monster_Upgrade_Rune[i].SetActive(false);
        }
        ////////////////////////////////////////////////////////////////
        //// LAB ////
        Bool_RI_Lab = false;
        // The lab, trainer, shop, adventure and book groups below are reset in the same way, with
        // flag and dot cleared together.
        RedIcon_Lab.SetActive(false);
        for (int i = 0; i < Bool_RI_Lab_Tap.Length; i++)
        {
            Bool_RI_Lab_Tap[i] = false;
            RedIcon_Lab_Tap[i].SetActive(false);
        }
        for (int i = 0; i < Bool_RI_Lab_Production_Tap.Length; i++)
        {
            Bool_RI_Lab_Production_Tap[i] = false;
            RedIcon_Lab_Production_Tap[i].SetActive(false);
        }
        ////////////////////////////////////////////////////////////////
        //// Trainer ////
        Bool_RI_Trainer = false;
        RedIcon_Trainer.SetActive(false);
        for (int i = 0; i < Bool_RI_Trainer_Tap.Length; i++)
        {
            Bool_RI_Trainer_Tap[i] = false;
            RedIcon_Trainer_Tap[i].SetActive(false);
        }
        for (int i = 0; i < Bool_RI_Trainer_Bot.Length; i++)
        {
            Bool_RI_Trainer_Bot[i] = false;
            RedIcon_Trainer_Bot[i].SetActive(false);
        }
        ////////////////////////////////////////////////////////////////
        //// Shop ////
        Bool_RI_Shop = false;
        RedIcon_Shop.SetActive(false);
        for (int i = 0; i < Bool_RI_Shop_Tap.Length; i++)
        {
            Bool_RI_Shop_Tap[i] = false;
            RedIcon_Shop_Tap[i].SetActive(false);
        }
        for (int i = 0; i < Bool_RI_Shop_Tap_1.Length; i++)
        {
            Bool_RI_Shop_Tap_1[i] = false;
            RedIcon_Shop_Tap_1[i].SetActive(false);
        }
        for (int i = 0; i < Bool_RI_Shop_Tap_2.Length; i++)
        {
            Bool_RI_Shop_Tap_2[i] = false;
            RedIcon_Shop_Tap_2[i].SetActive(false);
        }
        ////////////////////////////////////////////////////////////////
        //// Adventure/Hunting ////
        Bool_RI_Advanture = false;
        RedIcon_Advanture.SetActive(false);
        for (int i = 0; i < Bool_RI_Advanture_Tap.Length; i++)
        {
            Bool_RI_Advanture_Tap[i] = false;
            RedIcon_Advanture_Tap[i].SetActive(false);
        }
        ////////////////////////////////////////////////////////////////
        //// Book ////
        Bool_RI_Book = false;
        RedIcon_Book.SetActive(false);
        for (int i = 0; i < Bool_RI_Book_Tap.Length; i++)
        {
            Bool_RI_Book_Tap[i] = false;
            RedIcon_Book_Tap[i].SetActive(false);
        }

        for (int i = 0; i < Bool_RI_Book_Tap_mergemon.Length; i++)
        {
            Bool_RI_Book_Tap_mergemon[i] = false;
            RedIcon_Book_Tap_mergemon[i].SetActive(false);
        }

        for (int i = 0; i < Bool_RI_Book_Tap_skin.Length; i++)
        {
            Bool_RI_Book_Tap_skin[i] = false;
            RedIcon_Book_Tap_skin[i].SetActive(false);
        }
        ////////////////////////////////////////////////////////////////
        ////////////////////////////////////////////////////////////////



        ////////////////////////////////////
        //////// Monster_Lv_Up
        ////////////////////////////////////
        for (int i = 0; i < 6; i++)
        {
            // Walks the six team slots. Index_MM_Rare holds a monster number for each slot, and 0
            // marks an empty slot, which is skipped.
            int MonsterNumb = Singleton<DataManager>.Instance.gameData.Index_MM_Rare[i];
            if (MonsterNumb != 0)
            {
                // Reads the placed monster's level, grade and elemental type. The grade selects
                // the level cap through MAX_Lv_Mergemon_Rare.
                int LvNow = Singleton<DataManager>.Instance.gameData.MergeMon_Lv[MonsterNumb];
                int GradeNow = Singleton<DataManager>.Instance.gameData.MergeMon_Grade[MonsterNumb];
                int Ele = DataTableManager.Instance.refMergemon[MonsterNumb].MM_ELEMENTAL;
                int LevelCapGrade = DataBaseScript.instance.MAX_Lv_Mergemon_Rare(GradeNow);
                ////////////////////////////////////////////////// For Monster_Lv_Up RI
                //// Red Icon
                double L_GoldNeed = DataBaseScript.instance.Get_Price_Lvup_Mergemon_Rare(LvNow);

                // Level-up dot: current gold must cover the price for the current level, and the
                // level must be below the grade's cap. Example: a price of 500 with 800 gold at
                // level 9 under a cap of 10 lights it; at level 10 it stays off whatever the gold.
                if (GameScript_Lobby_RENVATEC.instance.Now_Gold() >= L_GoldNeed)
                {
                    if (LvNow < LevelCapGrade)
                    {
                        // Any of the three checks below marks the monster menu, monster tab 1 and
                        // this team slot.
                        Bool_RI_Monster = true;
                        Bool_RI_Monster_Tap[1] = true;
                        Bool_RI_Monster_Team[i] = true;
                        // The button dot shows only for the monster currently open in the team
                        // view: both the team slot and the monster number must match the lobby's
                        // selection state.
                        if (i == GameScript_Lobby_RENVATEC.instance.State_Mergemon_T_Team)
                        {
                            if (GameScript_Lobby_RENVATEC.instance.State_Mergemon_T_Select_Numb == MonsterNumb)
                            {
                                Bool_RI_Monster_Btn[1] = true;
                            }
                        }
                    }
                }
                ////////////////////////////////////////////////// For Monster_Grade_Up RI
                //// Red Icon
                double[] G_MonsterNeed = DataBaseScript.instance.Get_Need_Price_Evolution(GradeNow);

                // Grade-up dot: element 0 of the need array is compared with the owned count of
                // this monster, and element 1 with SoulStone. Both must suffice.
                if (Singleton<DataManager>.Instance.gameData.MergeMon_Have[MonsterNumb] >= G_MonsterNeed[0])
                {
                    if (G_MonsterNeed[1] <= Singleton<DataManager>.Instance.gameData.SoulStone)
                    {
                        Bool_RI_Monster = true;
                        Bool_RI_Monster_Tap[1] = true;
                        Bool_RI_Monster_Team[i] = true;
                        if (GameScript_Lobby_RENVATEC.instance.State_Mergemon_T_Team == i)
                        {
                            if (GameScript_Lobby_RENVATEC.instance.State_Mergemon_T_Select_Numb == MonsterNumb)
                            {
                                Bool_RI_Monster_Btn[0] = true;
                                Bool_RI_Monster_Upgrade_In[0] = true;
                            }
                        }
                    }
                }
                ////////////////////////////////////////////////// For Monster_Plus_Up RI
                //// Red Icon
                int L_Plus_Goal = 0;
                double L_UpPriceVd = 0;
                bool Bool_Plus_RI = false;
                // Plus-up checks add up by grade. Grade 1 tests Plus_1, grade 2 also tests Plus_2,
                // grade 3 also tests Plus_3, and grade 4 or more also tests MergeMon_Plus_5. Each
                // test prices the stored plus value and compares it with this monster's elemental
                // stone. One passing test is enough, since later tests never clear Bool_Plus_RI.
                // Grade 0 runs no tests.
                if (GradeNow >= 1)
                {
                    L_Plus_Goal = Singleton<DataManager>.Instance.gameData.MergeMon_Plus_1[MonsterNumb];
                    L_UpPriceVd = DataBaseScript.instance.Get_Price_Upgrade_Mergemon_Rare(L_Plus_Goal);
                    if (GameScript_Lobby_RENVATEC.instance.Now_Ele_Stone(Ele) >= L_UpPriceVd)
                    {
                        Bool_Plus_RI = true;
                    }
                }

                if (GradeNow >= 2)
                {
                    L_Plus_Goal = Singleton<DataManager>.Instance.gameData.MergeMon_Plus_2[MonsterNumb];
                    L_UpPriceVd = DataBaseScript.instance.Get_Price_Upgrade_Mergemon_Rare(L_Plus_Goal);
                    if (GameScript_Lobby_RENVATEC.instance.Now_Ele_Stone(Ele) >= L_UpPriceVd)
                    {
                        Bool_Plus_RI = true;
                    }
                }
                if (GradeNow >= 3)
                {
                    L_Plus_Goal = Singleton<DataManager>.Instance.gameData.MergeMon_Plus_3[MonsterNumb];
                    L_UpPriceVd = DataBaseScript.instance.Get_Price_Upgrade_Mergemon_Rare(L_Plus_Goal);
                    if (GameScript_Lobby_RENVATEC.instance.Now_Ele_Stone(Ele) >= L_UpPriceVd)
                    {
                        Bool_Plus_RI = true;
                    }
                }
                
                if (GradeNow >= 4)
                {
                    L_Plus_Goal = Singleton<DataManager>.Instance.gameData.MergeMon_Plus_5[MonsterNumb];
                    L_UpPriceVd = DataBaseScript.instance.Get_Price_Upgrade_Mergemon_Rare(L_Plus_Goal);
                    if (GameScript_Lobby_RENVATEC.instance.Now_Ele_Stone(Ele) >= L_UpPriceVd)
                    {
                        Bool_Plus_RI = true;
                    }
                }
                // Plus-up lights the same dots as grade-up except Upgrade_In[0].
                if (Bool_Plus_RI)
                {
                    Bool_RI_Monster = true;
                    Bool_RI_Monster_Tap[1] = true;
                    Bool_RI_Monster_Team[i] = true;
                    if (GameScript_Lobby_RENVATEC.instance.State_Mergemon_T_Team == i)
                    {
                        if (GameScript_Lobby_RENVATEC.instance.State_Mergemon_T_Select_Numb == MonsterNumb)
                        {
                            Bool_RI_Monster_Btn[0] = true;
                        }
                    }
                }
            }
        }
        //////// Monster_Lv_Up
        ////////////////////////////////////
        //////// Monster_Lv_Up_Rune
        ////////////////////////////////////

        if (PlayerPrefs.GetInt("red_rune_1") > 0)
        {
            // PlayerPrefs.GetInt returns 0 for a missing key, so the rune dots stay off until a
            // positive value is stored under red_rune_1 to red_rune_4. Each key lights its own
            // Upgrade_Rune slot plus the shared monster, Upgrade_In[1] and Btn[0] dots.
            Bool_RI_Monster = true;
            Bool_RI_Monster_Tap[1] = true;
            Bool_RI_Monster_Upgrade_In[1] = true;
            Bool_RI_Monster_Upgrade_Rune[0] = true;
            Bool_RI_Monster_Btn[0] = true;
        }
        if (PlayerPrefs.GetInt("red_rune_2") > 0)
        {
            Bool_RI_Monster = true;
            Bool_RI_Monster_Tap[1] = true;
            Bool_RI_Monster_Upgrade_In[1] = true;
            Bool_RI_Monster_Upgrade_Rune[1] = true;
            Bool_RI_Monster_Btn[0] = true;
        }
        if (PlayerPrefs.GetInt("red_rune_3") > 0)
        {
            Bool_RI_Monster = true;
            Bool_RI_Monster_Tap[1] = true;
            Bool_RI_Monster_Upgrade_In[1] = true;
            Bool_RI_Monster_Upgrade_Rune[2] = true;
            Bool_RI_Monster_Btn[0] = true;
        }
        if (PlayerPrefs.GetInt("red_rune_4") > 0)
        {
            Bool_RI_Monster = true;
            Bool_RI_Monster_Tap[1] = true;
            Bool_RI_Monster_Upgrade_In[1] = true;
            Bool_RI_Monster_Upgrade_Rune[3] = true;
            Bool_RI_Monster_Btn[0] = true;
        }
        ////////////////////////////////////
        //////// Monster_Lv_Up_Rune
        ////////////////////////////////////
        //////// Monster_Bag
        ////////////////////////////////////
        for (int i = 0; i <= 5; i++)
        {
            // Checks six rare-egg counts, for i from 0 to 5 inclusive. Any positive count lights
            // bag slot 1 and monster tab 5.
            if (GameScript_Lobby_RENVATEC.instance.Now_Rareegg(i) > 0)
            {

                Bool_RI_Monster = true;
                Bool_RI_Monster_Tap[5] = true;
                Bool_RI_Monster_Bag[1] = true;
            }
        }
        for (int i = 1; i <= 11; i++)
        {
            // Checks warehouse indices 1 through 11. A stored count counts only when MergeMon_Bool
            // is true for that index.
            if (Singleton<DataManager>.Instance.gameData.MergeMon_Warehouse[i] > 0 && Singleton<DataManager>.Instance.gameData.MergeMon_Bool[i] == true)
            {
                Bool_RI_Monster = true;
                Bool_RI_Monster_Tap[5] = true;
                Bool_RI_Monster_Bag[0] = true;
            }
        }
        ////////////////////////////////////
        //////// Monster_Bag
        ////////////////////////////////////









        ////////////////////////////////////
        //////// LAB
        ////////////////////////////////////
        double L_Mineral_ruby = GameScript_Lobby_RENVATEC.instance.Now_Ruby();
        // These currencies are read once and reused by every lab check below.
        double L_Gold = GameScript_Lobby_RENVATEC.instance.Now_Gold();
        int L_Gem = GameScript_Lobby_RENVATEC.instance.Now_Gem();

        // Get_Data_Lab_Value returns a float array used here in two parts: element 1 is the cost,
        // compared with a currency, and element 2 is a maximum level, compared with the stored
        // level after a cast to int. Lab index 4 is paid in ruby and lights production slot 2.
        float[] L_value_L_LAb = DataBaseScript.instance.Get_Data_Lab_Value(4, Singleton<DataManager>.Instance.gameData.Lab_Upgrade_Lv[4]);
        if (Singleton<DataManager>.Instance.gameData.Lab_Upgrade_Lv[4] < (int)L_value_L_LAb[2])
        {
            if (L_value_L_LAb[1] <= L_Mineral_ruby)
            {
                Bool_RI_Lab = true;
                Bool_RI_Lab_Tap[0] = true;
                Bool_RI_Lab_Production_Tap[2] = true;
            }
        }
        //// Egg
        for (int i = 40; i < 45; i++)
        {
            // Lab indices 40 to 44 also cost ruby but add a prerequisite. Get_Data_Lab_Hatch gives
            // another lab index in element 0 and a required level in element 1, and that lab must
            // already be at or above the required level. Example: a hatch entry of {4, 3} needs
            // Lab_Upgrade_Lv[4] of at least 3.
            float[] L_value_L_Egg = DataBaseScript.instance.Get_Data_Lab_Value(i, Singleton<DataManager>.Instance.gameData.Lab_Upgrade_Lv[i]);
            if (Singleton<DataManager>.Instance.gameData.Lab_Upgrade_Lv[i] < (int)L_value_L_Egg[2])
            {
                if (L_value_L_Egg[1] <= L_Mineral_ruby)
                {
                    int L_Numb = DataBaseScript.instance.Get_Data_Lab_Hatch(i)[0];
                    int L_Lv = DataBaseScript.instance.Get_Data_Lab_Hatch(i)[1];
                    if (Singleton<DataManager>.Instance.gameData.Lab_Upgrade_Lv[L_Numb] >= L_Lv)
                    {
                        Bool_RI_Lab = true;
                        Bool_RI_Lab_Tap[0] = true;
                        Bool_RI_Lab_Production_Tap[2] = true;
                    }
                }
            }
        }
        //// Gold
        float[] L_value_L_Gold = DataBaseScript.instance.Get_Data_Lab_Value(0, Singleton<DataManager>.Instance.gameData.Lab_Upgrade_Lv[0]);
        // Lab index 0 is compared with gold and lights production slot 0.
        if (Singleton<DataManager>.Instance.gameData.Lab_Upgrade_Lv[0] < (int)L_value_L_Gold[2])
        {
            if (L_value_L_Gold[1] <= L_Gold)
            {
                Bool_RI_Lab = true;
                Bool_RI_Lab_Tap[0] = true;
                Bool_RI_Lab_Production_Tap[0] = true;
            }
        }
        ////// Gem
        float[] L_value_L_Gem = DataBaseScript.instance.Get_Data_Lab_Value(20, Singleton<DataManager>.Instance.gameData.Lab_Upgrade_Lv[20]);
        // Lab index 20 is compared with gem and lights production slot 1. The int gem count widens
        // to float for the comparison.
        if (Singleton<DataManager>.Instance.gameData.Lab_Upgrade_Lv[20] < (int)L_value_L_Gem[2])
        {
            if (L_value_L_Gem[1] <= L_Gem)
            {
                Bool_RI_Lab = true;
                Bool_RI_Lab_Tap[0] = true;
                Bool_RI_Lab_Production_Tap[1] = true;
            }
        }
        ////////////////////////////////////
        //////// LAB
        ////////////////////////////////////


        ////////////////////////////////////
        //////// Tank
        ////////////////////////////////////
        //// Trainer
        if (PlayerPrefs.GetInt("red_trainer_1") > 0)
        {
            // The keys red_trainer_1 to red_trainer_5 map to Bot slots 0 to 4, and all of them
            // share Trainer_Tap[0]. As with the rune keys, a missing key reads as 0 and leaves its
            // dot off.
            Bool_RI_Trainer = true;
            Bool_RI_Trainer_Tap[0] = true;
            Bool_RI_Trainer_Bot[0] = true;
        }
        if (PlayerPrefs.GetInt("red_trainer_2") > 0)
        {
            Bool_RI_Trainer = true;
            Bool_RI_Trainer_Tap[0] = true;
            Bool_RI_Trainer_Bot[1] = true;
        }
        if (PlayerPrefs.GetInt("red_trainer_3") > 0)
        {
            Bool_RI_Trainer = true;
            Bool_RI_Trainer_Tap[0] = true;
            Bool_RI_Trainer_Bot[2] = true;
        }
        if (PlayerPrefs.GetInt("red_trainer_4") > 0)
        {
            Bool_RI_Trainer = true;
            Bool_RI_Trainer_Tap[0] = true;
            Bool_RI_Trainer_Bot[3] = true;
        }
        if (PlayerPrefs.GetInt("red_trainer_5") > 0)
        {
            Bool_RI_Trainer = true;
            Bool_RI_Trainer_Tap[0] = true;
            Bool_RI_Trainer_Bot[4] = true;
        }
        ////////////////////////////////////
        //////// Tank
        ////////////////////////////////////

        ////////////////////////////////////
        //////// Shop
        ////////////////////////////////////
        if (myLv >= Unlock_Lv_Manager.instance.LV_3_SHOP_BTN)
        {
            //// AirDrop
            if (!DataStreamManager.instance.BuffBool[0])
            {

                // Every shop check sits under the shop button level, so a player below that level
                // gets no shop flags at all. The airdrop dot shows while BuffBool[0] is false.
                Bool_RI_Shop = true;
                Bool_RI_Shop_Tap[0] = true;
                Bool_RI_Shop_Tap_1[3] = true;
            }
            /////
            if (myLv >= Unlock_Lv_Manager.instance.LV_SHOP_ITEM_TAP)
            {
                //// FREE Mineral Gift
                for (int i = 0; i < 1; i++)
                {
                    // This loop runs once, for gift index 0 only, and only past the shop item tab
                    // level.
                    if (GameScript_Lobby_RENVATEC.instance.Now_Gift(i) > 0)
                    {
                        Bool_RI_Shop = true;
                        Bool_RI_Shop_Tap[1] = true;
                        Bool_RI_Shop_Tap_2[0] = true;
                    }
                }
                if (!DataStreamManager.instance.BuffBool[2])
                {
                    // BuffBool[2] being false lights the same tab 1, slot 0 dot as the gift.
                    Bool_RI_Shop = true;
                    Bool_RI_Shop_Tap[1] = true;
                    Bool_RI_Shop_Tap_2[0] = true;
                }
            }
            if (Singleton<DataManager>.Instance.gameData.INAPP[7] > 0)
            {
                //// GoalPack
                for (int i = 0; i < 5; i++)
                {
                    // Goal-pack dots appear only once INAPP[7] is positive. Each of the five
                    // GOAL_LV thresholds the player has reached whose GOALPACK_END entry is still
                    // false lights tab 0, slot 1.
                    if (myLv >= Shop_Script.instance.GOAL_LV[i])
                    {
                        if (Singleton<DataManager>.Instance.gameData.GOALPACK_END[i] == false)
                        {
                            Bool_RI_Shop = true;
                            Bool_RI_Shop_Tap[0] = true;
                            Bool_RI_Shop_Tap_1[1] = true;
                        }
                    }
                }
            }


            if (myLv >= Unlock_Lv_Manager.instance.LV_MAGICSHOP_TAP)
            {
                //// MagicShop
                if (Singleton<DataManager>.Instance.gameData.Magic_Shop_Buyed[0] == false)
                {
                    // The magic shop dot shows while Magic_Shop_Buyed[0] is false and the magic
                    // shop tab is unlocked.
                    Bool_RI_Shop = true;
                    Bool_RI_Shop_Tap[1] = true;
                    Bool_RI_Shop_Tap_2[3] = true;
                }
            }




            ////////////////////////////////////
            //////// Shop
            ////////////////////////////////////

        }
        ////////////////////////////////////
        //////// Battle
        ////////////////////////////////////
        if (GameScript_Lobby_RENVATEC.instance.Ticket[0] > 0)
        {
            // Ticket[0] is gated by the battle button threshold. The three single-pass loops below
            // pair Ticket[1], Ticket[2] and Ticket[3] with the battle 2, 3 and 4 tab thresholds.
            if (myLv >= Unlock_Lv_Manager.instance.LV_8_BATTLE_BTN)
            {
                Bool_RI_Advanture = true;
                Bool_RI_Advanture_Tap[0] = true;
            }
        }
        //// Golem
        for (int i = 1; i < 2; i++)
        {
            if (GameScript_Lobby_RENVATEC.instance.Ticket[i] > 0)
            {
                if (myLv >= Unlock_Lv_Manager.instance.LV_BATTLE_2_TAP)
                {
                    Bool_RI_Advanture = true;
                    Bool_RI_Advanture_Tap[1] = true;
                }
            }
        }
        //// Dragon
        for (int i = 2; i < 3; i++)
        {
            if (GameScript_Lobby_RENVATEC.instance.Ticket[i] > 0)
            {
                if (myLv >= Unlock_Lv_Manager.instance.LV_BATTLE_3_TAP)
                {
                    Bool_RI_Advanture = true;
                    Bool_RI_Advanture_Tap[2] = true;
                }
            }
        }
        //// Event
        for (int i = 3; i < 4; i++)
        {
            if (GameScript_Lobby_RENVATEC.instance.Ticket[i] > 0)
            {
                // The event tab uses LV_BATTLE_4_TAP, which Check_Btn_Unlock also uses to unlock
                // that tab.
                if (myLv >= Unlock_Lv_Manager.instance.LV_BATTLE_4_TAP)
                {
                    Bool_RI_Advanture = true;
                    Bool_RI_Advanture_Tap[3] = true;
                }
            }
        }
        //// Tower
        if (GameScript_Lobby_RENVATEC.instance.Ticket_Tower > 0)
        {
            // The tower dot needs a positive Ticket_Tower and the tower level.
            if (myLv >= Unlock_Lv_Manager.instance.LV_BATTLE_5_TOWER)
            {
                Bool_RI_Advanture = true;
                Bool_RI_Advanture_Tap[4] = true;
            }
        }


        ////////////////////////////////////
        //////// Battle
        ////////////////////////////////////

        ////////////////////////////////////
        //////// Book
        ////////////////////////////////////
        //// Monster
        for (int i = 1; i < DataBaseScript.instance.MAX_MERGEMON_INDEX + 1; i++)
        {
            // The book scan covers monster numbers 1 to MAX_MERGEMON_INDEX inclusive. An owned
            // monster whose book reward is unclaimed lights book tab 0 and one rarity slot.
            if (Singleton<DataManager>.Instance.gameData.MergeMon_Bool[i] == true)
            {
                if (Singleton<DataManager>.Instance.gameData.MergeMon_Book_Reward[i] == false)
                {
                    Bool_RI_Book = true;
                    Bool_RI_Book_Tap[0] = true;
                    int L_rare = DataTableManager.Instance.refMergemon[i].MM_RARE;
                    int L_numb = 0;
                    // Rarities 0, 1 and 2 all fall into slot 0, and 3, 4 and 5 go to slots 1, 2
                    // and 3. Any other value keeps the initial 0. Example: MM_RARE 4 lights
                    // Bool_RI_Book_Tap_mergemon[2].
                    switch (L_rare)
                    {
                        case 0:
                            L_numb = 0;
                            break;
                        case 1:
                            L_numb = 0;
                            break;
                        case 2:
                            L_numb = 0;
                            break;
                        case 3:
                            L_numb = 1;
                            break;
                        case 4:
                            L_numb = 2;
                            break;
                        case 5:
                            L_numb = 3;
                            break;
                    }
                    Bool_RI_Book_Tap_mergemon[L_numb] = true;
                }
            }
        }
        //// Trainer_Skin
        for (int i = 1; i < DataBaseScript.instance.MAX_SKIN_INDEX + 1; i++)
        {
            // Skins are scanned from 1 to MAX_SKIN_INDEX inclusive. An owned skin with an
            // unclaimed book reward lights book tab 1.
            if (Singleton<DataManager>.Instance.gameData.Trainer_Bool[i] == true)
            {
                if (Singleton<DataManager>.Instance.gameData.Trainer_Book_Reward[i] == false)
                {
                    Bool_RI_Book = true;
                    Bool_RI_Book_Tap[1] = true;
                    // A three-star skin lands in slot 2.
                    int L_numb = DataTableManager.Instance.refSkin[i].B_STAR - 1;
                    Bool_RI_Book_Tap_skin[L_numb] = true;
                }
            }
        }


        ////////////////////////////////////
        //////// Book
        ////////////////////////////////////

        ////////////////////////////////////
        ////////////////////////////////////
        ////////////////////////////////////
        ////////////////////////////////////






        //////////////////////////////////////////////////////// Send_RedIcon
        //////////////////////////////////////////////////////// Send_RedIcon
        //////////////////////////////////////////////////////// Send_RedIcon
        //////////////////////////////////////////////////////// Send_RedIcon





        ////// MONSTER
        if (Bool_RI_Monster)
        {
            // A top-level dot needs both its flag and the button's unlock level, so a menu still
            // behind its lock shows no dot even when its sub-dots are flagged.
            if (myLv >= Unlock_Lv_Manager.instance.LV_0_MONSTER_BTN)
            {
                RedIcon_Monster.SetActive(true);
            }
            else
            {
                RedIcon_Monster.SetActive(false);
            }
        }
        else
        {
            RedIcon_Monster.SetActive(false);
        }
        // Sub-dots are written straight from their flags, without the level gate. The fixed counts
        // here match each bool array's length.
        for (int i = 0; i < 6; i++)
        {
            if (Bool_RI_Monster_Tap[i])
            {
                RedIcon_Monster_Tap[i].SetActive(true);
            }
            else
            {
                RedIcon_Monster_Tap[i].SetActive(false);
            }
        }
        for (int i = 0; i < 6; i++)
        {
            if (Bool_RI_Monster_Team[i])
            {
                RedIcon_Monster_Team[i].SetActive(true);
            }
            else
            {
                RedIcon_Monster_Team[i].SetActive(false);
            }
        }
        for (int i = 0; i < 2; i++)
        {
            if (Bool_RI_Monster_Btn[i])
            {
                RedIcon_Monster_Btn[i].SetActive(true);
            }
            else
            {
                RedIcon_Monster_Btn[i].SetActive(false);
            }
        }
        for (int i = 0; i < 2; i++)
        {
            if (Bool_RI_Monster_Upgrade_In[i])
            {
                RedIcon_Monster_Upgrade_In[i].SetActive(true);
            }
            else
            {
                RedIcon_Monster_Upgrade_In[i].SetActive(false);
            }
        }
        for (int i = 0; i < 2; i++)
        {
            if (Bool_RI_Monster_Bag[i])
            {
                RedIcon_Monster_Bag[i].SetActive(true);
            }
            else
            {
                RedIcon_Monster_Bag[i].SetActive(false);
            }
        }
        for (int i = 0; i < 4; i++)
        {
            if (Bool_RI_Monster_Upgrade_Rune[i])
            {
                RedIcon_Monster_Upgrade_Rune[i].SetActive(true);
            }
            else
            {
                RedIcon_Monster_Upgrade_Rune[i].SetActive(false);
            }
        }

        /////// LAB
        if (Bool_RI_Lab)
        {
            // The lab, trainer and shop top-level dots use the same two-part gate as the monster
            // dot, each with its own button threshold.
            if (myLv >= Unlock_Lv_Manager.instance.LV_1_LAB_BTN)
            {
                RedIcon_Lab.SetActive(true);
            }
            else
            {
                RedIcon_Lab.SetActive(false);
            }
        }
        else
        {
            RedIcon_Lab.SetActive(false);
        }
        // These loops set every slot both on and off, so they reflect the flags exactly.
        for (int i = 0; i < Bool_RI_Lab_Tap.Length; i++)
        {
            if (Bool_RI_Lab_Tap[i])
            {
                RedIcon_Lab_Tap[i].SetActive(true);
            }
            else
            {
                RedIcon_Lab_Tap[i].SetActive(false);
            }
        }
        for (int i = 0; i < Bool_RI_Lab_Production_Tap.Length; i++)
        {
            if (Bool_RI_Lab_Production_Tap[i])
            {
                RedIcon_Lab_Production_Tap[i].SetActive(true);
            }
            else
            {
                RedIcon_Lab_Production_Tap[i].SetActive(false);
            }
        }

        /////// Trainer_Lab
        if (Bool_RI_Trainer)
        {
            if (myLv >= Unlock_Lv_Manager.instance.LV_2_TRAINER_BTN)
            {
                RedIcon_Trainer.SetActive(true);
            }
            else
            {
                RedIcon_Trainer.SetActive(false);
            }
        }
        else
        {
            RedIcon_Trainer.SetActive(false);
        }
        for (int i = 0; i < Bool_RI_Trainer_Tap.Length; i++)
        {
            if (Bool_RI_Trainer_Tap[i])
            {
                RedIcon_Trainer_Tap[i].SetActive(true);
            }
            else
            {
                RedIcon_Trainer_Tap[i].SetActive(false);
            }
        }
        for (int i = 0; i < Bool_RI_Trainer_Bot.Length; i++)
        {
            if (Bool_RI_Trainer_Bot[i])
            {
                RedIcon_Trainer_Bot[i].SetActive(true);
            }
            else
            {
                RedIcon_Trainer_Bot[i].SetActive(false);
            }
        }

        /////// Shop
        if (Bool_RI_Shop)
        {
            if (myLv >= Unlock_Lv_Manager.instance.LV_3_SHOP_BTN)
            {
                RedIcon_Shop.SetActive(true);
            }
            else
            {
                RedIcon_Shop.SetActive(false);
            }
        }
        else
        {
            RedIcon_Shop.SetActive(false);
        }
        // Shop sub-dots are only ever switched on here. They depend on the reset at the top of
        // this method to be off otherwise.
        for (int i = 0; i < Bool_RI_Shop_Tap.Length; i++)
        {
            if (Bool_RI_Shop_Tap[i])
            {
                RedIcon_Shop_Tap[i].SetActive(true);
            }
        }
        for (int i = 0; i < Bool_RI_Shop_Tap_1.Length; i++)
        {
            if (Bool_RI_Shop_Tap_1[i])
            {
                RedIcon_Shop_Tap_1[i].SetActive(true);
            }
        }
        for (int i = 0; i < Bool_RI_Shop_Tap_2.Length; i++)
        {
            if (Bool_RI_Shop_Tap_2[i])
            {
                RedIcon_Shop_Tap_2[i].SetActive(true);
            }
        }

        /////// Advanture
        if (Bool_RI_Advanture)
        {
            // The adventure and book top-level dots have no level gate at this point. The
            // adventure flags were already gated by ticket thresholds above, but the book flags
            // were not.
            RedIcon_Advanture.SetActive(true);
        }
        else
        {
            RedIcon_Advanture.SetActive(false);
        }
        for (int i = 0; i < Bool_RI_Advanture_Tap.Length; i++)
        {
            if (Bool_RI_Advanture_Tap[i])
            {
                RedIcon_Advanture_Tap[i].SetActive(true);
            }
            else
            {
                RedIcon_Advanture_Tap[i].SetActive(false);
            }
        }

        /////// Book
        if (Bool_RI_Book)
        {
            RedIcon_Book.SetActive(true);
        }
        else
        {
            RedIcon_Book.SetActive(false);
        }
        // This loop covers book tabs 0 to 2; only tabs 0 and 1 can be flagged above.
        for (int i = 0; i < 3; i++)
        {
            if (Bool_RI_Book_Tap[i])
            {
                RedIcon_Book_Tap[i].SetActive(true);
            }
            else
            {
                RedIcon_Book_Tap[i].SetActive(false);
            }
        }
        // Like the shop sub-dots, the rarity and star dots are only switched on here and rely on
        // the earlier reset.
        for (int i = 0; i < Bool_RI_Book_Tap_mergemon.Length; i++)
        {
            if (Bool_RI_Book_Tap_mergemon[i])
            {
                RedIcon_Book_Tap_mergemon[i].SetActive(true);
            }
        }
        for (int i = 0; i < Bool_RI_Book_Tap_skin.Length; i++)
        {
            if (Bool_RI_Book_Tap_skin[i])
            {
                RedIcon_Book_Tap_skin[i].SetActive(true);
            }
        }




        // Quest dots are refreshed last, after all lobby dots, through the quest script's own
        // static instance.
        Quest_Script.instance.Check_Red_Icon();
    }
    /// <summary>
    /// Rebuilds the button locks from the player's level. Every button is first put in its locked
    /// state, and then each one whose threshold the level meets is unlocked. Because it starts from
    /// locked, a repeated call reflects the current level in both directions.
    /// </summary>
    public void Check_Btn_Unlock()
    {
        int myLv = Singleton<DataManager>.Instance.gameData.playerLevel;
        /////////////////////////////////////////

        /////////////////////////////////////////

        /////////////////////////////////////////

        /////////////////////////////////////////


        //// BtnPush_Apply ////
        BTN_BOT_LOCKIMG_MONSTER.SetActive(true);
        BTN_BOT_COLLIDER_MONSTER.enabled = false;
        BTN_BOT_LOCKIMG_LAB.SetActive(true);
        BTN_BOT_COLLIDER_LAB.enabled = false;
        BTN_BOT_LOCKIMG_TRAINER.SetActive(true);
        BTN_BOT_COLLIDER_TRAINER.enabled = false;
        BTN_BOT_LOCKIMG_SHOP.SetActive(true);
        BTN_BOT_COLLIDER_SHOP.enabled = false;
        BTN_BOT_LOCKIMG_BATTLE.SetActive(true);
        BTN_BOT_COLLIDER_BATTLE.enabled = false;
        // The return and day-seven buttons start hidden.
        BTN_BOT_RETURN.SetActive(false);
        BTN_BOT_DAY7.SetActive(false);
        ////
        BTN_SKILL_RUSH.SetActive(false);
        BTN_TAP_LOCKIMG_RUSH.SetActive(true);
        BTN_TAP_COLLIDER_RUSH.enabled = false;
        BTN_TAP_LOCKIMG__MAGICSHOP.SetActive(true);
        BTN_TAP_COLLIDER_MAGICSHOP.enabled = false;
        BTN_TAP_LOCKIMG_UPGRADE_SOLDIER.SetActive(true);
        BTN_TAP_COLLIDER_UPGRADE_SOLDIER.enabled = false;
        BTN_TAP_LOCKIMG_RUNE.SetActive(true);
        BTN_TAP_COLLIDER_RUNE.enabled = false;

        BTN_TAP_LOCKIMG_TRAINBOOK.SetActive(true);
        BTN_TAP_COLLIDER_TRAINBOOK.enabled = false;
        BTN_TAP_LOCKIMG_SKILL.SetActive(true);
        BTN_TAP_COLLIDER_SKILL.enabled = false;
        BTN_TAP_LOCKIMG_SHOP_ITEM.SetActive(true);
        BTN_TAP_COLLIDER_SHOP_ITEM.enabled = false;
        BTN_TAP_LOCKIMG_SHOP_MONSTER.SetActive(true);
        BTN_TAP_COLLIDER_SHOP_MONSTER.enabled = false;
        BTN_TAP_LOCKIMG_BATTLE_GOLEM.SetActive(true);
        BTN_TAP_COLLIDER_BATTLE_GOLEM.enabled = false;
        BTN_TAP_LOCKIMG_BATTLE_DRAGON.SetActive(true);
        BTN_TAP_COLLIDER_BATTLE_DRAGON.enabled = false;
        BTN_TAP_LOCKIMG_BATTLE_EVENT.SetActive(true);
        BTN_TAP_COLLIDER_BATTLE_EVENT.enabled = false;
        BTN_TAP_LOCKIMG_BATTLE_TOWER.SetActive(true);
        BTN_TAP_COLLIDER_BATTLE_TOWER.enabled = false;

        // Each comparison uses >=, so reaching the threshold exactly unlocks the button. For
        // example, a threshold of 5 opens at level 5, not 6.
        if (myLv >= Unlock_Lv_Manager.instance.LV_0_MONSTER_BTN)
        {
            BTN_BOT_LOCKIMG_MONSTER.SetActive(false);
            BTN_BOT_COLLIDER_MONSTER.enabled = true;
        }
        if (myLv >= Unlock_Lv_Manager.instance.LV_1_LAB_BTN)
        {
            BTN_BOT_LOCKIMG_LAB.SetActive(false);
            BTN_BOT_COLLIDER_LAB.enabled = true;
        }
        if (myLv >= Unlock_Lv_Manager.instance.LV_2_TRAINER_BTN)
        {
            BTN_BOT_LOCKIMG_TRAINER.SetActive(false);
            BTN_BOT_COLLIDER_TRAINER.enabled = true;
        }
        if (myLv >= Unlock_Lv_Manager.instance.LV_3_SHOP_BTN)
        {
            BTN_BOT_LOCKIMG_SHOP.SetActive(false);
            BTN_BOT_COLLIDER_SHOP.enabled = true;
        }
        if (myLv >= Unlock_Lv_Manager.instance.LV_8_BATTLE_BTN)
        {
            BTN_BOT_LOCKIMG_BATTLE.SetActive(false);
            BTN_BOT_COLLIDER_BATTLE.enabled = true;
        }
        // LV_RETURN and LV_EVENT_DAY7 only show their buttons and have no labels in
        // Set_Label_Unlock_Lv.
        if (myLv >= Unlock_Lv_Manager.instance.LV_RETURN)
        {
            BTN_BOT_RETURN.SetActive(true);
        }
        if (myLv >= Unlock_Lv_Manager.instance.LV_EVENT_DAY7)
        {
            BTN_BOT_DAY7.SetActive(true);
        }
        //////////////////
        if (myLv >= Unlock_Lv_Manager.instance.LV_RUSH)
        {
            // Reaching LV_RUSH both shows the skill button and unlocks the rush tab.
            BTN_SKILL_RUSH.SetActive(true);
            BTN_TAP_LOCKIMG_RUSH.SetActive(false);
            BTN_TAP_COLLIDER_RUSH.enabled = true;
        }

        if (myLv >= Unlock_Lv_Manager.instance.LV_MAGICSHOP_TAP)
        {
            BTN_TAP_LOCKIMG__MAGICSHOP.SetActive(false);
            BTN_TAP_COLLIDER_MAGICSHOP.enabled = true;
        }
        if (myLv >= Unlock_Lv_Manager.instance.LV_SOLDIER_UPGRADE_BTN)
        {
            BTN_TAP_LOCKIMG_UPGRADE_SOLDIER.SetActive(false);
            BTN_TAP_COLLIDER_UPGRADE_SOLDIER.enabled = true;
        }
        if (myLv >= Unlock_Lv_Manager.instance.LV_RUNE_TAP)
        {
            BTN_TAP_LOCKIMG_RUNE.SetActive(false);
            BTN_TAP_COLLIDER_RUNE.enabled = true;
        }

        if (myLv >= Unlock_Lv_Manager.instance.LV_TRAININGBOOK_TAP)
        {
            BTN_TAP_LOCKIMG_TRAINBOOK.SetActive(false);
            BTN_TAP_COLLIDER_TRAINBOOK.enabled = true;
        }
        if (myLv >= Unlock_Lv_Manager.instance.LV_SKILL_TAP)
        {
            BTN_TAP_LOCKIMG_SKILL.SetActive(false);
            BTN_TAP_COLLIDER_SKILL.enabled = true;
        }
        if (myLv >= Unlock_Lv_Manager.instance.LV_SHOP_ITEM_TAP)
        {
            BTN_TAP_LOCKIMG_SHOP_ITEM.SetActive(false);
            BTN_TAP_COLLIDER_SHOP_ITEM.enabled = true;
        }
        if (myLv >= Unlock_Lv_Manager.instance.LV_SHOP_MONSTER_TAP)
        {
            BTN_TAP_LOCKIMG_SHOP_MONSTER.SetActive(false);
            BTN_TAP_COLLIDER_SHOP_MONSTER.enabled = true;
        }
        if (myLv >= Unlock_Lv_Manager.instance.LV_BATTLE_2_TAP)
        {
            BTN_TAP_LOCKIMG_BATTLE_GOLEM.SetActive(false);
            BTN_TAP_COLLIDER_BATTLE_GOLEM.enabled = true;
        }
        if (myLv >= Unlock_Lv_Manager.instance.LV_BATTLE_3_TAP)
        {
            BTN_TAP_LOCKIMG_BATTLE_DRAGON.SetActive(false);
            BTN_TAP_COLLIDER_BATTLE_DRAGON.enabled = true;
        }
        // The event tab uses LV_BATTLE_4_TAP, which has no label in Set_Label_Unlock_Lv.
        if (myLv >= Unlock_Lv_Manager.instance.LV_BATTLE_4_TAP)
        {
            BTN_TAP_LOCKIMG_BATTLE_EVENT.SetActive(false);
            BTN_TAP_COLLIDER_BATTLE_EVENT.enabled = true;
        }
        if (myLv >= Unlock_Lv_Manager.instance.LV_BATTLE_5_TOWER)
        {
            BTN_TAP_LOCKIMG_BATTLE_TOWER.SetActive(false);
            BTN_TAP_COLLIDER_BATTLE_TOWER.enabled = true;
        }
    }

}
