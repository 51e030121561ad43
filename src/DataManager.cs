/*
 * Keeps the whole player save in one serializable GameData object and stores it through
 * PlayerPrefsPro2 as a single encrypted entry named gameData. Awake sets the cipher key and keeps
 * the object across scenes. Start then loads the saved entry, or, on a first run in the scene
 * named ThisScene, builds starter data and saves it at once. The cloud methods carry the same
 * encrypted text through a Play Games snapshot, and the delete methods wipe every preference.
 */
using UnityEngine;

/// <summary>
/// Instance comes from Singleton, which finds an existing DataManager or creates one on a new
/// object.
/// </summary>
public class DataManager : Singleton<DataManager>
{

	////////////////////////////////////////////// PlayerPrefs To Save Data
    [System.Serializable]
    public class GameData
    {
        /// <summary>
        /// Every public field here is written to and read from the save as JSON, so field names and
        /// array sizes set the save's shape. Ids used as array indexes must stay below each array's
        /// length, for example 0 to 499 for the MergeMon arrays.
        /// </summary>
        public int Season = 0;
        ///////MY INFOR
        public string UserName;

        public string playerName;
        public int playerLevel;
        public double playerExp = 0; //exp 

        public int START_MERGEMON = 0;
        public double Infor_PlayTime = 0;

        public int Infor_Merge = 0;
        public int Infor_EggBreak = 0;
        public int Infor_Kill_Monster = 0;

        public int Infor_Clear_Number = 0;
        public int Infor_Return_Number = 0;

        public int Infor_MM_Lvup = 0;
        public int Infor_Rune_Lvup = 0;

        public int Infor_ViewVideo = 0;

        //Money
        public int Now_Egg = 0;
        public float Time_Egg;
        public int Gem = 0;
        public int Mileage = 0;
        public double Gold = 0;
        public double SoulStone;
        public int Honor = 0;
        public int Coin_Pupple = 0;
        public int Coin_Silver = 0;

        public double Ruby = 0;

        public int Ticket_Tower = 0;
        public float Ticket_Tower_Time = 0;
        public int Ticket_FastMove = 0;
        public float Ticket_FastMove_Time = 0;

        //STAGE
        public int Now_Stage;
        public int Max_Stage;
        public bool FIRST_DRAW_MM = false;
        public bool GET_VIP_ITEM = false;

        //TOTAL Record
        public double Total_PlayTime = 0;
        public int Total_Merge = 0;
        public int Total_EggBreak = 0;
        public int Total_Kill_Monster = 0;

        public int Total_Clear_Number = 0;
        public int Total_Return_Number = 0;

        public int Now_Day = 0;
        public long Saved_7_Day_Time_long = 0;
        /////////////////////////////////LAB 
        public bool[] Lab_Upgrade_Bool = new bool[100];
        public int[] Lab_Upgrade_Lv = new int[100];

        public bool[] Skill_Bool = new bool[100];
        public int[] Skill_Lv = new int[100];

        public int[] Tank_Lv = new int[200];
        public bool[] Tank_Bool = new bool[200];
        public int Selected_Tank = 1;

        public bool[] Item_Parts_Bool = new bool[100];
        public int[] Item_Parts_Lv = new int[100];

        public double[] Cristal = new double[10];
        public int[] Gift = new int[10];
        public double[] Stone_Elemental = new double[10];

        public int[] material_etc = new int[100];
        ////////////////////////////////////////box
        public int[] Index_MM_Normal = new int[50];
        public float[] Pos_MM_Normal_x = new float[50];
        public float[] Pos_MM_Normal_y = new float[50];

        public int[] Index_MM_Rare = new int[6];

        //MergeMon_Info
        public int[] MergeMon_Lv = new int[500];
        /// <summary>
        /// These arrays are indexed by monster id: Start marks id 12 at the same index in
        /// MergeMon_Bool, MergeMon_Grade and MergeMon_Book_Reward.
        /// </summary>
        public int[] MergeMon_Have = new int[500];
        public int[] MergeMon_Grade = new int[500];
        public bool[] MergeMon_Bool = new bool[500];

        public bool[] MergeMon_Book_Reward = new bool[500];

        public bool[] MergeMon_Lock = new bool[500];
        public int[] MergeMon_Warehouse = new int[12];
        public int[] Rare_Egg = new int[50];

        public int[] MergeMon_Plus_1 = new int[500];
        public int[] MergeMon_Plus_2 = new int[500];
        public int[] MergeMon_Plus_3 = new int[500];
        public int[] MergeMon_Plus_4 = new int[500];
        public int[] MergeMon_Plus_5 = new int[500];
        public int[] MergeMon_Plus_6 = new int[500];

        public int[] Mergemon_Rune_Equiped_1 = new int[500];
        public int[] Mergemon_Rune_Equiped_2 = new int[500];
        public int[] Mergemon_Rune_Equiped_3 = new int[500];
        public int[] Mergemon_Rune_Equiped_4 = new int[500];

        public int[] Mergemon_Rune_Equiped_Lv_1 = new int[500];
        public int[] Mergemon_Rune_Equiped_Lv_2 = new int[500];
        public int[] Mergemon_Rune_Equiped_Lv_3 = new int[500];
        public int[] Mergemon_Rune_Equiped_Lv_4 = new int[500];

        public bool[] Mergemon_Rune_Equiped_Locked_1 = new bool[500];
        public bool[] Mergemon_Rune_Equiped_Locked_2 = new bool[500];
        public bool[] Mergemon_Rune_Equiped_Locked_3 = new bool[500];
        public bool[] Mergemon_Rune_Equiped_Locked_4 = new bool[500];

        public int[] Inven_Rune_Index_Type_1 = new int[100];
        public int[] Inven_Rune_Index_Type_2 = new int[100];
        public int[] Inven_Rune_Index_Type_3 = new int[100];
        public int[] Inven_Rune_Index_Type_4 = new int[100];

        public int[] Inven_Rune_Lv_Type_1 = new int[100];
        public int[] Inven_Rune_Lv_Type_2 = new int[100];
        public int[] Inven_Rune_Lv_Type_3 = new int[100];
        public int[] Inven_Rune_Lv_Type_4 = new int[100];

        public bool[] Inven_Rune_Locked_Type_1 = new bool[100];
        public bool[] Inven_Rune_Locked_Type_2 = new bool[100];
        public bool[] Inven_Rune_Locked_Type_3 = new bool[100];
        public bool[] Inven_Rune_Locked_Type_4 = new bool[100];
        //Trainer_Info
        public int Selected_Trainer = 1;
        /// <summary>
        /// In the starter data, trainer, pet and tank ids start at 1: Start unlocks id 1 and
        /// selects it, and leaves index 0 unused.
        /// </summary>
        public int[] Trainer_Have = new int[500];
        public bool[] Trainer_Bool = new bool[500];
        public bool[] Trainer_Book_Reward = new bool[500];
        //Honor_Info
        public int Selected_Honor = 1;
        public bool[] Honor_Bool = new bool[500];
        //Pet_Info
        public int Selected_Pet = 1;
        public int[] Pet_Have = new int[500];
        public bool[] Pet_Bool = new bool[500];
        public bool[] Pet_Book_Reward = new bool[500];

        /////////////////MODE

        //TICKET
        public int[] Ticket = new int[4];
        public float[] Ticket_Time = new float[4];

        // Mode_Info
        public int[] Max_Mode_Clear = new int[10];

        public int[] Max_Tower = new int[3];

        //buff
        public float[] LastTime_Buff = new float[20];
        public float[] LastTime_Etc = new float[10];

        //INAPP //APPSTORE CHECK_INAPP
        public int[] INAPP = new int[20];
        public bool[] GOALPACK_END = new bool[10];

        public int[] QuestLv_Normal = new int[100];
        public bool[] Quest_LV_Quest_End_Level = new bool[100];
        public bool[] Quest_LV_Quest_End_Build = new bool[100];

        public bool[] Bool_OnceBuy_Item = new bool[100];

        public int[] Magic_Shop_Index = new int[5];
        public int[] Magic_Shop_Numb = new int[5];
        public bool[] Magic_Shop_Buyed = new bool[5];

        public bool[] Get_Reward_7_Day = new bool[7];
    }
    /// <summary>
    /// Load, cloud load and the delete methods replace or null this reference, so read
    /// DataManager.Instance.gameData each time instead of holding on to an older object.
    /// </summary>
    public GameData gameData = new GameData();

    /// <summary>
    /// Starter data is made only when the active scene's name equals this. In any other scene with
    /// no save, the field defaults stay and nothing is written.
    /// </summary>
    public string ThisScene;

    string UserID;

    void Awake()
    {
        // This must come before every PlayerPrefsPro2 call. Awake runs before Start, so HasKey and
        // GetClass in Start already have the key.
        PlayerPrefsPro2.Init("YOUR_SAVE_DATA_SECRET");
        // Passing the component keeps its whole GameObject alive across scene loads.
        DontDestroyOnLoad(this);
    }

    public bool TestMode = false;

    // Use this for initialization
    void Start()
    {
        // An existing save always wins, whatever scene is loaded.
        if (PlayerPrefsPro2.HasKey("gameData") == true)
        {
            Debug.Log("Data Load : 기존데이터");
            gameData = PlayerPrefsPro2.GetClass<GameData>("gameData");
        }
        else if (Application.loadedLevelName == ThisScene)
        {
           // On a first run, the player name comes from the persistent USERID, and the language
           // index is stored before the starter values are set.
           gameData.playerName = CheckID();
            CheckLanguage();
            gameData.Now_Egg = 2;
            gameData.MergeMon_Bool[1] = true;
            gameData.MergeMon_Book_Reward[1] = true;
            // Monster 12 is the starter and appears in Index_MM_Rare[0], START_MERGEMON,
            // MergeMon_Bool, MergeMon_Grade and MergeMon_Book_Reward, so changing the starter
            // means changing all five.
            gameData.Index_MM_Rare[0] = 12;
            gameData.START_MERGEMON = 12;
            gameData.MergeMon_Bool[12] = true;
            gameData.MergeMon_Grade[12] = 1;
            gameData.MergeMon_Book_Reward[12] = true;
            gameData.Now_Stage = 1;
            gameData.Trainer_Bool[1] = true;
            gameData.Trainer_Book_Reward[1] = true;
            gameData.Selected_Trainer = 1;
            gameData.Pet_Bool[1] = true;
            gameData.Pet_Book_Reward[1] = true;
            gameData.Selected_Pet = 1;
            gameData.Selected_Tank = 1;
            gameData.Tank_Bool[1] = true;
            gameData.LastTime_Buff[10] = 240;
            gameData.Gift[0] = 0;
            gameData.SoulStone = 10;
            gameData.Season = 1;
            // Saving at once means the next launch takes the load branch instead of rebuilding
            // starter data.
            SaveData();

            Debug.Log("NotFound : gameData Key");
            Debug.Log("Data Create : 데이터 생성");
        }
    }
    /// <summary>
    /// Maps the name of the system language's enum value to an index from 0 to 9; for example,
    /// Korean gives 1, and any unlisted language gets 0, as English does. The index is kept in
    /// plain PlayerPrefs under Language, where Set_Csv_Added and loading_tofirst read it, and it is
    /// set only on a first run.
    /// </summary>
    void CheckLanguage()
    {
        int Language_Num = 0;
        string Language_String = Application.systemLanguage.ToString();

        switch (Language_String)
        {
            case "English":
                Language_Num = 0;
                break;
            case "Korean":
                Language_Num = 1;
                break;
            case "Japanese":
                Language_Num = 2;
                break;
            case "Chinese":
                Language_Num = 3;
                break;
            case "Thai":
                Language_Num = 4;
                break;
            case "Indonesian":
                Language_Num = 5;
                break;
            case "Russian":
                Language_Num = 6;
                break;
            case "Vietnamese":
                Language_Num = 7;
                break;
            case "Portuguese":
                Language_Num = 8;
                break;
            case "German":
                Language_Num = 9;
                break;
            default:
                Language_Num = 0;
                break;
        }
        PlayerPrefs.SetInt("Language", Language_Num);
        Debug.Log(Application.systemLanguage);
    }
    /// <summary>
    /// Returns the stored USERID and creates it when missing. Random.Range excludes 100000, so the
    /// number runs from 1 to 99999, giving names like 4821Player, and two devices can get the same
    /// name.
    /// </summary>
    string CheckID()
    {
        if (PlayerPrefs.GetString("USERID") == string.Empty)
        {
            UserID = UnityEngine.Random.Range(1, 100000) + "Player";
            PlayerPrefs.SetString("USERID", UserID);
        }
        else
        {
            UserID = PlayerPrefs.GetString("USERID");
        }
        return UserID;
    }

    /// <summary>
    /// Does nothing unless the player is signed in. It sends the in-memory gameData, not the stored
    /// entry, as the same encrypted Base64 text SetClass would store, in UTF-8 bytes, to a snapshot
    /// named USERDATA_GSO, keeping the most recently modified copy on conflict.
    /// </summary>
    public void SaveData_Cloud()
    {
        if (Prime31.PlayGameServices.isSignedIn() == true)
        {
            string MyData = PlayerPrefsPro2.GetStringData("gameData", gameData);

            byte[] myData = System.Text.Encoding.UTF8.GetBytes(MyData);
            Prime31.PlayGameServices.saveSnapshot("USERDATA_GSO", true, myData, "USERDATA_GSO", Prime31.GPGSnapshotConflictPolicy.MostRecentlyModified, 0L, -1L);


        }
    }
    /// <summary>
    /// Expects the Base64 text made by SaveData_Cloud, and decoding needs the same Init secret. An
    /// empty string leaves the data untouched; otherwise the decoded object replaces gameData and
    /// is saved locally at once.
    /// </summary>
    public void LoadData_Cloud(string intostringd_)
    {
        if (intostringd_ != string.Empty)
        {
            gameData = PlayerPrefsPro2.GetClass_String<GameData>("gameData", intostringd_);
            DataManager.Instance.SaveData();
        }
    }

    public void SaveData_Lobby()
    {
    }


    ///////////////////////////// SAVE LOAD Original
    public void SaveData()
    {
        // Rewrites the whole object each time, every array included; there is no partial save.
        PlayerPrefsPro2.SetClass("gameData", gameData);
    }
    public void LoadData()
    {
        // If no save exists, the data in memory is kept and only a message is logged.
        if(PlayerPrefsPro2.HasKey("gameData") == true)
        {
            gameData = PlayerPrefsPro2.GetClass<GameData>("gameData");
        }
        else
        {
            Debug.Log("NotFound : gameData Key");
        }
    }
    ////////////////////////// DEBUG



    void OnGUI()
    {
        // The debug buttons appear only when TestMode is on; Delete sits at the top center of the
        // screen.
        if (TestMode == true)
        {
            if (GUI.Button(new Rect(Screen.width / 2, 0, 100, 50), "Delete"))
            {
                DeleteAllData_Debug();
            }
            if (GUI.Button(new Rect(0, 0, 100, 100), "Save"))
            {
                SaveData_Lobby();
            }
        }
    }

    /// <summary>
    /// Wipes every preference, drops gameData, destroys this manager and returns to the 0_Logo
    /// scene. Until the scene changes, anything that reads gameData gets null.
    /// </summary>
    public void DeleteAllData_Debug()
    {
        PlayerPrefsPro2.DeleteAll();
        gameData = null;
        Destroy(gameObject);

        Application.LoadLevel("0_Logo");
    }
    void SaveAllData_Debug()
    {
        SaveData();
        Application.LoadLevel("0_Logo");
    }
    /// <summary>
    /// Works like the debug delete, but quits instead of reloading and leaves this object alive.
    /// Application.Quit has no effect in the editor.
    /// </summary>
    public void DeleteAllData_Exit()
    {
        PlayerPrefsPro2.DeleteAll();
        gameData = null;

        Application.Quit();
    }



}
