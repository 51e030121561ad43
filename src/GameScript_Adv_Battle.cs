/*
 * Runs one battle stage. SetWave_Setting is the entry point: it reads the stage row for the chosen
 * game mode from the DataTableManager tables, rolls the stage rewards and the taming target, and
 * starts two coroutines that spawn the player's monsters and the enemy wave with short delays. The
 * player coroutine sets InBattle only after its last spawn. Until then Check_Clear_Over ignores
 * deaths, so the death callbacks only count once the battle has started. Each death bumps a
 * counter and calls Check_Clear_Over, which compares it with the spawn counters and hands off to
 * timed coroutines that step GameScript_Adv_RENVATEC's State_UI through clear or game over. Update
 * refreshes the HP and skill bars every frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using JsonFx.Json;

/// <summary>
/// Scene component that other scripts reach through the static instance.
/// </summary>
public class GameScript_Adv_Battle : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so with more than one copy in a scene the last to wake wins.
    /// </summary>
    public static GameScript_Adv_Battle instance;

    public UISprite Sprite_Tank_Skin;
    public UISprite Sprite_Trainer_Skin;

    public GameObject FX_UI_BLACK_FADE;
    public GameObject FX_EMOTE;

    //TAMING

    public Transform TAMING_POS;
    public GameObject TAMING_ENENYOB;

    public GameObject T_Egg_Normal;
    public GameObject T_Egg_Rare;

    public GameObject POS_TANK_AIM;

    public GameObject OB_BG_IMG;
    public GameObject OB_WEATHER_IMG;
    public GameObject OB_OBSTACLE_IMG;

    /// <summary>
    /// SetWave_Setting raises this to 1 when given 0 or less; it is also compared with Max_Tower in
    /// tower mode.
    /// </summary>
    public int NowStage;
    public int Difficult;
    /// <summary>
    /// Row key into the refAdv_* tables. It is always set together with NowStage after the clamp,
    /// so both hold the same value.
    /// </summary>
    int Csv_Stage;
    public Transform Pos_P_MM; //Player first pos
    public Transform Pos_E_MM; //Enemy first pos
    public Transform Pos_E_MM_Tower; //Enemy first pos
    float Term_Make = 0.5f;
    float Term_Make_Stream = 0f;

    /// <summary>
    /// Added to the table's STAGE_LV to give LV_MM in every handled mode.
    /// </summary>
    public int LV_PLUS;
    public int LV_BOSS_MM;
    /// <summary>
    /// A value of 0 means Wait_Make_Enemy_MM spawns no boss. Tower mode always writes 0 here.
    /// </summary>
    public int BOSS_INDEX;
    public int LV_MM;
    public int BG;
    public int BG_WEATHER;
    public int BG_OBSTACLE;
    public int BG_BGM;

    public int GET_MAP_RUBY;
    public int GET_MAP_GOLD;
    /// <summary>
    /// Only mode 0 reads these two from the table; the other modes write 0. Check_Taming_Data
    /// compares the percentage with a 1..100 roll, so 0 can never pass.
    /// </summary>
    public int GET_MAP_TAMING_INDEX;
    public int GET_MAP_TAMING_PER;
    public int GET_MAP_RUNE_INDEX;
    public int GET_MAP_GOLD_PLUS;
    /// <summary>
    /// Percentage bonus applied to base drop chances. With a base chance of 20 and a bonus of 50,
    /// the chance is 20 + 20 * 50 * 0.01 = 30.
    /// </summary>
    public float GET_MAP_ITEM_PLUS_PERSENT;

    /// <summary>
    /// Modes 0 to 2 set GET_CRISTAL_3 to 1 when their crystal roll passes. Tower mode zeroes all
    /// three and then may assign a count from the table.
    /// </summary>
    public int GET_CRISTAL_3;
    public int GET_CRISTAL_4;
    public int GET_CRISTAL_5;

    /// <summary>
    /// Set to true in modes 1 and 2 when the rune roll passes, together with the star, grade and
    /// index fields below.
    /// </summary>
    public bool Bool_Get_Rune;
    public int GET_RUNE_STAR;
    public int GET_RUNE_GRADE = 1;
    public int GET_RUNE_TYPE;
    public int GET_RUNE_PERSENT;
    public int GET_RUNE_STAR_MIN;
    public int GET_RUNE_STAR_MAX;

    //MONSTER DATA INDEX
    public int[] INDEX_MM = new int[10];
    //REWARD DATA
    public int[] GET_EGGS = new int[6];
    /// <summary>
    /// Copied from SetWave_Setting's gamemode_. It picks the spawn method in Wait_Make_Enemy_MM,
    /// where only 0, 1, 2 and 4 spawn anything.
    /// </summary>
    int Game_Mode;
    //PLAYER INFOR & ENEMY INFOR
    [HideInInspector]
    public int MAX_OUT_PLAYER;
    /// <summary>
    /// Counts Death_Player calls. The stage fails once this reaches MAX_OUT_PLAYER, the number of
    /// player monsters spawned.
    /// </summary>
    [HideInInspector]
    public int NOW_DEATH_PLAYER;
    /// <summary>
    /// Grows by one for every enemy spawn, the boss included, so a clear needs the boss dead as
    /// well.
    /// </summary>
    [HideInInspector]
    public int MAX_OUT_ENEMY;
    [HideInInspector]
    public int NOW_DEATH_ENEMY;
    /// <summary>
    /// Becomes true only when Wait_Make_Player_MM_RARE finishes. Check_Clear_Over and to_mm_skill
    /// do nothing while it is false.
    /// </summary>
    [HideInInspector]
    public bool InBattle;
    /// <summary>
    /// Guards against a false clear while the wave is still spawning. Without it, killing the first
    /// two enemies before the third appears would already satisfy NOW_DEATH_ENEMY &gt;=
    /// MAX_OUT_ENEMY.
    /// </summary>
    bool Enemy_Make_End;

    /// <summary>
    /// Only read by Destory_All_Battle_Mergemon.
    /// </summary>
    public GameObject[] INS_OB_IN_PLAYERMM;
    /// <summary>
    /// Indexed by position in the rare index array, so a zero entry leaves its slot empty.
    /// SetHP_Bars and Stream_Skill_Bar index slots 0 to 5, so the array needs at least six
    /// elements.
    /// </summary>
    public GameObject[] INS_OB_IN_PLAYERMM_RARE;
    /// <summary>
    /// Parallel to INS_OB_IN_PLAYERMM_RARE. It is filled at spawn and read every frame for HP and
    /// skill values.
    /// </summary>
    public Player_Mergemon[] INS_OB_IN_PLAYERMM_RARE_Compo = new Player_Mergemon[6];
    /// <summary>
    /// Filled in spawn order through INS_INT_OB_IN_ENEMYMM. It needs one slot for every non-zero
    /// INDEX_MM entry, up to ten.
    /// </summary>
    public GameObject[] INS_OB_IN_ENEMYMM;
    /// <summary>
    /// The boss lives here rather than in the enemy array, although its spawn still advances
    /// INS_INT_OB_IN_ENEMYMM and MAX_OUT_ENEMY.
    /// </summary>
    public GameObject INS_OB_IN_ENEMYMM_BOSS;

    /// <summary>
    /// Counts player spawns; it is never used as an index.
    /// </summary>
    int INS_INT_OB_IN_PLAYERMM_RARE;
    /// <summary>
    /// Next free slot in INS_OB_IN_ENEMYMM. SetWave_Setting resets it so a new wave overwrites from
    /// slot 0.
    /// </summary>
    int INS_INT_OB_IN_ENEMYMM;

    //Battle Items Datas Memo array
    int[] GETDATA_ARRAY_INDEX_NORMAL;
    /// <summary>
    /// Rare monster indexes handed to SetWave_Setting. Position i becomes player slot i, and 0
    /// marks an empty slot.
    /// </summary>
    int[] GETDATA_ARRAY_INDEX_RARE;

    //BATTLE MANAGER
    //player out member management

    public UISlider Bar_Player;
    public UISlider Bar_Enemy;
    public UILabel Label_Player_Hp;
    public UILabel Label_Enemy_Hp;

    /// <summary>
    /// SetHP_Bars divides Now by Max every frame. SetWave_Setting seeds both sides with 1, which
    /// shows full bars and keeps the divisor from being 0.
    /// </summary>
    public double Max_Hp_Player;
    public double Max_Hp_Enemy;
    public double Now_Hp_Player;
    public double Now_Hp_Enemy;

    /// <summary>
    /// Filled by SetUI_Taming_MM_UI whenever Check_Taming_Data picks a taming target.
    /// </summary>
    public UILabel Label_Taming_MM_No;
    public UILabel Label_Taming_MM_Rare;
    public UISprite Sprite_Taming_MM_Img;
    public UISprite[] Sprite_Taming_MM_Frame = new UISprite[2];
    public UI2DSprite Sprite_Taming_MM_Frame_Glow;

    /// <summary>
    /// Shown or hidden once in Start, from the weather option.
    /// </summary>
    public GameObject OB_WEATHER;

    //RARE MM IN PLAYER
    public UISlider[] Bar_MM_RARE_Hp = new UISlider[6];
    /// <summary>
    /// The six-slot UI arrays here and below line up with the player slots in
    /// INS_OB_IN_PLAYERMM_RARE.
    /// </summary>
    public UILabel[] Label_MM_RARE_Hp = new UILabel[6];

    public GameObject[] OB_MM_RARE_SKILL = new GameObject[6];
    public UISlider[] Bar_MM_RARE_SKILL = new UISlider[6];
    public GameObject[] SKILL_ON_MM_RARE = new GameObject[6];

    /// <summary>
    /// Stream_Skill_Bar recomputes both arrays every frame. The bool is the ready flag that
    /// to_mm_skill checks.
    /// </summary>
    float[] Skill_MM_Rare_Float = new float[6];
    bool[] Skill_MM_Rare_On = new bool[6];

    void Awake()
    {
        // Set in Awake so other objects can already reach it from their Start methods.
        instance = this;
        StartCoroutine("Walk_Wait");
    }

    IEnumerator Walk_Wait()
    {
        yield return new WaitForSeconds(0.5f);
    }

    /// <summary>
    /// Applies the saved trainer and tank selections and the weather option.
    /// </summary>
    void Start()
    {
        int SKIN_NUMB = Singleton<DataManager>.Instance.gameData.Selected_Trainer;
        SetSkin(SKIN_NUMB);

        int TANK_NUMB = Singleton<DataManager>.Instance.gameData.Selected_Tank;
        SetTank(TANK_NUMB);

        SetOption();

        if (GameScript_Adv_RENVATEC.instance.GAME_MODE == 4)
        {
            int GET_B_NUMB = DataTableManager.Instance.refAdv_4[GameScript_Adv_RENVATEC.instance.GAME_NUMB].STAGE_INDEX_B;
        }
    }

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, so weather is shown until the option is
    /// saved as non-zero.
    /// </summary>
    void SetOption()
    {
        if (PlayerPrefs.GetInt("option_weather") == 0) //ON
        {
            OB_WEATHER.SetActive(true);
        }
        else
        {
            OB_WEATHER.SetActive(false);
        }
    }

    /// <summary>
    /// Builds the sprite name from the number; trainer 3 gives "c_3".
    /// </summary>
    public void SetSkin(int numb_)
    {
        Sprite_Trainer_Skin.spriteName = "c_" + numb_;
    }

    /// <summary>
    /// Tank 2 gives the sprite name "t2".
    /// </summary>
    public void SetTank(int numb_)
    {
        Sprite_Tank_Skin.spriteName = "t" + numb_;
    }


    /// <summary>
    /// Called every frame from Update. It shows the whole-team totals and then each rare slot's own
    /// HP.
    /// </summary>
    void SetHP_Bars()
    {
        //Game_Base Set Hp
        Bar_Player.value = (float)(Now_Hp_Player / Max_Hp_Player);
        Bar_Enemy.value = (float)(Now_Hp_Enemy / Max_Hp_Enemy);

        Label_Player_Hp.text = DataBaseScript.instance.Get_String_Number_Gold(Now_Hp_Player) + " / " + DataBaseScript.instance.Get_String_Number_Gold(Max_Hp_Player);
        Label_Enemy_Hp.text = DataBaseScript.instance.Get_String_Number_Gold(Now_Hp_Enemy) + " / " + DataBaseScript.instance.Get_String_Number_Gold(Max_Hp_Enemy);

        for (int i = 0; i < 6; i++)
        {
            // A destroyed GameObject tests false in Unity, so a slot whose monster has been
            // destroyed falls through to the "0 / 0" display.
            if (INS_OB_IN_PLAYERMM_RARE[i])
            {
                // The slot bar takes the component's X_SIZE directly rather than dividing Hp by
                // Hp_Max.
                Bar_MM_RARE_Hp[i].value = INS_OB_IN_PLAYERMM_RARE_Compo[i].X_SIZE;
                Label_MM_RARE_Hp[i].text = DataBaseScript.instance.Get_String_Number_Gold(INS_OB_IN_PLAYERMM_RARE_Compo[i].Hp) + " / " + DataBaseScript.instance.Get_String_Number_Gold(INS_OB_IN_PLAYERMM_RARE_Compo[i].Hp_Max);
            }
            else
            {
                Bar_MM_RARE_Hp[i].value = 0;
                Label_MM_RARE_Hp[i].text = "0 / 0";
            }
        }
    }

    /// <summary>
    /// Copies the map, weather, obstacle and music ids from row numb_ of the mode's table. Any
    /// other mode, such as 3, matches no case, so the ids from the previous call are applied again.
    /// </summary>
    public void SetMap(int mode_, int numb_)
    {
        switch (mode_)
        {
            case 0: //NORMAL
                BG = DataTableManager.Instance.refAdv_0[numb_].STAGE_BG_MAP;
                BG_WEATHER = DataTableManager.Instance.refAdv_0[numb_].STAGE_BG_WEATHER;
                BG_OBSTACLE = DataTableManager.Instance.refAdv_0[numb_].STAGE_OBSTACLE;
                BG_BGM = DataTableManager.Instance.refAdv_0[numb_].STAGE_BGM;
                break;
            case 1: //GOLEM
                BG = DataTableManager.Instance.refAdv_1[numb_].STAGE_BG_MAP;
                BG_WEATHER = DataTableManager.Instance.refAdv_1[numb_].STAGE_BG_WEATHER;
                BG_OBSTACLE = DataTableManager.Instance.refAdv_1[numb_].STAGE_OBSTACLE;
                BG_BGM = DataTableManager.Instance.refAdv_1[numb_].STAGE_BGM;
                break;
            case 2: //ANCIENT
                BG = DataTableManager.Instance.refAdv_2[numb_].STAGE_BG_MAP;
                BG_WEATHER = DataTableManager.Instance.refAdv_2[numb_].STAGE_BG_WEATHER;
                BG_OBSTACLE = DataTableManager.Instance.refAdv_2[numb_].STAGE_OBSTACLE;
                BG_BGM = DataTableManager.Instance.refAdv_2[numb_].STAGE_BGM;
                break;
            case 4: //Tower
                BG = DataTableManager.Instance.refAdv_4[numb_].STAGE_BG_MAP;
                BG_WEATHER = DataTableManager.Instance.refAdv_4[numb_].STAGE_BG_WEATHER;
                BG_OBSTACLE = DataTableManager.Instance.refAdv_4[numb_].STAGE_OBSTACLE;
                BG_BGM = DataTableManager.Instance.refAdv_4[numb_].STAGE_BGM;
                break;
        }

        // Music is set first, then the three map layers receive their ids through SetMap_Setting.
        BGM_MANAGER.instance.SetBgm(BG_BGM);
        SetMap_Setting(BG, BG_WEATHER, BG_OBSTACLE);
    }

    /// <summary>
    /// Picks at most one taming target from three chances tried in order: legendary, the map's own
    /// monster, then a normal monster. The map and normal chances share the second roll, so the
    /// normal one only matters above the map one. With a map chance of 30, a normal chance of 50
    /// and a roll of 40, the map check fails (30 &lt; 40) and the normal check passes (50 &gt;=
    /// 40).
    /// </summary>
    void Check_Taming_Data()
    {
        int Rand_Per = Random.Range(1, 101);
        int Rand_Per_2 = Random.Range(1, 101);
        int Rand_Per_3 = Random.Range(1, 101);
        // Cleared first so a target from an earlier stage does not carry into this one when every
        // chance fails.
        GameScript_Adv_RENVATEC.instance.Taming_Bool = false;

        if (DataBaseScript.instance.Persent_Legend_Taming_Finding() >= Rand_Per)
        {
            GameScript_Adv_RENVATEC.instance.Taming_Bool = true;
            // Each successful branch fills the index, the catch chance and the gem price, in that
            // order, because the last two are looked up from the index.
            GameScript_Adv_RENVATEC.instance.Taming_Index = DataBaseScript.instance.Get_Index_Draw_Mergemon(5);
            GameScript_Adv_RENVATEC.instance.Taming_Catch_Persent = DataBaseScript.instance.Persent_Taming_By_M_Index(GameScript_Adv_RENVATEC.instance.Taming_Index);
            GameScript_Adv_RENVATEC.instance.Taming_Gem_Price = DataBaseScript.instance.Get_Price_Taming_By_M_Index(GameScript_Adv_RENVATEC.instance.Taming_Index);
            SetUI_Taming_MM_UI();
        }
        else if (GET_MAP_TAMING_PER >= Rand_Per_2)
        {
            GameScript_Adv_RENVATEC.instance.Taming_Bool = true;
            GameScript_Adv_RENVATEC.instance.Taming_Index = GET_MAP_TAMING_INDEX;
            GameScript_Adv_RENVATEC.instance.Taming_Catch_Persent = DataBaseScript.instance.Persent_Taming_By_M_Index(GameScript_Adv_RENVATEC.instance.Taming_Index);
            GameScript_Adv_RENVATEC.instance.Taming_Gem_Price = DataBaseScript.instance.Get_Price_Taming_By_M_Index(GameScript_Adv_RENVATEC.instance.Taming_Index);
            SetUI_Taming_MM_UI();
        }
        else if (DataBaseScript.instance.Persent_Normal_Taming_Finding() >= Rand_Per_2)
        {
            GameScript_Adv_RENVATEC.instance.Taming_Bool = true;
            // Integer Random.Range excludes its upper bound, so the normal target is one of
            // indexes 1 to 9.
            GameScript_Adv_RENVATEC.instance.Taming_Index = Random.Range(1, 10);
            GameScript_Adv_RENVATEC.instance.Taming_Catch_Persent = DataBaseScript.instance.Persent_Taming_By_M_Index(GameScript_Adv_RENVATEC.instance.Taming_Index);
            GameScript_Adv_RENVATEC.instance.Taming_Gem_Price = DataBaseScript.instance.Get_Price_Taming_By_M_Index(GameScript_Adv_RENVATEC.instance.Taming_Index);
            SetUI_Taming_MM_UI();
        }
        else
        { //FAil
        }

        // The free chances are refilled to Max_Taming_Egg whether or not a target was found, and
        // the maximum is recorded alongside.
        GameScript_Adv_RENVATEC.instance.Taming_Free_Chance_Now = DataBaseScript.instance.Max_Taming_Egg();
        GameScript_Adv_RENVATEC.instance.Taming_Free_Chance_Max = GameScript_Adv_RENVATEC.instance.Taming_Free_Chance_Now;
    }

    /// <summary>
    /// Fills the taming panel from Taming_Index, using the rarity stored for that index in
    /// refMergemon.
    /// </summary>
    void SetUI_Taming_MM_UI()
    {
        int INDEX_IN = GameScript_Adv_RENVATEC.instance.Taming_Index;
        int RARE_IN = DataTableManager.Instance.refMergemon[INDEX_IN].MM_RARE;

        Color color_in = DataBaseScript.instance.Get_Color_By_Star(RARE_IN);
        // Indexes below Mergemon_First_Get take green frames instead of the star color. The name and
        // rarity labels keep the star color either way.
        if (GameScript_Adv_RENVATEC.instance.Taming_Index < GameScript_Adv_RENVATEC.Mergemon_First_Get)
        {
            color_in = Color.green;
        }

        // Index 7 gives "(No.7) " followed by the name from Get_Name_Soldier.
        Label_Taming_MM_No.text = "(No." + GameScript_Adv_RENVATEC.instance.Taming_Index + ") " + DataBaseScript.instance.Get_Name_Soldier(INDEX_IN);
        Label_Taming_MM_No.color = DataBaseScript.instance.Get_Color_By_Star(RARE_IN);
        Sprite_Taming_MM_Frame[0].color = color_in;
        Sprite_Taming_MM_Frame[1].color = color_in;
        // The image sprite name follows the same index, for example "mm_7".
        Sprite_Taming_MM_Img.spriteName =  "mm_" + GameScript_Adv_RENVATEC.instance.Taming_Index;
        Sprite_Taming_MM_Frame_Glow.color = color_in;
        Label_Taming_MM_Rare.text = "" + DataBaseScript.instance.Get_Name_Rare(RARE_IN);
        Label_Taming_MM_Rare.color = DataBaseScript.instance.Get_Color_By_Star(RARE_IN);
    }

    /// <summary>
    /// Sets up a whole wave. It copies the rare array, clamps the stage, clears the battle counters
    /// and reads the mode's row. It then rolls the rewards, derives the gold bonus, seeds HP and
    /// starts both spawn coroutines.
    /// </summary>
    public void SetWave_Setting(int gamemode_, int stage_numb_, int[] getmonarray_rare_)
    {
        // Works on a copy, so later changes to the caller's array do not alter which monsters
        // spawn.
        int[] ARRAY_GET_RARE = new int[getmonarray_rare_.Length];
        for (int i = 0; i < ARRAY_GET_RARE.Length; i++)
        {
            ARRAY_GET_RARE[i] = getmonarray_rare_[i];
        }

        //Game Datas Input
        NowStage = stage_numb_;
        Csv_Stage = NowStage;
        // Stage 0 or below becomes 1. The egg roll further down still receives the raw
        // stage_numb_.
        if (NowStage <= 0)
        {
            NowStage = 1;
            Csv_Stage = NowStage;
        }

        // Counters and slot indexes start from zero for every wave, since the clear and fail
        // checks compare them.
        MAX_OUT_PLAYER = 0;
        NOW_DEATH_PLAYER = 0;
        MAX_OUT_ENEMY = 0;
        NOW_DEATH_ENEMY = 0;
        Enemy_Make_End = false;
        INS_INT_OB_IN_PLAYERMM_RARE = 0;
        INS_INT_OB_IN_ENEMYMM = 0;

        GETDATA_ARRAY_INDEX_RARE = null;

        GETDATA_ARRAY_INDEX_RARE = ARRAY_GET_RARE;

        Game_Mode = gamemode_;

        // Read once per wave and used by the rune and crystal rolls below.
        GET_MAP_ITEM_PLUS_PERSENT = DataBaseScript.instance.Total_Get_Item_Per() ;

        switch (gamemode_)
        {
            case 0: //NORMAL
                LV_BOSS_MM = DataTableManager.Instance.refAdv_0[Csv_Stage].STAGE_LV_B;
                BOSS_INDEX = DataTableManager.Instance.refAdv_0[Csv_Stage].STAGE_INDEX_B;
                // For example, STAGE_LV 12 with LV_PLUS 3 gives enemies level 15. The boss level
                // comes from STAGE_LV_B without LV_PLUS.
                LV_MM = DataTableManager.Instance.refAdv_0[Csv_Stage].STAGE_LV + LV_PLUS;

                INDEX_MM[0] = DataTableManager.Instance.refAdv_0[Csv_Stage].STAGE_M1;
                INDEX_MM[1] = DataTableManager.Instance.refAdv_0[Csv_Stage].STAGE_M2;
                INDEX_MM[2] = DataTableManager.Instance.refAdv_0[Csv_Stage].STAGE_M3;
                INDEX_MM[3] = DataTableManager.Instance.refAdv_0[Csv_Stage].STAGE_M4;
                INDEX_MM[4] = DataTableManager.Instance.refAdv_0[Csv_Stage].STAGE_M5;
                INDEX_MM[5] = DataTableManager.Instance.refAdv_0[Csv_Stage].STAGE_M6;
                INDEX_MM[6] = DataTableManager.Instance.refAdv_0[Csv_Stage].STAGE_M7;
                INDEX_MM[7] = DataTableManager.Instance.refAdv_0[Csv_Stage].STAGE_M8;
                INDEX_MM[8] = DataTableManager.Instance.refAdv_0[Csv_Stage].STAGE_M9;
                INDEX_MM[9] = DataTableManager.Instance.refAdv_0[Csv_Stage].STAGE_M10;

                // The table amounts are passed through Get_Random_Drop below, and the results
                // replace them.
                GET_MAP_RUBY = DataTableManager.Instance.refAdv_0[Csv_Stage].STAGE_GETITEM;
                GET_MAP_GOLD = DataTableManager.Instance.refAdv_0[Csv_Stage].STAGE_GETGOLD;
                GET_MAP_TAMING_INDEX = DataTableManager.Instance.refAdv_0[Csv_Stage].STAGE_TAMING_INDEX;
                GET_MAP_TAMING_PER = DataTableManager.Instance.refAdv_0[Csv_Stage].STAGE_TAMING_PER;

                GET_MAP_RUBY = DataBaseScript.instance.Get_Random_Drop(GET_MAP_RUBY);
                GET_MAP_GOLD = DataBaseScript.instance.Get_Random_Drop(GET_MAP_GOLD);

                // Only mode 0 rolls a taming target, because only its table supplies a map taming
                // index and chance.
                Check_Taming_Data();

                // The float Random.Range includes both ends. With a base crystal chance of 10 and
                // a bonus of 20, the chance is 10 + 10 * 20 * 0.01 = 12, so a roll up to 12 gives
                // one crystal.
                float RandomDraw_Cristal_3_ = Random.Range(0f, 100f);
                float Plus_Per_3_ = DataBaseScript.instance.Persent_Cristal_Drop() * GET_MAP_ITEM_PLUS_PERSENT * 0.01f;
                if ((DataBaseScript.instance.Persent_Cristal_Drop() + Plus_Per_3_) >= RandomDraw_Cristal_3_)
                {
                    GET_CRISTAL_3 = 1;
                }
                // Cleared before the egg roll, so the wave ends up with at most one egg, of a
                // single type.
                for (int i = 0; i < GET_EGGS.Length; i++)
                {
                    GET_EGGS[i] = 0;
                }

                float RandomDraw = Random.Range(0f, 100f);
                if (DataBaseScript.instance.Persent_Egg_Drop(gamemode_, stage_numb_) >= RandomDraw)
                {
                    // The returned type is used as an index into the six-element GET_EGGS, so it
                    // must be 0 to 5.
                    int RandomDraw_Egg_Type = DataBaseScript.instance.Get_Egg_Drop_Type();
                    GET_EGGS[RandomDraw_Egg_Type] = 1;
                } //CLAER

                break;

            case 1: //GOLEM
                LV_BOSS_MM = DataTableManager.Instance.refAdv_1[Csv_Stage].STAGE_LV_B;
                BOSS_INDEX = DataTableManager.Instance.refAdv_1[Csv_Stage].STAGE_INDEX_B;
                LV_MM = DataTableManager.Instance.refAdv_1[Csv_Stage].STAGE_LV + LV_PLUS;

                INDEX_MM[0] = DataTableManager.Instance.refAdv_1[Csv_Stage].STAGE_M1;
                INDEX_MM[1] = DataTableManager.Instance.refAdv_1[Csv_Stage].STAGE_M2;
                INDEX_MM[2] = DataTableManager.Instance.refAdv_1[Csv_Stage].STAGE_M3;
                INDEX_MM[3] = DataTableManager.Instance.refAdv_1[Csv_Stage].STAGE_M4;
                INDEX_MM[4] = DataTableManager.Instance.refAdv_1[Csv_Stage].STAGE_M5;
                INDEX_MM[5] = DataTableManager.Instance.refAdv_1[Csv_Stage].STAGE_M6;
                INDEX_MM[6] = DataTableManager.Instance.refAdv_1[Csv_Stage].STAGE_M7;
                INDEX_MM[7] = DataTableManager.Instance.refAdv_1[Csv_Stage].STAGE_M8;
                INDEX_MM[8] = DataTableManager.Instance.refAdv_1[Csv_Stage].STAGE_M9;
                INDEX_MM[9] = DataTableManager.Instance.refAdv_1[Csv_Stage].STAGE_M10;

                GET_MAP_RUBY = DataTableManager.Instance.refAdv_1[Csv_Stage].STAGE_GETITEM;
                GET_MAP_GOLD = DataTableManager.Instance.refAdv_1[Csv_Stage].STAGE_GETGOLD;
                // Golem and ancient stages have no map taming; these stay 0.
                GET_MAP_TAMING_INDEX = 0;
                GET_MAP_TAMING_PER = 0;
                GET_RUNE_STAR_MIN = DataTableManager.Instance.refAdv_1[Csv_Stage].STAGE_RUNE_MIN;
                GET_RUNE_STAR_MAX = DataTableManager.Instance.refAdv_1[Csv_Stage].STAGE_RUNE_MAX;
                GET_RUNE_PERSENT = DataTableManager.Instance.refAdv_1[Csv_Stage].STAGE_RUNE_PERSENT;
                // Integer Random.Range gives rune type 1 or 2 here, and 3 or 4 in ancient mode.
                GET_RUNE_TYPE = Random.Range(1, 3);

                GET_MAP_RUBY = DataBaseScript.instance.Get_Random_Drop(GET_MAP_RUBY);
                GET_MAP_GOLD = DataBaseScript.instance.Get_Random_Drop(GET_MAP_GOLD);
                float RandomDraw_Rune_ = Random.Range(0f, 100f);
                // Same bonus rule as the crystal roll: a 5% rune chance with a 40% bonus becomes 5
                // + 5 * 40 * 0.01 = 7.
                float Plus_Per_1_ = GET_RUNE_PERSENT * GET_MAP_ITEM_PLUS_PERSENT * 0.01f;
                if ((GET_RUNE_PERSENT + Plus_Per_1_) >= RandomDraw_Rune_)
                {
                    Bool_Get_Rune = true;
                    // Star, then grade, then index, because each lookup takes the result of the
                    // one before it.
                    GET_RUNE_STAR = DataBaseScript.instance.Get_Rune_Star_By_min_max(GET_RUNE_STAR_MIN, GET_RUNE_STAR_MAX);
                    GET_RUNE_GRADE = DataBaseScript.instance.Get_Rune_Grade(GET_RUNE_STAR);
                    GET_MAP_RUNE_INDEX = DataBaseScript.instance.Get_Rune_Index_By_Star_Type_Grade(GET_RUNE_STAR, GET_RUNE_TYPE, GET_RUNE_GRADE);
                }

                float RandomDraw_Cristal_ = Random.Range(0f, 100f);
                float Plus_Per_ = DataBaseScript.instance.Persent_Cristal_Drop() * GET_MAP_ITEM_PLUS_PERSENT * 0.01f;
                if ((DataBaseScript.instance.Persent_Cristal_Drop() + Plus_Per_) >= RandomDraw_Cristal_)
                {
                    GET_CRISTAL_3 = 1;
                }

                for (int i = 0; i < GET_EGGS.Length; i++)
                {
                    GET_EGGS[i] = 0;
                }

                float RandomDraw_ = Random.Range(0f, 100f);
                if (DataBaseScript.instance.Persent_Egg_Drop(gamemode_, stage_numb_) >= RandomDraw_)
                {
                    int RandomDraw_Egg_Type = DataBaseScript.instance.Get_Egg_Drop_Type();
                    GET_EGGS[RandomDraw_Egg_Type] = 1;
                } //CLAER
                break;
            case 2: //Ancient
                LV_BOSS_MM = DataTableManager.Instance.refAdv_2[Csv_Stage].STAGE_LV_B;
                BOSS_INDEX = DataTableManager.Instance.refAdv_2[Csv_Stage].STAGE_INDEX_B;
                LV_MM = DataTableManager.Instance.refAdv_2[Csv_Stage].STAGE_LV + LV_PLUS;

                INDEX_MM[0] = DataTableManager.Instance.refAdv_2[Csv_Stage].STAGE_M1;
                INDEX_MM[1] = DataTableManager.Instance.refAdv_2[Csv_Stage].STAGE_M2;
                INDEX_MM[2] = DataTableManager.Instance.refAdv_2[Csv_Stage].STAGE_M3;
                INDEX_MM[3] = DataTableManager.Instance.refAdv_2[Csv_Stage].STAGE_M4;
                INDEX_MM[4] = DataTableManager.Instance.refAdv_2[Csv_Stage].STAGE_M5;
                INDEX_MM[5] = DataTableManager.Instance.refAdv_2[Csv_Stage].STAGE_M6;
                INDEX_MM[6] = DataTableManager.Instance.refAdv_2[Csv_Stage].STAGE_M7;
                INDEX_MM[7] = DataTableManager.Instance.refAdv_2[Csv_Stage].STAGE_M8;
                INDEX_MM[8] = DataTableManager.Instance.refAdv_2[Csv_Stage].STAGE_M9;
                INDEX_MM[9] = DataTableManager.Instance.refAdv_2[Csv_Stage].STAGE_M10;

                GET_MAP_RUBY = DataTableManager.Instance.refAdv_2[Csv_Stage].STAGE_GETITEM;
                GET_MAP_GOLD = DataTableManager.Instance.refAdv_2[Csv_Stage].STAGE_GETGOLD;

                GET_MAP_TAMING_INDEX = 0;
                GET_MAP_TAMING_PER = 0;
                GET_RUNE_STAR_MIN = DataTableManager.Instance.refAdv_2[Csv_Stage].STAGE_RUNE_MIN;
                GET_RUNE_STAR_MAX = DataTableManager.Instance.refAdv_2[Csv_Stage].STAGE_RUNE_MAX;
                GET_RUNE_PERSENT = DataTableManager.Instance.refAdv_2[Csv_Stage].STAGE_RUNE_PERSENT;
                GET_RUNE_TYPE = Random.Range(3, 5);

                GET_MAP_RUBY = DataBaseScript.instance.Get_Random_Drop(GET_MAP_RUBY);
                GET_MAP_GOLD = DataBaseScript.instance.Get_Random_Drop(GET_MAP_GOLD);

                float RandomDraw_Rune__ = Random.Range(0f, 100f);
                float Plus_Per_2_ = GET_RUNE_PERSENT * GET_MAP_ITEM_PLUS_PERSENT * 0.01f;
                if ((GET_RUNE_PERSENT + Plus_Per_2_) >= RandomDraw_Rune__)
                {
                    Bool_Get_Rune = true;
                    GET_RUNE_STAR = DataBaseScript.instance.Get_Rune_Star_By_min_max(GET_RUNE_STAR_MIN, GET_RUNE_STAR_MAX);
                    GET_RUNE_GRADE = DataBaseScript.instance.Get_Rune_Grade(GET_RUNE_STAR);
                    GET_MAP_RUNE_INDEX = DataBaseScript.instance.Get_Rune_Index_By_Star_Type_Grade(GET_RUNE_STAR, GET_RUNE_TYPE, GET_RUNE_GRADE);
                }

                float RandomDraw_Cristal__ = Random.Range(0f, 100f);
                float Plus_Per__ = DataBaseScript.instance.Persent_Cristal_Drop() * GET_MAP_ITEM_PLUS_PERSENT * 0.01f;
                if ((DataBaseScript.instance.Persent_Cristal_Drop() + Plus_Per__) >= RandomDraw_Cristal__)
                {
                    GET_CRISTAL_3 = 1;
                }

                for (int i = 0; i < GET_EGGS.Length; i++)
                {
                    GET_EGGS[i] = 0;
                }

                float RandomDraw__ = Random.Range(0f, 100f);
                if (DataBaseScript.instance.Persent_Egg_Drop(gamemode_, stage_numb_) >= RandomDraw__)
                {
                    int RandomDraw_Egg_Type = DataBaseScript.instance.Get_Egg_Drop_Type();
                    GET_EGGS[RandomDraw_Egg_Type] = 1;
                } //CLAER

                break;
            case 4: //TOWER

                // PlayerPrefs returns 0 when unset. The value indexes Max_Tower below, so it must
                // lie within that array.
                Difficult = PlayerPrefs.GetInt("STAGE_DIFFICULT");

                // Stays 0 here, so the tower boss level is the table value and the monster level
                // is the table value plus LV_PLUS.
                int Stage_Diffculty_PLUS_ = 0;

                LV_BOSS_MM = DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_LV_B + Stage_Diffculty_PLUS_;
                // No boss is spawned in tower mode; Make_Enemy_MM_By_Index_Tower builds each
                // regular enemy from the boss prefab list instead.
                BOSS_INDEX = 0;
                LV_MM = DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_LV + LV_PLUS + Stage_Diffculty_PLUS_;

                INDEX_MM[0] = DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_M1;
                INDEX_MM[1] = DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_M2;
                INDEX_MM[2] = DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_M3;
                INDEX_MM[3] = DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_M4;
                INDEX_MM[4] = DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_M5;
                INDEX_MM[5] = DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_M6;
                INDEX_MM[6] = DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_M7;
                INDEX_MM[7] = DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_M8;
                INDEX_MM[8] = DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_M9;
                INDEX_MM[9] = DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_M10;

                // Tower stages give no rubies and no runes. Crystals and eggs are reset and can
                // only come from the first-clear rewards below.
                GET_MAP_RUBY = 0;

                GET_MAP_GOLD = DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_GETGOLD;
                GET_MAP_TAMING_INDEX = 0;
                GET_MAP_TAMING_PER = 0;
                GET_RUNE_STAR_MIN =0;
                GET_RUNE_STAR_MAX =0;
                GET_RUNE_PERSENT =0;
                GET_RUNE_TYPE = 0;

                GET_MAP_RUBY = 0;
                GET_MAP_GOLD = DataBaseScript.instance.Get_Random_Drop(GET_MAP_GOLD);

                GET_CRISTAL_3 = 0;
                GET_CRISTAL_4 = 0;
                GET_CRISTAL_5 = 0;

                for (int i = 0; i < GET_EGGS.Length; i++)
                {
                    GET_EGGS[i] = 0;
                }


                // First-clear rewards apply only when Max_Tower for this difficulty is below the
                // stage. With 7 stored, stage 8 grants them and a replay of stage 7 does not.
                if (Singleton<DataManager>.Instance.gameData.Max_Tower[Difficult] < NowStage)
                {
                    // STAGE_CRI_INDEX chooses which crystal tier receives STAGE_CRI_NUMB. Any
                    // value other than 3, 4 or 5 grants no crystals.
                    if (DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_CRI_INDEX == 3)
                    {
                        GET_CRISTAL_3 = DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_CRI_NUMB;
                    }

                    if (DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_CRI_INDEX == 4)
                    {
                        GET_CRISTAL_4 = DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_CRI_NUMB;
                    }

                    if (DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_CRI_INDEX == 5)
                    {
                        GET_CRISTAL_5 = DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_CRI_NUMB;
                    }


                    // The egg count is written at STAGE_EGG_INDEX, which must be 0 to 5 for
                    // GET_EGGS.
                    if (DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_EGG_NUMB > 0)
                    {
                        GET_EGGS[DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_EGG_INDEX] = DataTableManager.Instance.refAdv_4[Csv_Stage].STAGE_EGG_NUMB;
                    }
                }

                break;
        }

        // Gold bonus as a percentage of the rolled gold, truncated by the int cast. 200 gold with
        // a 25% bonus adds 50; 10 gold with 15% gives 1.5, which becomes 1.
        GET_MAP_GOLD_PLUS = (int)(GET_MAP_GOLD * DataBaseScript.instance.Total_Get_Gold_Per() * 0.01f);

        //Game Base Hp Set
        Max_Hp_Player = 1f;
        Now_Hp_Player = 1f;

        Now_Hp_Enemy = 1f;
        Max_Hp_Enemy = 1f;

        // Both coroutines are started by name and run side by side. Clear or fail can only be
        // decided after the player one sets InBattle.
        StartCoroutine("Wait_Make_Player_MM_RARE", GETDATA_ARRAY_INDEX_RARE);
        StartCoroutine("Wait_Make_Enemy_MM", INDEX_MM);
    }

    /// <summary>
    /// Walks the rare index array and spawns each non-zero entry into the matching slot, pausing
    /// 0.3 seconds after each spawn and 0 after an empty entry.
    /// </summary>
    IEnumerator Wait_Make_Player_MM_RARE(int[] getdata_mon_index_)
    {
        int[] ARRAY_GET = getdata_mon_index_;

        INS_INT_OB_IN_PLAYERMM_RARE = 0;
        for (int i = 0; i < ARRAY_GET.Length; i++)
        {
            float waittime_ = 0.5f;
            if (ARRAY_GET[i] != 0) //PIS
            {
                waittime_ = 0.2f;
                int index_this_ = ARRAY_GET[i];
                // Integer range -4 to -1, which places player monsters between Y 1.3 and 2.2.
                int Rand_Depth_in = Random.Range(-4, 0);

                Make_Player_MM_RARE_By_Index(index_this_, i, Rand_Depth_in);
                waittime_ = 0.3f;
            }
            else
            {
                waittime_ = 0;
            }


            yield return new WaitForSeconds(waittime_);
        }

        // Both flags are raised only after every slot has been processed, which starts the clear
        // and fail checks.
        InBattle = true;
        DataStreamManager.instance.InBattle = true;
    }

    /// <summary>
    /// Creates one player monster in slot egg_numb. Y comes from the depth: depth -3 gives 1 + 0.3
    /// * 3 = 1.9, and -6 is sent as Set_Depth. The messages go out right after Instantiate, and any
    /// receiver may be missing.
    /// </summary>
    public void Make_Player_MM_RARE_By_Index(int index_, int egg_numb, int Rand_Depth_)
    {
        Vector3 SET = new Vector3(0f, 0f, 0f);

        float SET_Y = 1f + (0.3f * Rand_Depth_ * -1f);
        float SET_X = Pos_P_MM.position.x;
        SET = new Vector3(SET_X, SET_Y, 0f);
        INS_OB_IN_PLAYERMM_RARE[egg_numb] = Instantiate(ItemManager.instance.OB_PLAYER_MERGEMON[index_], SET, transform.rotation) as GameObject;
        INS_OB_IN_PLAYERMM_RARE[egg_numb].SendMessage("Set_Depth", (Rand_Depth_ * 2), SendMessageOptions.DontRequireReceiver);
        INS_OB_IN_PLAYERMM_RARE[egg_numb].SendMessage("Set_Index", index_, SendMessageOptions.DontRequireReceiver);
        INS_OB_IN_PLAYERMM_RARE[egg_numb].SendMessage("Set_Egg_Numb", egg_numb, SendMessageOptions.DontRequireReceiver);

        // Stored for the per-frame HP and skill reads in Update.
        INS_OB_IN_PLAYERMM_RARE_Compo[egg_numb] = INS_OB_IN_PLAYERMM_RARE[egg_numb].GetComponent<Player_Mergemon>();
        INS_INT_OB_IN_PLAYERMM_RARE++;
        // Each spawn adds one player that has to die before the stage fails.
        MAX_OUT_PLAYER++;
    }

    /// <summary>
    /// Spawns the regular enemies in array order, then the boss if there is one. MAX_OUT_ENEMY
    /// grows with each spawn; the end of the spawning is marked and checked for a clear.
    /// </summary>
    IEnumerator Wait_Make_Enemy_MM(int[] getdata_mon_index_)
    {
        int[] ARRAY_GET = getdata_mon_index_;

        for (int i = 0; i < ARRAY_GET.Length; i++)
        {
            float waittime_ = 0.5f;
            if (ARRAY_GET[i] != 0) //PIS
            {
                waittime_ = 0.1f;
                int index_this_ = ARRAY_GET[i];

                // Chooses the prefab family for the current mode. In any other mode nothing
                // spawns, but the 0.3-second pause still happens.
                if (Game_Mode == 0)
                {
                    Make_Enemy_MM_By_Index(index_this_);
                }
                else if (Game_Mode == 1)
                {
                    Make_Enemy_MM_By_Index_Golem(index_this_);
                }
                else if (Game_Mode == 2)
                {
                    Make_Enemy_MM_By_Index_Ancient(index_this_);
                }
                else if (Game_Mode == 4)
                {
                    Make_Enemy_MM_By_Index_Tower(index_this_);
                }

                waittime_ = 0.3f;
            }
            else
            {
                waittime_ = 0;
            }

            yield return new WaitForSeconds(waittime_);
        }

        // The boss spawns only after every regular entry, and in modes 0 to 2 only.
        if (BOSS_INDEX != 0)
        {
            if (Game_Mode == 0)
            {
                Make_Enemy_MM_By_Index_Boss(BOSS_INDEX);
            }
            else if (Game_Mode == 1)
            {
                Make_Enemy_MM_By_Index_Boss_Golem(BOSS_INDEX);
            }
            else if (Game_Mode == 2)
            {
                Make_Enemy_MM_By_Index_Boss_Ancient(BOSS_INDEX);
            }
            else if (Game_Mode == 4)
            {
            }
        }

        // The end flag is set before the check, so a wave whose enemies have all died while
        // spawning can clear here.
        Enemy_Make_End = true;
        Check_Clear_Over();
    }

    /// <summary>
    /// Spawns a normal-mode enemy at Pos_E_MM's X. The integer range -5 to 0 puts Y between 1.0 and
    /// 2.5; depth -5 gives Y 2.5 and Set_Depth -10.
    /// </summary>
    public void Make_Enemy_MM_By_Index(int index_)
    {
        Vector3 SET = new Vector3(0f, 0f, 0f);

        int Rand_Depth = Random.Range(-5, 1);
        float SET_Y = 1f + (0.3f * Rand_Depth * -1f);
        float SET_X = Pos_E_MM.position.x;
        SET = new Vector3(SET_X, SET_Y, 0f);
        INS_OB_IN_ENEMYMM[INS_INT_OB_IN_ENEMYMM] = Instantiate(ItemManager.instance.OB_ENEMY_MERGEMON[index_], SET, transform.rotation) as GameObject;
        INS_OB_IN_ENEMYMM[INS_INT_OB_IN_ENEMYMM].SendMessage("Set_Depth", (Rand_Depth * 2), SendMessageOptions.DontRequireReceiver);
        INS_OB_IN_ENEMYMM[INS_INT_OB_IN_ENEMYMM].SendMessage("Set_Index", index_, SendMessageOptions.DontRequireReceiver);
        INS_INT_OB_IN_ENEMYMM++;
        MAX_OUT_ENEMY++;
    }

    /// <summary>
    /// The boss uses a fixed depth of -2, so Y is 1.6 and Set_Depth is -4. It receives
    /// Set_Index_Boss instead of Set_Index.
    /// </summary>
    public void Make_Enemy_MM_By_Index_Boss(int index_)
    {
        Vector3 SET = new Vector3(0f, 0f, 0f);

        int Rand_Depth = -2;
        float SET_Y = 1f + (0.3f * Rand_Depth * -1f);
        float SET_X = Pos_E_MM.position.x;
        SET = new Vector3(SET_X, SET_Y, 0f);
        INS_OB_IN_ENEMYMM_BOSS = Instantiate(ItemManager.instance.OB_BOSS_ENEMY_MERGEMON[index_], SET, transform.rotation) as GameObject;
        INS_OB_IN_ENEMYMM_BOSS.SendMessage("Set_Depth", (Rand_Depth * 2), SendMessageOptions.DontRequireReceiver);
        INS_OB_IN_ENEMYMM_BOSS.SendMessage("Set_Index_Boss", index_, SendMessageOptions.DontRequireReceiver);
        INS_INT_OB_IN_ENEMYMM++;
        MAX_OUT_ENEMY++;
    }

    /// <summary>
    /// Tower enemies spawn at Pos_E_MM_Tower from the boss prefab list and receive Set_Index_Boss.
    /// Effect_1[2] is also created at the same point.
    /// </summary>
    public void Make_Enemy_MM_By_Index_Tower(int index_)
    {
        Vector3 SET = new Vector3(0f, 0f, 0f);

        int Rand_Depth = Random.Range(-5, 1);
        float SET_Y = 1f + (0.3f * Rand_Depth * -1f);
        float SET_X = Pos_E_MM_Tower.position.x;
        SET = new Vector3(SET_X, SET_Y, 0f);
        INS_OB_IN_ENEMYMM[INS_INT_OB_IN_ENEMYMM] = Instantiate(ItemManager.instance.OB_BOSS_ENEMY_MERGEMON[index_], SET, transform.rotation) as GameObject;
        INS_OB_IN_ENEMYMM[INS_INT_OB_IN_ENEMYMM].SendMessage("Set_Depth", (Rand_Depth * 2), SendMessageOptions.DontRequireReceiver);
        INS_OB_IN_ENEMYMM[INS_INT_OB_IN_ENEMYMM].SendMessage("Set_Index_Boss", index_, SendMessageOptions.DontRequireReceiver);

        Instantiate(EffectManager_Game.instance.Effect_1[2], SET, transform.rotation);

        INS_INT_OB_IN_ENEMYMM++;
        MAX_OUT_ENEMY++;
    }

    /// <summary>
    /// Same placement as normal enemies, using the small golem prefabs.
    /// </summary>
    public void Make_Enemy_MM_By_Index_Golem(int index_)
    {
        Vector3 SET = new Vector3(0f, 0f, 0f);

        int Rand_Depth = Random.Range(-5, 1);
        float SET_Y = 1f + (0.3f * Rand_Depth * -1f);
        float SET_X = Pos_E_MM.position.x;
        SET = new Vector3(SET_X, SET_Y, 0f);
        INS_OB_IN_ENEMYMM[INS_INT_OB_IN_ENEMYMM] = Instantiate(ItemManager.instance.OB_BOSS_ENEMY_GOLEM_Small[index_], SET, transform.rotation) as GameObject;
        INS_OB_IN_ENEMYMM[INS_INT_OB_IN_ENEMYMM].SendMessage("Set_Depth", (Rand_Depth * 2), SendMessageOptions.DontRequireReceiver);
        INS_OB_IN_ENEMYMM[INS_INT_OB_IN_ENEMYMM].SendMessage("Set_Index", index_, SendMessageOptions.DontRequireReceiver);
        INS_INT_OB_IN_ENEMYMM++;
        MAX_OUT_ENEMY++;
    }

    /// <summary>
    /// A fixed depth of -6 puts the golem boss at Y 1 + 0.3 * 6 = 2.8, with Set_Depth -12.
    /// </summary>
    public void Make_Enemy_MM_By_Index_Boss_Golem(int index_)
    {
        Vector3 SET = new Vector3(0f, 0f, 0f);

        int Rand_Depth = -6;
        float SET_Y = 1f + (0.3f * Rand_Depth * -1f);
        float SET_X = Pos_E_MM.position.x;
        SET = new Vector3(SET_X, SET_Y, 0f);
        INS_OB_IN_ENEMYMM_BOSS = Instantiate(ItemManager.instance.OB_BOSS_ENEMY_GOLEM[index_], SET, transform.rotation) as GameObject;
        INS_OB_IN_ENEMYMM_BOSS.SendMessage("Set_Depth", (Rand_Depth * 2), SendMessageOptions.DontRequireReceiver);
        INS_OB_IN_ENEMYMM_BOSS.SendMessage("Set_Index_Boss", index_, SendMessageOptions.DontRequireReceiver);
        INS_INT_OB_IN_ENEMYMM++;
        MAX_OUT_ENEMY++;
    }

    /// <summary>
    /// Same placement as normal enemies, using the small ancient prefabs.
    /// </summary>
    public void Make_Enemy_MM_By_Index_Ancient(int index_)
    {
        Vector3 SET = new Vector3(0f, 0f, 0f);

        int Rand_Depth = Random.Range(-5, 1);
        float SET_Y = 1f + (0.3f * Rand_Depth * -1f);
        float SET_X = Pos_E_MM.position.x;
        SET = new Vector3(SET_X, SET_Y, 0f);
        INS_OB_IN_ENEMYMM[INS_INT_OB_IN_ENEMYMM] = Instantiate(ItemManager.instance.OB_BOSS_ENEMY_ANCIENT_Small[index_], SET, transform.rotation) as GameObject;
        INS_OB_IN_ENEMYMM[INS_INT_OB_IN_ENEMYMM].SendMessage("Set_Depth", (Rand_Depth * 2), SendMessageOptions.DontRequireReceiver);
        INS_OB_IN_ENEMYMM[INS_INT_OB_IN_ENEMYMM].SendMessage("Set_Index", index_, SendMessageOptions.DontRequireReceiver);
        INS_INT_OB_IN_ENEMYMM++;
        MAX_OUT_ENEMY++;
    }

    /// <summary>
    /// Same fixed depth -6 as the golem boss: Y 2.8 and Set_Depth -12.
    /// </summary>
    public void Make_Enemy_MM_By_Index_Boss_Ancient(int index_)
    {
        Vector3 SET = new Vector3(0f, 0f, 0f);

        int Rand_Depth = -6;
        float SET_Y = 1f + (0.3f * Rand_Depth * -1f);
        float SET_X = Pos_E_MM.position.x;
        SET = new Vector3(SET_X, SET_Y, 0f);
        INS_OB_IN_ENEMYMM_BOSS = Instantiate(ItemManager.instance.OB_BOSS_ENEMY_ANCIENT[index_], SET, transform.rotation) as GameObject;
        INS_OB_IN_ENEMYMM_BOSS.SendMessage("Set_Depth", (Rand_Depth * 2), SendMessageOptions.DontRequireReceiver);
        INS_OB_IN_ENEMYMM_BOSS.SendMessage("Set_Index_Boss", index_, SendMessageOptions.DontRequireReceiver);
        INS_INT_OB_IN_ENEMYMM++;
        MAX_OUT_ENEMY++;
    }

    //Map_Setting

    void SetMap_Setting(int bg_numb_, int bg_weather_, int bg_obstacle_)
    {
        // Each layer receives its id through SetOb; a layer without a receiver is skipped
        // silently.
        OB_BG_IMG.SendMessage("SetOb", bg_numb_, SendMessageOptions.DontRequireReceiver);
        OB_WEATHER_IMG.SendMessage("SetOb", bg_weather_, SendMessageOptions.DontRequireReceiver);
        OB_OBSTACLE_IMG.SendMessage("SetOb", bg_obstacle_, SendMessageOptions.DontRequireReceiver);
    }

    //Drop_items

    void DropItems_View()
    {
        // Creates one egg object for each type with a count above 0, at Pos_E_MM. A count of 3
        // still shows a single egg.
        for (int i = 0; i < 6; i++)
        {
            if (GET_EGGS[i] > 0)
            {
                Instantiate(ItemManager.instance.Item_Eggs[i], Pos_E_MM.transform.position, transform.rotation);
            }
        }
    }

    /// <summary>
    /// Called after every death and once after the enemy wave finishes spawning. The clear test
    /// runs before the fail test.
    /// </summary>
    void Check_Clear_Over()
    {
        if (InBattle)
        {
            // Clear happens when every enemy, the boss included, has spawned and died. It adds to
            // the clear counters and then drops any rolled eggs.
            if (Enemy_Make_End && NOW_DEATH_ENEMY >= MAX_OUT_ENEMY)
            {
                Singleton<DataManager>.Instance.gameData.Infor_Clear_Number++;
                Singleton<DataManager>.Instance.gameData.Total_Clear_Number++;
                Debug.Log("CLEAR");
                InBattle = false;
                DataStreamManager.instance.InBattle = false;
                GameScript_Adv_RENVATEC.instance.State_UI = GameScript_Adv_RENVATEC.UI_State_GameClear_Wait; //stage_clear
                StartCoroutine("Wait_Clear_Go_Forward");

                DropItems_View();

                if (Game_Mode == 4)
                {
                }
            }
            else
            {
            }

            // MAX_OUT_PLAYER counts only spawned monsters. If no player monster spawned, 0 >= 0
            // holds and the first check after InBattle fails the stage.
            if (NOW_DEATH_PLAYER >= MAX_OUT_PLAYER)
            {
                Debug.Log("FAIL");
                InBattle = false;
                DataStreamManager.instance.InBattle = false;
                GameScript_Adv_RENVATEC.instance.State_UI = GameScript_Adv_RENVATEC.UI_State_GameOver_Wait; //stage_fail
                StartCoroutine("Wait_Fail_Go_Back");
            }
            else
            {
            }
        }
    }

    /// <summary>
    /// Clear sequence on scaled time. At 1s, if taming, fade and show clear. At 2s, if taming,
    /// remove all battle monsters. At 4s, show clear, and if taming add the emote and catchable
    /// monster and maybe double speed. At 6s, stop music and show the taming check or the reward
    /// screen.
    /// </summary>
    IEnumerator Wait_Clear_Go_Forward()
    {
        yield return new WaitForSeconds(1f);
        if (GameScript_Adv_RENVATEC.instance.Taming_Bool)
        {
            Instantiate(FX_UI_BLACK_FADE);
            GameScript_Adv_RENVATEC.instance.State_UI = GameScript_Adv_RENVATEC.UI_State_GameClear;
        }

        yield return new WaitForSeconds(1f);
        if (GameScript_Adv_RENVATEC.instance.Taming_Bool)
        {
            Destory_All_Battle_Mergemon();
        }

        yield return new WaitForSeconds(2f);
        GameScript_Adv_RENVATEC.instance.State_UI = GameScript_Adv_RENVATEC.UI_State_GameClear;
        if (GameScript_Adv_RENVATEC.instance.Taming_Bool)
        {
            Instantiate(FX_EMOTE, POS_TANK_AIM.transform.position, transform.rotation);
            GameScript_Adv_RENVATEC.instance.Make_Catchble_Mergemon();

            if (PlayerPrefs.GetInt("option_fast") == 1) //ON
            {
                // Changes the game-wide time scale. The last WaitForSeconds runs on scaled time,
                // so its 2 seconds then pass in 1 real second.
                Time.timeScale = 2;
            }
        }

        yield return new WaitForSeconds(2f);
        BGM_MANAGER.instance.Bgm_Off();


        if (GameScript_Adv_RENVATEC.instance.Taming_Bool)
        {
            GameScript_Adv_RENVATEC.instance.State_UI = GameScript_Adv_RENVATEC.UI_State_Taming_Check;
            // Music track 2 plays during the taming check.
            BGM_MANAGER.instance.SetBgm(2); //USER BGM
        }
        else
        {
            GameScript_Adv_RENVATEC.instance.State_UI = GameScript_Adv_RENVATEC.UI_State_GameClear_Reward;
        }
    }

    IEnumerator Wait_Fail_Go_Back()
    {
        // After three seconds the music stops and the UI moves to game over.
        yield return new WaitForSeconds(3f);
        BGM_MANAGER.instance.Bgm_Off();
        GameScript_Adv_RENVATEC.instance.State_UI = GameScript_Adv_RENVATEC.UI_State_GameOver;
    }

    /// <summary>
    /// Sends Destory_Stage_End to every live player, enemy and boss object. These sends use the
    /// default options, so a target without that handler logs an error.
    /// </summary>
    public void Destory_All_Battle_Mergemon()
    {
        for (int i = 0; i < INS_OB_IN_PLAYERMM_RARE.Length; i++)
        {
            if (INS_OB_IN_PLAYERMM_RARE[i])
            {
                INS_OB_IN_PLAYERMM_RARE[i].SendMessage("Destory_Stage_End");
            }
        }

        for (int i = 0; i < INS_OB_IN_PLAYERMM.Length; i++)
        {
            if (INS_OB_IN_PLAYERMM[i])
            {
                INS_OB_IN_PLAYERMM[i].SendMessage("Destory_Stage_End");
            }
        }

        for (int i = 0; i < INS_OB_IN_ENEMYMM.Length; i++)
        {
            if (INS_OB_IN_ENEMYMM[i])
            {
                INS_OB_IN_ENEMYMM[i].SendMessage("Destory_Stage_End");
            }
        }

        if (INS_OB_IN_ENEMYMM_BOSS)
        {
            INS_OB_IN_ENEMYMM_BOSS.SendMessage("Destory_Stage_End");
        }
    }

    /// <summary>
    /// Each call counts one death, so calling it twice for the same monster counts it twice.
    /// </summary>
    public void Death_Player()
    {
        NOW_DEATH_PLAYER++;
        Check_Clear_Over();
    }

    /// <summary>
    /// Only greys out that monster's entry through GameScript_Adv_RENVATEC; it does not touch the
    /// death count.
    /// </summary>
    public void Death_Player_Index(int index_numb_)
    {
        GameScript_Adv_RENVATEC.instance.togray_screen_Monster(index_numb_);
    }

    /// <summary>
    /// The kill statistics are increased after the check, so the final kill is still recorded when
    /// it triggers the clear.
    /// </summary>
    public void Death_Enemy()
    {
        NOW_DEATH_ENEMY++;
        Check_Clear_Over();

        Singleton<DataManager>.Instance.gameData.Infor_Kill_Monster++;
        Singleton<DataManager>.Instance.gameData.Total_Kill_Monster++;
    }

    /// <summary>
    /// Both refreshes read the live player components every frame.
    /// </summary>
    void Update()
    {
        SetHP_Bars();
        Stream_Skill_Bar();
    }
    /// <summary>
    /// Fires a slot's skill only during battle, with the slot alive and the ready flag raised. The
    /// flag comes from the most recent Stream_Skill_Bar run in Update.
    /// </summary>
    void to_mm_skill(int numb_)
    {
        if (InBattle)
        {
            if (INS_OB_IN_PLAYERMM_RARE[numb_])
            {
                if (Skill_MM_Rare_On[numb_])
                {
                    INS_OB_IN_PLAYERMM_RARE[numb_].SendMessage("Use_Skill", SendMessageOptions.DontRequireReceiver);
                    UIEF_Battle_Script.instance.Make_UI_Effect(0);
                }
            }
        }
    }

    /// <summary>
    /// Fills each slot's skill bar from SKILL_P_STREAM over SKILL_P_PERSENT. A ratio of 1 or more,
    /// such as 60 over 60, shows the ready marker and sets the flag. Empty or destroyed slots hide
    /// the panel and clear the flag.
    /// </summary>
    void Stream_Skill_Bar()
    {
        for (int i = 0; i < 6; i++)
        {
            if (INS_OB_IN_PLAYERMM_RARE[i])
            {
                OB_MM_RARE_SKILL[i].SetActive(true);
                Skill_MM_Rare_Float[i] = INS_OB_IN_PLAYERMM_RARE_Compo[i].SKILL_P_STREAM / INS_OB_IN_PLAYERMM_RARE_Compo[i].SKILL_P_PERSENT;
                Bar_MM_RARE_SKILL[i].value = Skill_MM_Rare_Float[i];

                if (Skill_MM_Rare_Float[i] >= 1f)
                {
                    SKILL_ON_MM_RARE[i].SetActive(true);
                    Skill_MM_Rare_On[i] = true;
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
}
