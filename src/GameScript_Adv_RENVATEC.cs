/*
 * Runs one adventure stage scene: it reads the chosen mode and stage from PlayerPrefs, shows a
 * start screen for four seconds, then hands the map and the player's six-slot team to
 * GameScript_Adv_Battle. Update re-applies the panel for State_UI every frame, so buttons and
 * coroutines change screens only by writing that field. After a clear, an optional taming step can
 * add a caught monster. Entering the reward state then copies the battle's loot counters, lays out
 * the reward icons and adds everything to the saved game data. Gems are snapshotted in Awake and
 * written back at that save.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Acts as the scene's singleton through instance. Other scripts reach it that way, and it reaches
/// GameScript_Adv_Battle, Tank_Script and DataStreamManager the same way.
/// </summary>
public class GameScript_Adv_RENVATEC : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so other scripts can only use it from their own Start onward.
    /// </summary>
    public static GameScript_Adv_RENVATEC instance;

    /// <summary>
    /// Index into gameData.INAPP; a value above zero there hides the top ad strip and skips the
    /// taming video.
    /// </summary>
    private const int Item_AD_Remove = 4;

    /// <summary>
    /// State_UI values read by SetUI; 2 and 3 are not used by any case here.
    /// </summary>
    public const int UI_State_Play = 0;
    public const int UI_State_Pause = 1;
    public const int UI_State_Start = 4;
    public const int UI_State_GameOver_Wait = 5;
    public const int UI_State_GameClear_Wait = 6;
    public const int UI_State_GameClear = 7;
    public const int UI_State_GameOver = 8;
    public const int UI_State_GameClear_Reward = 9;
    public const int UI_State_Taming_Check = 10;
    public const int UI_State_Taming_Ing = 11;

    private const string Tag_PlayableMM = "PLAYERMM";
    private const string Tag_Tank = "TANK";

    /// <summary>
    /// Monster indices below this count as warehouse items: they get green frames and increment
    /// MergeMon_Warehouse. Indices at or above it unlock or stack a collected monster.
    /// </summary>
    public const int Mergemon_First_Get = 12;

    public UILabel Label_Mode_Stage;
    public UISprite Sprite_Color_Mode_Stage;

    public UILabel Label_Mode_Stage_Clear;
    public UISprite Sprite_Color_Mode_Stage_Clear;

    /// <summary>
    /// Read from the "MODE" PlayerPrefs key in Awake; it selects the ticket, record and ranking
    /// branch in PlayerData_Save_Adv.
    /// </summary>
    [HideInInspector]
    public int GAME_MODE;
    /// <summary>
    /// Read from "STAGE_NUMB"; PlayerPrefs.GetInt yields 0 when the key is absent.
    /// </summary>
    [HideInInspector]
    public int GAME_NUMB;
    /// <summary>
    /// Latched true by the game-over or reward branch of SetUI so that the per-frame SetUI call
    /// grants rewards only once.
    /// </summary>
    [HideInInspector]
    public bool GameEnd;

    //*********************UI************************************
    [HideInInspector]
    public int State_UI;

    /// <summary>
    /// Exactly one of these ten panels is active after each SetUI call, except in
    /// UI_State_GameClear, where all are hidden.
    /// </summary>
    public GameObject UI_START;
    public GameObject UI_GAME;
    public GameObject UI_PAUSE;
   

    public GameObject UI_CLEAR_WAIT;
    public GameObject UI_OVER_WAIT;

    public GameObject UI_CLEAR;
    public GameObject UI_OVER;

    public GameObject UI_TAMING_CHECK;
    public GameObject UI_TAMING_ING;

    
    //*****************Player_Info_Check_UI*********************


    public UILabel Label_Lv_Trainer;
    public UISprite Sprite_Bar_Trainer_Exp;

    /// <summary>
    /// Trainer experience values used only to fill the experience bar in SetUI_Once.
    /// </summary>
    private float Now_Exp;
    private float Need_Exp;
    //**************************************************************
    public int[] Index_Rare = new int[6];
    /// <summary>
    /// Six team slots. Index_Rare and every parallel array here are indexed 0..5 to match
    /// gameData.Index_MM_Rare.
    /// </summary>
    public UISprite[] Sprite_Monster_Rare = new UISprite[6];
    public UISprite[] Sprite_Monster_Rare_Flame_1 = new UISprite[6];
    public UISprite[] Sprite_Monster_Rare_Flame_2 = new UISprite[6];


    /// <summary>
    /// Reward amounts copied from GameScript_Adv_Battle in SetData_Down_GetItems, shown by
    /// SetUI_Down_GetItems and then added to the save.
    /// </summary>
    private int GetGold;
    private int GetRuby;
    private int GetCristal_3;
    private int GetCristal_4;
    private int GetCristal_5;
    /// <summary>
    /// Egg counts per egg kind; all six are saved, but only one kind is displayed.
    /// </summary>
    private int[] GetEggs = new int[6];

    /// <summary>
    /// Set when taming succeeds, through Catch_Mergemon; zero means no monster reward.
    /// </summary>
    public int GetMergemon_Index;

    /// <summary>
    /// True when any GetEggs entry is positive; set in SetUI_Down_GetItems and read by
    /// SetPosition_Get_Item.
    /// </summary>
    private bool get_eggs_bool;
    /// <summary>
    /// Set by Get_Rune_In or replaced with the battle's rune when Bool_Get_Rune is true; zero means
    /// no rune.
    /// </summary>
    public int GetRune_Index;
    /// <summary>
    /// Working gem balance: loaded in Awake, reduced by gem taming, and written over gameData.Gem
    /// on save.
    /// </summary>
    private int Gem_Now;

    public UILabel Label_Get_Gold;
    public UILabel Label_Get_Ruby;
    public UILabel Label_Get_Cristal_3;
    public UILabel Label_Get_Cristal_4;
    public UILabel Label_Get_Cristal_5;
    public UISprite Sprite_Get_Mergemon;
    public UISprite[] Sprite_Flame_Get_Mergemon;
    public UI2DSprite Sprite_Glow_Get_Mergemon;
    public UISprite Sprite_Get_Rune;
    public UISprite[] Sprite_Flame_Get_Rune;
    public GameObject OB_Star_Get_Rune;
    public UI2DSprite Sprite_Glow_Get_Rune;
    public UILabel Label_Rare_Rune;
    public UISprite Sprite_Get_Eggs;
    public UISprite[] Sprite_Flame_Get_Eggs;
    public UI2DSprite Sprite_Glow_Get_Eggs;
    public UILabel Label_Get_Eggs_numb;

    public GameObject OBUI_GET_ITEM_GOLD;
    public GameObject OBUI_GET_ITEM_RUBY;
    public GameObject OBUI_GET_ITEM_RUNE;
    public GameObject OBUI_GET_ITEM_CRISTAL_3;
    public GameObject OBUI_GET_ITEM_CRISTAL_4;
    public GameObject OBUI_GET_ITEM_CRISTAL_5;
    public GameObject OBUI_GET_ITEM_MERGEMON;
    public GameObject OBUI_GET_ITEM_EGGS;
    /// <summary>
    /// Eight layout anchors in the order gold, ruby, crystal 3, 4 and 5, monster, eggs, rune,
    /// positioned by SetPosition_Get_Item.
    /// </summary>
    public GameObject[] OBUI_GET_POS_SETTING;

    public GameObject BTN_TOBAG;
    

    //***************Mouse_Click******************************
    private Ray ray;
    private RaycastHit2D hit;

    //***********************Monster_Rare*************************
    public UISprite[] Sprite_Monster_Rare_Middle = new UISprite[6];

    public UISprite[] Sprite_Monster_Rare_Flame_1_Middle = new UISprite[6];
    public UISprite[] Sprite_Monster_Rare_Flame_2_Middle = new UISprite[6];

    public GameObject[] UI_Monster_Rare_Active = new GameObject[6];
    public GameObject[] UI_Monster_Rare_DeActive = new GameObject[6];
    public GameObject[] UI_Monster_Rare_Star = new GameObject[6];

    public UILabel[] Label_Monster_Rare_Lv = new UILabel[6];
    public UILabel[] Label_Monster_Rare_Plus = new UILabel[6];

    public GameObject[] UI_Monster_Rare_DeActive_Middle = new GameObject[6];

    //****************TOP_UI_FOR_TEST******************
    public GameObject[] TOP_UI_POS;
    public GameObject TOP_ADS_UIOB;

    //************************Tank Skill UI_for_playable*************************
    public GameObject Player_Tank;
    /// <summary>
    /// Its Bool_Charged and X_SIZE values drive the skill bar every frame and gate totank.
    /// </summary>
    public Tank_Script Player_Tank_Script;
    public UISprite Sprite_Alpha_Tank_Skill;
    public UISprite Bar_Tank_Skill;
    public GameObject EF_TANK_SKILL_ON;

    //***************option*****************************************
    public UISprite Sprite_AutoSkill;
    public UILabel Label_AutoSkill;
    public GameObject BTN_AUTOSKILL;

    //************taming UI******************************
    public int Taming_Free_Chance_Now;
    /// <summary>
    /// Free taming attempts; togo_taming_normal spends one, and End_Video_Taming_Plus adds one.
    /// </summary>
    public int Taming_Free_Chance_Max;

    /// <summary>
    /// Gem cost of a rare-egg taming throw, compared against gameData.Gem before spending.
    /// </summary>
    public int Taming_Gem_Price;

    public bool Taming_Bool;
    public int Taming_Index;
    /// <summary>
    /// Compared against a roll of 1..100 in togo_taming_normal, so a value of 30 gives a 30 in 100
    /// chance.
    /// </summary>
    public float Taming_Catch_Persent;

    /// <summary>
    /// Once set by End_Video_Taming_Plus, the video button stays hidden; nothing here clears it.
    /// </summary>
    [HideInInspector]
    public bool Viewed_Video;

    public GameObject BTN_VIDEO_PLUS_TAMING;
    public UILabel Label_Now_Gem;
    public UILabel Label_Taming_Price_Free;
    public UILabel Label_Taming_Price_Gem;

    public UISprite Sprite_Btn_Taming_Free;
    public UISprite Sprite_Btn_Taming_Gem;
    //******************tank 스킬***********
    public void Set_TopUI_Pos()
    {
        // Zero in the Item_AD_Remove slot pushes every top anchor down 105 units to make room for
        // the ad strip. Any other value leaves them at the origin with the strip hidden.
        if (Singleton<DataManager>.Instance.gameData.INAPP[Item_AD_Remove] == 0)
        {
            for (int i = 0; i < TOP_UI_POS.Length; i++)
            {
                TOP_UI_POS[i].transform.localPosition = new Vector3(0, -105, 0);
            }
            TOP_ADS_UIOB.SetActive(true);
        }
        else
        {
            for (int i = 0; i < TOP_UI_POS.Length; i++)
            {
                TOP_UI_POS[i].transform.localPosition = new Vector3(0, 0, 0);
            }
            TOP_ADS_UIOB.SetActive(false);
        }
    }

    /// <summary>
    /// Fires the tank only when it is fully charged and a battle is running; otherwise the tap is
    /// ignored.
    /// </summary>
    public void totank()
    {
        if (Player_Tank_Script.Bool_Charged)
        {
            if (DataStreamManager.instance.InBattle == true)
            {
                // DontRequireReceiver keeps SendMessage from logging an error if the tank has no
                // Shot method.
                Player_Tank.SendMessage("Shot", SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    /// <summary>
    /// Called every frame from Update to mirror the tank's charge on the skill button.
    /// </summary>
    public void Stream_Tank_Skill_UI()
    {
        // X_SIZE is used directly as the fill fraction, so it is expected in 0..1.
        Bar_Tank_Skill.fillAmount = Player_Tank_Script.X_SIZE;
        // Three cases: charged in battle shows the glow at full alpha; charged outside battle dims
        // the button to 0.4; still charging shows the filling bar at full alpha with no glow.
        if (Player_Tank_Script.Bool_Charged == true)
        {
            if (DataStreamManager.instance.InBattle == true)
            {
                EF_TANK_SKILL_ON.SetActive(true);
                Sprite_Alpha_Tank_Skill.alpha = 1.0f;
            }
            else
            {
                EF_TANK_SKILL_ON.SetActive(false);
                Sprite_Alpha_Tank_Skill.alpha = 0.4f;
            }
            
        }
        else
        {
            EF_TANK_SKILL_ON.SetActive(false);
            Sprite_Alpha_Tank_Skill.alpha = 1.0f;
        }
    }
    //************TAMING*************

    public void Check_UI_Taming()
    {
        // Gem label and affordability both read gameData.Gem, which is not reduced by gem taming
        // until PlayerData_Save_Adv writes Gem_Now back.
        Label_Now_Gem.text = "" + DataBaseScript.instance.Get_String_Number_Gold(Singleton<DataManager>.Instance.gameData.Gem);
        Label_Taming_Price_Free.text = DataTableManager.Instance.GetLanguageData(57) + " (" + Taming_Free_Chance_Now + " / " + Taming_Free_Chance_Max + ")";
        Label_Taming_Price_Gem.text = "" + DataBaseScript.instance.Get_String_Number_Gold(Taming_Gem_Price);

        // Hidden first and shown again only when free chances are used up and no video has been
        // watched yet.
        BTN_VIDEO_PLUS_TAMING.SetActive(false);

        //프리 체크
        if (Taming_Free_Chance_Now > 0)
        {
            Sprite_Btn_Taming_Free.alpha = 1.0f;
            Label_Taming_Price_Free.color = Color.white;
        }
        else
        {
            // With zero free chances, the free button is dimmed to 0.3 and its label turns red.
            Sprite_Btn_Taming_Free.alpha = 0.3f;
            Label_Taming_Price_Free.color = Color.red;

            if (Viewed_Video == false)
            {
                BTN_VIDEO_PLUS_TAMING.SetActive(true);
            }
        }

        //비싼거 체크
        if (Singleton<DataManager>.Instance.gameData.Gem >= Taming_Gem_Price)
        {
            Sprite_Btn_Taming_Gem.alpha = 1.0f;
        }
        else
        {
            Sprite_Btn_Taming_Gem.alpha = 0.3f;
        }

    }

    /// <summary>
    /// Players with the Item_AD_Remove slot set receive the extra chance immediately instead of
    /// watching a video.
    /// </summary>
    public void ToVideo_Taming_Plus()
    {
        if (Singleton<DataManager>.Instance.gameData.INAPP[Item_AD_Remove] > 0)
        {
            End_Video_Taming_Plus();
        }
        else
        {
            UnityAds_RENVATEC.instance.ViewViedeo_Taming_Plus();
        }
    }


    /// <summary>
    /// Grants one free attempt and redraws the taming panel. Setting Viewed_Video makes
    /// Check_UI_Taming hide the video button afterwards.
    /// </summary>
    public void End_Video_Taming_Plus()
    {
        Taming_Free_Chance_Now++;
        Viewed_Video = true;
        Check_UI_Taming();
    }

    //*******************************stream manager********************

    private void Set_Stream()
    {
        
    }
    //*******************************시작관련*********************
    private void Awake()
    {
        // Set before anything else so that the helpers called below, and other scripts' Start
        // methods, can use instance.
        instance = this;

        GAME_MODE = PlayerPrefs.GetInt("MODE");
        GAME_NUMB = PlayerPrefs.GetInt("STAGE_NUMB");

        // The start screen stays up until WaitStart ends.
        State_UI = UI_State_Start;

        // Gem_Now must be captured here, before any gem taming subtracts from it.
        PlayerData_Load_Adv();
        Set_TopUI_Pos();
        SetUI_Option();
    }

    /// <summary>
    /// SetMap runs before the start delay begins, so the map is built while the start screen shows.
    /// </summary>
    private void Start()
    {
        GameScript_Adv_Battle.instance.SetMap(GAME_MODE, GAME_NUMB);
        // Started by name, as Wait_Success_Fail is too, which also allows it to be stopped by
        // name.
        StartCoroutine("WaitStart");
        
        FrameManager.instance.SetFrame();
    }

    /// <summary>
    /// Holds the start state for four seconds, then switches to play. SetUI is called directly so
    /// the game panel appears this frame rather than on the next Update.
    /// </summary>
    IEnumerator WaitStart()
    {
        State_UI = UI_State_Start;
        // WaitForSeconds uses scaled time, so a timeScale of 0 would stretch this delay.
        yield return new WaitForSeconds(4.0f);
        State_UI = UI_State_Play;
        SetUI();
        SetUI_Once();
        Start_Game();
    }

    /// <summary>
    /// Copies the saved team indices into Index_Rare before the battle script builds its waves from
    /// them.
    /// </summary>
    private void Start_Game()
    {
        for (int i = 0; i < Index_Rare.Length; i++)
        {
            Index_Rare[i] = Singleton<DataManager>.Instance.gameData.Index_MM_Rare[i];
        }
        GameScript_Adv_Battle.instance.SetWave_Setting(GAME_MODE, GAME_NUMB, Index_Rare);
    }


    //*******************************시작관련*********************
    private void SetUI_Once()
    {
        // Both the in-game and the clear-screen stage titles read as the mode name, two spaces, a
        // dash and the stage number, for example "<mode>  - 3".
        Label_Mode_Stage.text = DataBaseScript.instance.Get_String_Mode(GAME_MODE) + "  - " + GAME_NUMB;
        Sprite_Color_Mode_Stage.color = Color.yellow;
        Label_Mode_Stage_Clear.text = DataBaseScript.instance.Get_String_Mode(GAME_MODE) + "  - " + GAME_NUMB;
        Sprite_Color_Mode_Stage_Clear.color = Color.yellow;

        Label_Lv_Trainer.text = "" + Singleton<DataManager>.Instance.gameData.playerLevel;
        Now_Exp = (float)Singleton<DataManager>.Instance.gameData.playerExp;
        Need_Exp = DataBaseScript.instance.Need_Exp(Singleton<DataManager>.Instance.gameData.playerLevel);
        // The bar fills by current over needed experience; 30 of 120 gives 0.25.
        Sprite_Bar_Trainer_Exp.fillAmount = Now_Exp / Need_Exp;
        // Loops over six slots in both the top and middle copies of the team display.
        for(int i = 0; i < 6; i++)
        {
            int index = Singleton<DataManager>.Instance.gameData.Index_MM_Rare[i];
            // A saved index of 0 marks an empty slot, which gets grey frames and a blank level.
            if (index != 0)
            {
                int ele = DataTableManager.Instance.refMergemon[index].MM_ELEMENTAL;
                int grade = Singleton<DataManager>.Instance.gameData.MergeMon_Grade[index];
                int rare = DataTableManager.Instance.refMergemon[index].MM_RARE;
                int plus_ = DataBaseScript.instance.Get_Plus_All(index);

                // The rarity decides which star method is sent to the slot's star object; the
                // grade is passed as its argument.
                string sendmessge = DataBaseScript.instance.Get_String_Star_Send(rare);

                //active
                Sprite_Monster_Rare[i].enabled = true;
                Sprite_Monster_Rare[i].spriteName = DataBaseScript.instance.Get_String_Mergemon_Sprite_Name(index, grade);

                Sprite_Monster_Rare_Flame_1[i].color = DataBaseScript.instance.Get_Color_By_Star(rare);
                Sprite_Monster_Rare_Flame_2[i].color = DataBaseScript.instance.Get_Color_By_Star(rare);

                UI_Monster_Rare_Active[i].SetActive(true);
                UI_Monster_Rare_DeActive[i].SetActive(false);

                UI_Monster_Rare_Star[i].SendMessage(sendmessge, grade, SendMessageOptions.DontRequireReceiver);

                Sprite_Monster_Rare_Middle[i].enabled = true;
                Sprite_Monster_Rare_Middle[i].spriteName = DataBaseScript.instance.Get_String_Mergemon_Sprite_Name(index, grade);

                Sprite_Monster_Rare_Flame_1_Middle[i].color = DataBaseScript.instance.Get_Color_By_Star(rare);
                Sprite_Monster_Rare_Flame_2_Middle[i].color = DataBaseScript.instance.Get_Color_By_Star(rare);

                UI_Monster_Rare_DeActive_Middle[i].SetActive(false);

                Label_Monster_Rare_Lv[i].text = "Lv." + Singleton<DataManager>.Instance.gameData.MergeMon_Lv[index];
                Label_Monster_Rare_Plus[i].text = "+" + plus_;

                // A bonus of zero or less shows no "+" label at all.
                if(plus_ <= 0)
                {
                    Label_Monster_Rare_Plus[i].text = "";
                }
            }
            else
            {
                Sprite_Monster_Rare[i].enabled = false;

                Sprite_Monster_Rare_Flame_1[i].color = Color.gray;
                Sprite_Monster_Rare_Flame_2[i].color = Color.gray;

                UI_Monster_Rare_Active[i].SetActive(false);
                UI_Monster_Rare_DeActive[i].SetActive(true);
                Label_Monster_Rare_Lv[i].text = "";
                Label_Monster_Rare_Plus[i].text = "";

                Sprite_Monster_Rare_Middle[i].enabled = false;

                Sprite_Monster_Rare_Flame_1_Middle[i].color = Color.gray;
                Sprite_Monster_Rare_Flame_2_Middle[i].color = Color.gray;

                UI_Monster_Rare_DeActive_Middle[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Re-run from Update every frame, so any State_UI write shows on the next frame. Each case
    /// sets all ten panels explicitly, so no panel from an earlier state stays visible.
    /// </summary>
    private void SetUI()
    {
        switch (State_UI)
        {
            case UI_State_Play:
                UI_START.SetActive(false);
                UI_GAME.SetActive(true);
                UI_PAUSE.SetActive(false);

                UI_CLEAR_WAIT.SetActive(false);
                UI_OVER_WAIT.SetActive(false);

                UI_CLEAR.SetActive(false);
                UI_OVER.SetActive(false);
                UI_TAMING_CHECK.SetActive(false);
                UI_TAMING_ING.SetActive(false);
                break;
            case UI_State_Pause:
                UI_START.SetActive(false);
                UI_GAME.SetActive(false);
                UI_PAUSE.SetActive(true);

                UI_CLEAR_WAIT.SetActive(false);
                UI_OVER_WAIT.SetActive(false);

                UI_CLEAR.SetActive(false);
                UI_OVER.SetActive(false);
                UI_TAMING_CHECK.SetActive(false);
                UI_TAMING_ING.SetActive(false);
                break;
            case UI_State_Start:
                UI_START.SetActive(true);
                UI_GAME.SetActive(false);
                UI_PAUSE.SetActive(false);

                UI_CLEAR_WAIT.SetActive(false);
                UI_OVER_WAIT.SetActive(false);

                UI_CLEAR.SetActive(false);
                UI_OVER.SetActive(false);
                UI_TAMING_CHECK.SetActive(false);
                UI_TAMING_ING.SetActive(false);
                break;
            case UI_State_GameOver_Wait:
                UI_START.SetActive(false);
                UI_GAME.SetActive(false);
                UI_PAUSE.SetActive(false);

                UI_CLEAR_WAIT.SetActive(false);
                UI_OVER_WAIT.SetActive(true);

                UI_CLEAR.SetActive(false);
                UI_OVER.SetActive(false);
                UI_TAMING_CHECK.SetActive(false);
                UI_TAMING_ING.SetActive(false);
                break;
            case UI_State_GameClear_Wait:
                UI_START.SetActive(false);
                UI_GAME.SetActive(false);
                UI_PAUSE.SetActive(false);

                UI_CLEAR_WAIT.SetActive(true);
                UI_OVER_WAIT.SetActive(false);

                UI_CLEAR.SetActive(false);
                UI_OVER.SetActive(false);
                UI_TAMING_CHECK.SetActive(false);
                UI_TAMING_ING.SetActive(false);
                break;
            // Used while a taming egg is in flight; every panel is hidden.
            case UI_State_GameClear:
                UI_START.SetActive(false);
                UI_GAME.SetActive(false);
                UI_PAUSE.SetActive(false);

                UI_CLEAR_WAIT.SetActive(false);
                UI_OVER_WAIT.SetActive(false);

                UI_CLEAR.SetActive(false);
                UI_OVER.SetActive(false);
                UI_TAMING_CHECK.SetActive(false);
                UI_TAMING_ING.SetActive(false);
                break;
            case UI_State_GameOver:
                UI_START.SetActive(false);
                UI_GAME.SetActive(false);
                UI_PAUSE.SetActive(false);

                UI_CLEAR_WAIT.SetActive(false);
                UI_OVER_WAIT.SetActive(false);

                UI_CLEAR.SetActive(false);
                UI_OVER.SetActive(true);
                UI_TAMING_CHECK.SetActive(false);
                UI_TAMING_ING.SetActive(false);

                // Only latches GameEnd; a game over grants no rewards and blocks a later reward
                // grant.
                if (!GameEnd)
                {
                    GameEnd = true;
                }
                break;
            case UI_State_GameClear_Reward:
                UI_START.SetActive(false);
                UI_GAME.SetActive(false);
                UI_PAUSE.SetActive(false);

                UI_CLEAR_WAIT.SetActive(false);
                UI_OVER_WAIT.SetActive(false);

                UI_CLEAR.SetActive(true);
                UI_OVER.SetActive(false);
                UI_TAMING_CHECK.SetActive(false);
                UI_TAMING_ING.SetActive(false);

                // Without this latch, SetData_Down_GetItems would add the loot to the save on
                // every frame the reward panel is up.
                if (!GameEnd)
                {
                    GameEnd = true;
                    SetData_Down_GetItems();
                }
                break;
            case UI_State_Taming_Check:
                UI_START.SetActive(false);
                UI_GAME.SetActive(false);
                UI_PAUSE.SetActive(false);

                UI_CLEAR_WAIT.SetActive(false);
                UI_OVER_WAIT.SetActive(false);

                UI_CLEAR.SetActive(false);
                UI_OVER.SetActive(false);
                UI_TAMING_CHECK.SetActive(true);
                UI_TAMING_ING.SetActive(false);
                break;
            case UI_State_Taming_Ing:
                UI_START.SetActive(false);
                UI_GAME.SetActive(false);
                UI_PAUSE.SetActive(false);

                UI_CLEAR_WAIT.SetActive(false);
                UI_OVER_WAIT.SetActive(false);

                UI_CLEAR.SetActive(false);
                UI_OVER.SetActive(false);
                UI_TAMING_CHECK.SetActive(false);
                UI_TAMING_ING.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Runs even while paused, because Update is not stopped by a timeScale of 0.
    /// </summary>
    private void Update()
    {
        SetUI();
        Set_Stream();
        Update_BackBtn();
        CheckRay();
        Stream_Tank_Skill_UI();
    }

    private void CheckRay()
    {
        if (Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // The 3D camera ray is flattened onto the XY plane and cast with Physics2D, so only 2D
            // colliders are hit.
            hit = Physics2D.Raycast(new Vector2(ray.origin.x, ray.origin.y), new Vector2(ray.direction.x, ray.direction.y));
            // The collider's tag decides what the tap does: team monsters get Use_Skill and the
            // tank gets Shot.
            if (hit.collider != null && hit.collider.tag == Tag_PlayableMM)
            {
                hit.collider.gameObject.SendMessage("Use_Skill", SendMessageOptions.DontRequireReceiver);
            }

            if (hit.collider != null && hit.collider.tag == Tag_Tank)
            {
                hit.collider.gameObject.SendMessage("Shot", SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    private void Update_BackBtn()
    {
        // Escape toggles only between play and pause; in every other state it does nothing.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (State_UI == UI_State_Pause)
            {
                toresume();
            }
            else if (State_UI == UI_State_Play)
            {
                topause();
            }
        }
    }

    /// <summary>
    /// Copies the battle's loot counters, draws them and then saves them. It runs once per scene
    /// through the GameEnd latch in SetUI.
    /// </summary>
    public void SetData_Down_GetItems()
    {
        // Gold is the map gold plus its bonus, for example 200 + 50 = 250.
        GetGold = GameScript_Adv_Battle.instance.GET_MAP_GOLD + GameScript_Adv_Battle.instance.GET_MAP_GOLD_PLUS;
        GetRuby = GameScript_Adv_Battle.instance.GET_MAP_RUBY;
        GetCristal_3 = GameScript_Adv_Battle.instance.GET_CRISTAL_3;
        GetCristal_4 = GameScript_Adv_Battle.instance.GET_CRISTAL_4;
        GetCristal_5 = GameScript_Adv_Battle.instance.GET_CRISTAL_5;
        for (int i = 0; i < 6; i++)
        {
            GetEggs[i] = GameScript_Adv_Battle.instance.GET_EGGS[i];
        }

        // The UI step must run first: it may replace GetRune_Index with the battle's rune, and the
        // save then stores that rune.
        SetUI_Down_GetItems();
        PlayerData_Save_Adv();
    }

    private void SetUI_Down_GetItems()
    {
        Label_Get_Gold.text = "+" + DataBaseScript.instance.Get_String_Number_Gold(GetGold);
        Label_Get_Ruby.text = "+" + DataBaseScript.instance.Get_String_Number_Gold(GetRuby);
        Label_Get_Cristal_3.text = "+" + DataBaseScript.instance.Get_String_Number_Gold(GetCristal_3);
        Label_Get_Cristal_4.text = "+" + DataBaseScript.instance.Get_String_Number_Gold(GetCristal_4);
        Label_Get_Cristal_5.text = "+" + DataBaseScript.instance.Get_String_Number_Gold(GetCristal_5);

        // Each reward is hidden when zero, as the positioning step skips it.
        if (GetGold <= 0)
        {
            OBUI_GET_ITEM_GOLD.SetActive(false);
        }
        if (GetRuby <= 0)
        {
            OBUI_GET_ITEM_RUBY.SetActive(false);
        }
        if (GetCristal_3 <= 0)
        {
            OBUI_GET_ITEM_CRISTAL_3.SetActive(false);
        }
        if (GetCristal_4 <= 0)
        {
            OBUI_GET_ITEM_CRISTAL_4.SetActive(false);
        }
        if (GetCristal_5 <= 0)
        {
            OBUI_GET_ITEM_CRISTAL_5.SetActive(false);
        }

        // The monster reward is shown only when taming set an index.
        if (GetMergemon_Index != 0)
        {
            OBUI_GET_ITEM_MERGEMON.SetActive(true);

            int getrare = DataTableManager.Instance.refMergemon[GetMergemon_Index].MM_RARE;
            Sprite_Get_Mergemon.spriteName = "mm_" + GetMergemon_Index;

            Sprite_Flame_Get_Mergemon[0].color = DataBaseScript.instance.Get_Color_By_Star(getrare);
            Sprite_Flame_Get_Mergemon[1].color = DataBaseScript.instance.Get_Color_By_Star(getrare);

            Sprite_Glow_Get_Mergemon.color = DataBaseScript.instance.Get_Color_By_Star(getrare);


            // Indices below Mergemon_First_Get override the rarity colours with green.
            if (GetMergemon_Index < Mergemon_First_Get)
            {
                Sprite_Flame_Get_Mergemon[0].color = Color.green;
                Sprite_Flame_Get_Mergemon[1].color = Color.green;

                Sprite_Glow_Get_Mergemon.color = Color.green;
            }
        }
        else
        {
            OBUI_GET_ITEM_MERGEMON.SetActive(false);
        }

        // A rune dropped in battle replaces any index set earlier by Get_Rune_In.
        if (GameScript_Adv_Battle.instance.Bool_Get_Rune)
        {
            GetRune_Index = GameScript_Adv_Battle.instance.GET_MAP_RUNE_INDEX;
        }

        if (GetRune_Index != 0)
        {
            OBUI_GET_ITEM_RUNE.SetActive(true);

            // Looked up from refRune: the star count colours the frame, and the grade names the
            // rarity label.
            int star = DataTableManager.Instance.refRune[GetRune_Index].R_STAR;
            int rare = DataTableManager.Instance.refRune[GetRune_Index].R_GRADE;
            int ab_index = DataTableManager.Instance.refRune[GetRune_Index].R_AB_INDEX;
            int type_ = DataTableManager.Instance.refRune[GetRune_Index].R_TYPE;
            
            Sprite_Get_Rune.spriteName = DataBaseScript.instance.Get_String_Rune_Sprite_Name(type_, ab_index, star);
            Sprite_Flame_Get_Rune[0].color = DataBaseScript.instance.Get_Color_By_Star(star);
            Sprite_Flame_Get_Rune[1].color = DataBaseScript.instance.Get_Color_By_Star(star);

            Sprite_Glow_Get_Rune.color = DataBaseScript.instance.Get_Color_By_Star(star);

            // The star count is passed to SetStar, so the star object can show that many stars.
            OB_Star_Get_Rune.SendMessage("SetStar", star, SendMessageOptions.DontRequireReceiver);

            Label_Rare_Rune.text = "" + DataBaseScript.instance.Get_Name_Rare(rare);
            Label_Rare_Rune.color = DataBaseScript.instance.Get_Color_By_Star(rare);
        }
        else
        {
            OBUI_GET_ITEM_RUNE.SetActive(false);
        }

        // Later entries overwrite earlier ones, so only the highest egg kind with a positive count
        // is shown. With GetEggs {0,2,0,3,0,0}, Egg_3 is shown with "+3", though all six counts
        // are saved.
        get_eggs_bool = false;
        int eggnumb = 0;
        int eggnumb_get = 0;
        for (int i = 0; i < GetEggs.Length; i++)
        {
            if (GetEggs[i] > 0)
            {
                get_eggs_bool = true;
                eggnumb = i;
                eggnumb_get = GetEggs[i];
            }
        }
        if (get_eggs_bool)
        {
            OBUI_GET_ITEM_EGGS.SetActive(true);

            int eggele = eggnumb;
            // The egg's kind index selects both the sprite name and the elemental colour.
            Sprite_Get_Eggs.spriteName = "Egg_" + eggnumb;

            Sprite_Flame_Get_Eggs[0].color = DataBaseScript.instance.Get_Color_Elemental_By_Numb(eggele);
            Sprite_Flame_Get_Eggs[1].color = DataBaseScript.instance.Get_Color_Elemental_By_Numb(eggele);

            Sprite_Glow_Get_Eggs.color = DataBaseScript.instance.Get_Color_Elemental_By_Numb(eggele);

            Label_Get_Eggs_numb.text = "+" + eggnumb_get;
            Label_Get_Eggs_numb.color = DataBaseScript.instance.Get_Color_Elemental_By_Numb(eggele);
        }
        else
        {
            OBUI_GET_ITEM_EGGS.SetActive(false);
        }

        SetPosition_Get_Item();
    }

    /// <summary>
    /// Packs the visible reward icons left to right in the order they are checked. x = -230 + 115 ×
    /// slot gives -230, -115, 0, 115 and 230 for slots 0 to 4.
    /// </summary>
    private void SetPosition_Get_Item()
    {
        // Counts the icons placed so far; it becomes the next icon's slot.
        int down_numb = 0;
        int setpos = 0;
        // The five currency icons can only fill slots 0 to 4, so they always stay on the top row
        // at y = 105.
        if (GetGold > 0)
        {
            setpos = down_numb;
            OBUI_GET_POS_SETTING[0].transform.localPosition = new Vector3((-(4 * 115)) / 2 + 115 * setpos, 105, 0);
            down_numb++;
        }
        if (GetRuby > 0)
        {
            setpos = down_numb;
            OBUI_GET_POS_SETTING[1].transform.localPosition = new Vector3((-(4 * 115)) / 2 + 115 * setpos, 105, 0);
            down_numb++;
        }
        if (GetCristal_3 > 0)
        {
            setpos = down_numb;
            OBUI_GET_POS_SETTING[2].transform.localPosition = new Vector3((-(4 * 115)) / 2 + 115 * setpos, 105, 0);
            down_numb++;
        }
        if (GetCristal_4 > 0)
        {
            setpos = down_numb;
            OBUI_GET_POS_SETTING[3].transform.localPosition = new Vector3((-(4 * 115)) / 2 + 115 * setpos, 105, 0);
            down_numb++;
        }
        if (GetCristal_5 > 0)
        {
            setpos = down_numb;
            OBUI_GET_POS_SETTING[4].transform.localPosition = new Vector3((-(4 * 115)) / 2 + 115 * setpos, 105, 0);
            down_numb++;
        }
        //********
        if (GetMergemon_Index != 0)
        {
            setpos = down_numb;
            // A sixth or later icon wraps to a second row at y = -5. With all five currencies
            // present, the monster takes slot 5 and becomes column 0, x = -230.
            if(setpos > 4)
            {
                setpos -= 5;
                OBUI_GET_POS_SETTING[5].transform.localPosition = new Vector3((-(4 * 115)) / 2 + 115 * setpos, -5, 0);
            }
            else
            {
                OBUI_GET_POS_SETTING[5].transform.localPosition = new Vector3((-(4 * 115)) / 2 + 115 * setpos, 105, 0);
            }
            down_numb++;
        }
        //***********eggs
        if (get_eggs_bool)
        {
            setpos = down_numb;
            if (setpos > 4)
            {
                setpos -= 5;
                OBUI_GET_POS_SETTING[6].transform.localPosition = new Vector3((-(4 * 115)) / 2 + 115 * setpos, -5, 0);
            }
            else
            {
                OBUI_GET_POS_SETTING[6].transform.localPosition = new Vector3((-(4 * 115)) / 2 + 115 * setpos, 105, 0);
            }
            down_numb++;
        }
        //*********setrune
        if (GetRune_Index != 0)
        {
            setpos = down_numb;
            if (setpos > 4)
            {
                setpos -= 5;
                OBUI_GET_POS_SETTING[7].transform.localPosition = new Vector3((-(4 * 115)) / 2 + 115 * setpos, -5, 0);
            }
            else
            {
                OBUI_GET_POS_SETTING[7].transform.localPosition = new Vector3((-(4 * 115)) / 2 + 115 * setpos, 105, 0);
            }
            down_numb++;
        }
    }

    /// <summary>
    /// Adds this run's rewards to gameData, records progress and then persists the data.
    /// </summary>
    public void PlayerData_Save_Adv()
    {
        Singleton<DataManager>.Instance.gameData.Gold += GetGold;
        Singleton<DataManager>.Instance.gameData.Ruby += GetRuby;
        Singleton<DataManager>.Instance.gameData.Cristal[3] += GetCristal_3;
        Singleton<DataManager>.Instance.gameData.Cristal[4] += GetCristal_4;
        Singleton<DataManager>.Instance.gameData.Cristal[5] += GetCristal_5;

        // Replaces the stored gem count rather than adding to it: the stored value becomes the
        // Awake snapshot minus any gem taming cost.
        Singleton<DataManager>.Instance.gameData.Gem = Gem_Now;

        // Modes 0 to 3 each use their own ticket and best-stage entry, and mode 4 uses the tower
        // ticket. A new best stage is recorded only when it exceeds the old one. Modes 0, 1, 2 and
        // 4 also call RankEnd with 3, 4, 5 and 6; mode 3 does not.
        switch (GAME_MODE)
        {
            case 0:
                Singleton<DataManager>.Instance.gameData.Ticket[0]--;
                if (Singleton<DataManager>.Instance.gameData.Max_Mode_Clear[0] < GAME_NUMB)
                {
                    Singleton<DataManager>.Instance.gameData.Max_Mode_Clear[0] = GAME_NUMB;
                    SocialManager.instance.RankEnd(3, GAME_NUMB);
                }
                break;
            case 1:
                Singleton<DataManager>.Instance.gameData.Ticket[1]--;
                if (Singleton<DataManager>.Instance.gameData.Max_Mode_Clear[1] < GAME_NUMB)
                {
                    Singleton<DataManager>.Instance.gameData.Max_Mode_Clear[1] = GAME_NUMB;
                    SocialManager.instance.RankEnd(4, GAME_NUMB);
                }
                break;
            case 2:
                Singleton<DataManager>.Instance.gameData.Ticket[2]--;
                if (Singleton<DataManager>.Instance.gameData.Max_Mode_Clear[2] < GAME_NUMB)
                {
                    Singleton<DataManager>.Instance.gameData.Max_Mode_Clear[2] = GAME_NUMB;
                    SocialManager.instance.RankEnd(5, GAME_NUMB);
                }
                break;
            case 3:
                Singleton<DataManager>.Instance.gameData.Ticket[3]--;
                if (Singleton<DataManager>.Instance.gameData.Max_Mode_Clear[3] < GAME_NUMB)
                {
                    Singleton<DataManager>.Instance.gameData.Max_Mode_Clear[3] = GAME_NUMB;
                }
                break;
            case 4:
                Singleton<DataManager>.Instance.gameData.Ticket_Tower--;
                // Tower records are kept per difficulty, taken from the battle script's Difficult
                // value.
                if (Singleton<DataManager>.Instance.gameData.Max_Tower[GameScript_Adv_Battle.instance.Difficult] < GAME_NUMB)
                {
                    Singleton<DataManager>.Instance.gameData.Max_Tower[GameScript_Adv_Battle.instance.Difficult] = GAME_NUMB;
                    SocialManager.instance.RankEnd(6, GAME_NUMB);
                }
                break;
            default:
                break;
        }
        if (GetMergemon_Index != 0)
        {
            if (GetMergemon_Index < Mergemon_First_Get)
            {
                Singleton<DataManager>.Instance.gameData.MergeMon_Warehouse[GetMergemon_Index]++;
                // The unity null check skips the bag button when the scene has none assigned.
                if (BTN_TOBAG)
                {
                    BTN_TOBAG.SetActive(true);
                }
            }
            else
            {
                // The first catch of a collectible unlocks it at grade 1; repeat catches only
                // increment MergeMon_Have.
                if (Singleton<DataManager>.Instance.gameData.MergeMon_Bool[GetMergemon_Index] == false)
                {
                    Singleton<DataManager>.Instance.gameData.MergeMon_Bool[GetMergemon_Index] = true;
                    Singleton<DataManager>.Instance.gameData.MergeMon_Grade[GetMergemon_Index] = 1;
                }
                else
                {
                    Singleton<DataManager>.Instance.gameData.MergeMon_Have[GetMergemon_Index]++;
                }
            }
        }

        if (GetRune_Index != 0)
        {
            int type = DataTableManager.Instance.refRune[GetRune_Index].R_TYPE;
            // The empty-slot lookup is per rune type and runs before the type switch. A type
            // outside 1 to 4 stores nothing.
            int invennumb = DataBaseScript.instance.Check_Rune_Inven_Empty_Place(type);
            switch (type)
            {
                case 1:
                    Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_1[invennumb] = GetRune_Index;
                    DataBaseScript.instance.Set_RedIcon_Rune(1, GetRune_Index);
                    break;
                case 2:
                    Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_2[invennumb] = GetRune_Index;
                    DataBaseScript.instance.Set_RedIcon_Rune(2, GetRune_Index);
                    break;
                case 3:
                    Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_3[invennumb] = GetRune_Index;
                    DataBaseScript.instance.Set_RedIcon_Rune(3, GetRune_Index);
                    break;
                case 4:
                    Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4[invennumb] = GetRune_Index;
                    DataBaseScript.instance.Set_RedIcon_Rune(4, GetRune_Index);
                    break;
                default:
                    break;
            }
        }
        // Adds all six egg counts, including the ones not shown on the reward screen.
        for(int i = 0; i < GetEggs.Length; i++)
        {
            Singleton<DataManager>.Instance.gameData.Rare_Egg[i] += GetEggs[i];
        }

        // Time data is saved first, then the whole game data.
        DataStreamManager.instance.Save_Time_Data();
        Singleton<DataManager>.Instance.SaveData();
    }

    public void PlayerData_Load_Adv()
    {
        // Takes a copy of the balance so gem taming can spend from it without touching gameData
        // until the save.
        Gem_Now = Singleton<DataManager>.Instance.gameData.Gem;
    }

    //****************************taming_button
    private void togo_taming()
    {
        // Refreshes the taming panel before switching to it so that counts and button states are
        // current.
        EffectManager_Click.instance.AudioPlay_Click(0);
        Check_UI_Taming();

        instance.State_UI = UI_State_Taming_Ing;
    }

    private void togo_taming_normal()
    {
        // Does nothing when no free chance is left; the dimmed button is only a visual hint.
        if (Taming_Free_Chance_Now > 0)
        {
            EffectManager_Click.instance.AudioPlay_Click(0);

            Taming_Free_Chance_Now--;

            // UI_State_GameClear hides every panel while the egg flies.
            // Wait_Success_Fail then picks the next screen.
            instance.State_UI = UI_State_GameClear;
            // Range with int bounds excludes the maximum, so the roll is 1..100.
            int rannumb = UnityEngine.Random.Range(1, 101);

            //GameObject make
            GameObject egg = Instantiate(GameScript_Adv_Battle.instance.T_Egg_Normal, GameScript_Adv_Battle.instance.POS_TANK_AIM.transform.position, transform.rotation) as GameObject;
            // The egg is spawned at the tank's aim point and the tank plays its shot effect; the
            // outcome is decided before the egg lands.
            Tank_Script.instance.Shot_Just_Effect();

            //setting
            if (instance.Taming_Catch_Persent >= rannumb)
            {
                // SetBool_Pass takes the opposite of success: false means the egg is caught, true
                // means it passes by.
                egg.SendMessage("SetBool_Pass", false, SendMessageOptions.DontRequireReceiver); 
                StartCoroutine("Wait_Success_Fail", true);
            }
            else
            {
                egg.SendMessage("SetBool_Pass", true, SendMessageOptions.DontRequireReceiver);
                StartCoroutine("Wait_Success_Fail", false);
            }
        }
    }

    /// <summary>
    /// Waits four scaled seconds for the egg animation, then either finishes taming or returns to
    /// the taming panel for another try.
    /// </summary>
    private IEnumerator Wait_Success_Fail(bool bool_success_)
    {
        yield return new WaitForSeconds(4.0f);
        if (bool_success_)
        {
            // GetMergemon_Index must be set before the reward state, because the next SetUI call
            // reads it when building and saving rewards.
            instance.Catch_Mergemon();
            instance.State_UI = UI_State_GameClear_Reward;

            BGM_MANAGER.instance.Bgm_Off();
        }
        else
        {
            // On a miss, the panel is refreshed so the lower free-chance count and button states
            // show.
            instance.Check_UI_Taming();
            instance.State_UI = UI_State_Taming_Ing;
        }
    }

    private void togo_taming_gem()
    {
        // Affordability is checked against gameData.Gem, while the cost is taken from Gem_Now.
        if (Singleton<DataManager>.Instance.gameData.Gem >= Taming_Gem_Price)
        {
            EffectManager_Click.instance.AudioPlay_Click(0);

            Gem_Now -= Taming_Gem_Price;

            instance.State_UI = UI_State_GameClear;
            // With the roll fixed at 101 and the check using <=, the throw succeeds whenever
            // Taming_Catch_Persent is at most 101.
            int rannumb = 101;

            //GameObject make
            GameObject egg = Instantiate(GameScript_Adv_Battle.instance.T_Egg_Rare, GameScript_Adv_Battle.instance.POS_TANK_AIM.transform.position, transform.rotation) as GameObject;
            Tank_Script.instance.Shot_Just_Effect();

            //setting
            if (instance.Taming_Catch_Persent <= rannumb) //보석은 확률 100
            {
                // Same flag convention as the free throw: false marks a caught egg.
                egg.SendMessage("SetBool_Pass", false, SendMessageOptions.DontRequireReceiver);
                StartCoroutine("Wait_Success_Fail", true);
            }
            else
            {
                egg.SendMessage("SetBool_Pass", true, SendMessageOptions.DontRequireReceiver);
                StartCoroutine("Wait_Success_Fail", false);
            }
        }
    }

    /// <summary>
    /// Skips taming and goes straight to rewards, so GetMergemon_Index stays 0 and no monster is
    /// granted.
    /// </summary>
    private void togiveup_taming()
    {
        // Restores normal speed in case taming was entered with time stopped.
        Time.timeScale = 1;
        EffectManager_Click.instance.AudioPlay_Click(0);
        instance.State_UI = UI_State_GameClear_Reward;

        BGM_MANAGER.instance.Bgm_Off();
    }

    /// <summary>
    /// Makes the tamed monster the reward. Called by Wait_Success_Fail just before it enters the
    /// reward state.
    /// </summary>
    public void Catch_Mergemon()
    {
        GetMergemon_Index  = Taming_Index;

        Time.timeScale = 1;
    }

    /// <summary>
    /// May be replaced by the battle's rune when the reward screen is built.
    /// </summary>
    public void Get_Rune_In(int Rune_index_)
    {
        GetRune_Index = Rune_index_;
    }
    //**************************************************************
    public void Make_Catchble_Mergemon()
    {
        // Spawns the catchable monster at the battle script's taming position and tells it which
        // monster index to show.
        GameObject enemy = Instantiate(GameScript_Adv_Battle.instance.TAMING_ENENYOB, GameScript_Adv_Battle.instance.TAMING_POS.position, transform.rotation) as GameObject;
        enemy.SendMessage("Set_Ob_Enemy", Taming_Index, SendMessageOptions.DontRequireReceiver);
    }

    //*************************UI_Button***************************
    private void topause()
    {
        // The guard stops a pause from any state other than play, such as the result screens.
        if (State_UI == UI_State_Play)
        {
            EffectManager_Click.instance.AudioPlay_Click(0);

            State_UI = UI_State_Pause;
            SetUI();
            // timeScale 0 freezes physics and scaled timers, but Update and this script's input
            // checks keep running.
            Time.timeScale = 0;
        }
    }

    /// <summary>
    /// The guard restores play only when the game is actually paused.
    /// </summary>
    private void toresume()
    {
        if (State_UI == UI_State_Pause)
        {
            EffectManager_Click.instance.AudioPlay_Click(0);

            State_UI = UI_State_Play;
            SetUI();
            Time.timeScale = 1;
        }
    }

    private void toexit()
    {
        EffectManager_Click.instance.AudioPlay_Click(0);

        // timeScale is global and persists across scenes, so it is reset before the lobby scene
        // loads.
        Time.timeScale = 1;
        Application.LoadLevel("5_Loading_tolobby");
    }

    private void toexit_bag()
    {
        EffectManager_Click.instance.AudioPlay_Click(0);

        Time.timeScale = 1;
        // Sets the "openbag" PlayerPrefs flag to 1 before loading the same lobby scene as toexit.
        PlayerPrefs.SetInt("openbag", 1);
        Application.LoadLevel("5_Loading_tolobby");
    }

    //********************************option

    private void SetUI_Option()
    {
        // The auto-skill button appears only when the first Item_Parts_Bool entry is set.
        if (Singleton<DataManager>.Instance.gameData.Item_Parts_Bool[0])
        {
            BTN_AUTOSKILL.SetActive(true);
        }
        else
        {
            BTN_AUTOSKILL.SetActive(false);
        }

        // An AUTOSKILL value of 0 or an absent key shows grey; any other value shows green.
        if (PlayerPrefs.GetInt("AUTOSKILL") == 0)
        {
            Sprite_AutoSkill.color = Color.gray;
            Label_AutoSkill.color = Color.gray;
        }
        else
        {
            Sprite_AutoSkill.color = Color.green;
            Label_AutoSkill.color = Color.green;
        }
    }

    /// <summary>
    /// Flips AUTOSKILL between 0 and 1, so any stored nonzero value becomes 0, then recolours the
    /// button.
    /// </summary>
    private void BTN_SK_AUTO()
    {
        if (PlayerPrefs.GetInt("AUTOSKILL") == 0)
        {
            PlayerPrefs.SetInt("AUTOSKILL", 1);
        }
        else
        {
            PlayerPrefs.SetInt("AUTOSKILL", 0);
        }

        SetUI_Option();
        EffectManager_Click.instance.AudioPlay_Click(0);
    }

    //***********monster UI
    public void togray_screen_Monster(int egg_numb_)
    {
        // The index must be 0 to 5, the size of the slot arrays; it greys out that slot in both
        // team displays.
        Sprite_Monster_Rare[egg_numb_].color = Color.gray;
        Sprite_Monster_Rare_Flame_1[egg_numb_].color = Color.gray;
        Sprite_Monster_Rare_Flame_2[egg_numb_].color = Color.gray;

        Sprite_Monster_Rare_Middle[egg_numb_].color = Color.gray;

        Sprite_Monster_Rare_Flame_1_Middle[egg_numb_].color = Color.gray;
        Sprite_Monster_Rare_Flame_2_Middle[egg_numb_].color = Color.gray;
    }
}
