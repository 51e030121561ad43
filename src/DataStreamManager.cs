/*
 * Keeps a scene-spanning clock that advances egg production, two lab automation timers, twenty
 * buff countdowns and ticket regeneration every frame. Start first loads saved timers and egg
 * counts from DataManager's gameData. It then loads caps and intervals from DataBaseScript and
 * restores active buffs. Last, it applies the season and shop-index resets. Update runs
 * StreamTime, which reads and writes the shared fields that other scripts reach through the static
 * instance. Both Save_Time_Data methods copy the running timers back into gameData, but only
 * Save_Time_Data_with_save calls SaveData.
 */
using UnityEngine;
using System;

public class DataStreamManager : MonoBehaviour {

    /// <summary>
    /// Assigned in Awake with no duplicate check, so the copy that woke last is the one other
    /// scripts see.
    /// </summary>
    public static DataStreamManager instance;

    /// <summary>
    /// TimeMakeEgg is the seconds needed per egg, filled by GetDataStream_Change;
    /// TimeMakeEgg_Stream is the time built up toward the next egg and is restored from
    /// gameData.Time_Egg.
    /// </summary>
    public float TimeMakeEgg = 0;
    public float TimeMakeEgg_Stream = 0;

    /// <summary>
    /// NowEgg grows by one per finished interval and stops growing once it reaches MaxEgg.
    /// </summary>
    public int MaxEgg = 0;
    public int NowEgg = 0;

    /// <summary>
    /// Reset to zero in Start and increased by every frame's deltaTime.
    /// </summary>
    public float Added_Playtime = 0;

    //랩 부스터 등급 적용 // LOAD DATA

    private int[] Time_Max_Ticket = new int[4];
    /// <summary>
    /// Max_Ticket[i] caps ticket type i, and Time_Max_Ticket[i] is the interval its countdown
    /// restarts from; GetDataStream_Change fills both.
    /// </summary>
    [HideInInspector]
    public int[] Max_Ticket = new int[4];

    /// <summary>
    /// Counts down to the next tower ticket; it is restored from gameData.Ticket_Tower_Time and
    /// written back by the save methods.
    /// </summary>
    public float Time_TOWER_TICKET_T; //작용시간.
    private int Time_Max_TOWER_Ticket;  //초입값이 내부에서 할당됨.
    [HideInInspector]
    public int Max_TOWER_Ticket;


    /// <summary>
    /// Counts down to the next fast-move ticket, restored from and written back to
    /// gameData.Ticket_FastMove_Time.
    /// </summary>
    public float Time_FASTMOVE_TICKET_T; //작용시간.
    [HideInInspector]
    public int Time_Max_FASTMOVE_Ticket;  //초입값이 내부에서 할당됨.
    [HideInInspector]
    public int Max_FASTMOVE_Ticket;

    // LOAD DATA [용량상 주로 업그레이드 시 해당 버프 시간 역산때문에 다시 로드후 다시 넣어줌.]
    public float[] TimeBuff = new float[20];
    /// <summary>
    /// Slots 0 and 1 are the auto-build and auto-merge cycle timers; each wraps to zero when it
    /// reaches its limit.
    /// </summary>
    public float[] Time_LB = new float[10];
    // LowLoadData
    public bool[] BuffBool = new bool[20];
    public bool[] LB_Bool = new bool[10]; // 스킬 해금여부 확인용.
    public bool[] LB_On = new bool[10]; // 스킬 자동화 확인용

    /// <summary>
    /// InLobby is set by the loading scenes, and Tank_Script reads InBattle before firing.
    /// </summary>
    public bool InLobby = true;
    public bool InBattle;

    TimeSpan Time_Diffence;

    private float MAX_AUTO_Egg_Build_time;
    private float MAX_AUTO_Merge_time;
    //자동 상점 돌리기와 병합 기준

    void Awake()
    {
        // Keeping this object across scene loads lets every timer keep running through lobby,
        // loading and gameplay scenes.
        DontDestroyOnLoad(this);
        instance = this;
        TimeMakeEgg_Stream = 0;

    }

	void Start () {
        Added_Playtime = 0;
        
        GetFirstData();
        GetDataStream_Change();
        GetBuffData();
        Check_Data_Season_Version();

        
	}

    void Check_Data_Season_Version()
    {
        // A nonzero EVENT3 that differs from the stored Season adopts the new season and zeroes
        // the three Max_Tower entries; a missing key reads as 0 and skips the reset.
        if (PlayerPrefs.GetInt("EVENT3") != 0 && DataManager.Instance.gameData.Season != PlayerPrefs.GetInt("EVENT3"))
        {
            DataManager.Instance.gameData.Season = PlayerPrefs.GetInt("EVENT3");
            DataManager.Instance.gameData.Max_Tower[0] = 0;
            DataManager.Instance.gameData.Max_Tower[1] = 0;
            DataManager.Instance.gameData.Max_Tower[2] = 0;
            DataManager.Instance.SaveData();
        }


        //업데이트 내부 적용, 마켓 인덱스 1부터 넣어두긴했음.
        if (DataManager.Instance.gameData.Magic_Shop_Index[0] == 0)
        {
            // A zero in slot 0 marks the indices as unset, so five fixed starting values are
            // written and saved; after that slot 0 is 7 and this block is skipped.
            DataManager.Instance.gameData.Magic_Shop_Index[0] = 7;
            DataManager.Instance.gameData.Magic_Shop_Index[1] = 12;
            DataManager.Instance.gameData.Magic_Shop_Index[2] = 27;
            DataManager.Instance.gameData.Magic_Shop_Index[3] = 32;
            DataManager.Instance.gameData.Magic_Shop_Index[4] = 38;
            DataManager.Instance.SaveData();
        }
    }

    
    private void GetFirstData()
    {
        // Time_TICKET_T is declared further down but is initialised with four slots, so this loop
        // can fill it.
        NowEgg = DataManager.Instance.gameData.Now_Egg;
        TimeMakeEgg_Stream = DataManager.Instance.gameData.Time_Egg;
        for (int i = 0; i < 4; i++)
        {
            Time_TICKET_T[i] = DataManager.Instance.gameData.Ticket_Time[i];
        }

        Time_TOWER_TICKET_T = DataManager.Instance.gameData.Ticket_Tower_Time;
        Time_FASTMOVE_TICKET_T = DataManager.Instance.gameData.Ticket_FastMove_Time;

    }

    /// <summary>
    /// Re-reads the egg interval and cap, the lab cycle lengths, two unlock flags and every ticket
    /// cap and interval; no running countdown is reset, so a mid-session call only changes the
    /// targets.
    /// </summary>
    public void GetDataStream_Change()
    {
        //인원 자리수 처리를 위해
        TimeMakeEgg = DataBaseScript.instance.Now_Make_Time_Egg(); // 달걀 생성 시간
        MaxEgg = DataBaseScript.instance.Now_Max_Egg(); // 달걀 밭 자릿수 갱신.
        MAX_AUTO_Egg_Build_time = DataBaseScript.instance.Time_Auto_Build_Egg(); //랩 스킬 해당 돌리기 타임
        MAX_AUTO_Merge_time = DataBaseScript.instance.Time_Auto_Merge(); //병합 돌리기 타임

        // Only unlock flags 0 and 1 are loaded; the other LB_Bool slots keep their inspector
        // values.
        LB_Bool[0] = DataManager.Instance.gameData.Lab_Upgrade_Bool[0];
        LB_Bool[1] = DataManager.Instance.gameData.Lab_Upgrade_Bool[1];

        Time_Max_Ticket[0] = DataBaseScript.instance.MAX_TIME_TICKET_1();
        Time_Max_Ticket[1] = DataBaseScript.instance.MAX_TIME_TICKET_2();
        Time_Max_Ticket[2] = DataBaseScript.instance.MAX_TIME_TICKET_3();
        Time_Max_Ticket[3] = DataBaseScript.instance.MAX_TIME_TICKET_4();

        Max_Ticket[0] = DataBaseScript.instance.MAX_TICKET_1();
        Max_Ticket[1] = DataBaseScript.instance.MAX_TICKET_2();
        Max_Ticket[2] = DataBaseScript.instance.MAX_TICKET_3();
        Max_Ticket[3] = DataBaseScript.instance.MAX_TICKET_4();

        Time_Max_TOWER_Ticket = DataBaseScript.instance.MAX_TIME_TOWER();
        Max_TOWER_Ticket = DataBaseScript.instance.MAX_TICKET_TOWER();

        Time_Max_FASTMOVE_Ticket = DataBaseScript.instance.MAX_TIME_FASTMOVE();
        Max_FASTMOVE_Ticket = DataBaseScript.instance.MAX_FASTMOVE_TICKET();
    }

    public void GetBuffData()
    {
        for (int i = 0; i < 20; i++)
        {
            // A positive saved time marks a buff active; a zero leaves BuffBool unchanged rather
            // than forcing it false.
            TimeBuff[i] = DataManager.Instance.gameData.LastTime_Buff[i];
            if (TimeBuff[i] > 0)
            {
                BuffBool[i] = true;
            }
        }
    }

    

    public void Save_Time_Data_with_save()
    {
        for (int i = 0; i < 20; i++)
        {
            DataManager.Instance.gameData.LastTime_Buff[i] = TimeBuff[i];
        }
        for (int i = 0; i < 4; i++)
        {
            DataManager.Instance.gameData.Ticket_Time[i] = Time_TICKET_T[i];
        }

        DataManager.Instance.gameData.Ticket_Tower_Time = Time_TOWER_TICKET_T;
        DataManager.Instance.gameData.Ticket_FastMove_Time = Time_FASTMOVE_TICKET_T;

        DataManager.Instance.SaveData();
    }

    public void Save_Time_Data()
    {
        for (int i = 0; i < 20; i++)
        {
            DataManager.Instance.gameData.LastTime_Buff[i] = TimeBuff[i];
        }

        for (int i = 0; i < 4; i++)
        {
            DataManager.Instance.gameData.Ticket_Time[i] = Time_TICKET_T[i];
        }

        DataManager.Instance.gameData.Ticket_Tower_Time = Time_TOWER_TICKET_T;
        DataManager.Instance.gameData.Ticket_FastMove_Time = Time_FASTMOVE_TICKET_T;
    }
    

    void Update ()
    {
        StreamTime();
    }

    /// <summary>
    /// Index i pairs with Max_Ticket[i] and Time_Max_Ticket[i]; GetFirstData loads it and
    /// StreamTime counts it down.
    /// </summary>
    public float[] Time_TICKET_T = new float[4];

    void StreamTime()
    {
        Added_Playtime += Time.deltaTime;
        // Example: with TimeMakeEgg 30 and 0.5 s frames, the sixtieth frame brings the stream to
        // 30, adds one egg and resets it to 0, dropping any time beyond 30.
        if (MaxEgg > NowEgg)
        {
            TimeMakeEgg_Stream += Time.deltaTime;
            if (TimeMakeEgg <= TimeMakeEgg_Stream)
            {
                NowEgg += 1;
                TimeMakeEgg_Stream = 0;
            }
        }

        //로비1 레고 자동조작 구현체
        //LB_Bool은 구입여부
        //LB_On은 자동조작 온오프 여부 [0]번째 달걀 자동조작
        if (LB_Bool[0] && LB_On[0])
        {
            // The timer climbs to its limit, then one frame sets it back to 0; this class only
            // cycles the value.
            if (Time_LB[0] < MAX_AUTO_Egg_Build_time)
            {
                Time_LB[0] += Time.deltaTime;
            }
            else
            {
                Time_LB[0] = 0;
            }
        }

        //로비1 레고 자동조작 구현체
        //LB_Bool은 구입여부
        //LB_On은 자동조작 온오프 여부 [1]번째 병합 자동조작
        if (LB_Bool[1] && LB_On[1])
        {
            if (Time_LB[1] < MAX_AUTO_Merge_time)
            {
                Time_LB[1] += Time.deltaTime;
            }
            else
            {
                Time_LB[1] = 0;
            }
        }

        // 로비2 레고 Space 상태 데이터 구현체
        for (int i = 0; i < 20; i++)
        {
            // Each active buff counts down; on the first frame at or below zero it is cleared and
            // deactivated, and in the Gameplay scene the shop refreshes its timed buttons.
            if (BuffBool[i])
            {
                if (TimeBuff[i] > 0)
                {
                    TimeBuff[i] -= Time.deltaTime;
                }
                else if (BuffBool[i])
                {
                    TimeBuff[i] = 0;
                    BuffBool[i] = false;
                    // In Gameplay the counts live on GameScript_Lobby_RENVATEC and are saved there;
                    // elsewhere only gameData is incremented and is not saved here.
                    if (Application.loadedLevelName == "Gameplay")
                    {
                        Shop_Script.instance.Check_Time_Btn();
                    }
                }
            }
        }


        for(int i = 0; i < 4; i++)
        {
            // A type at or above its cap pauses its countdown where it stands. Example: cap 5, 4
            // held, interval 600 s. Outside Gameplay the timer reaches 0, resets to 600 and
            // gameData becomes 5, which stops the countdown.
            if (DataManager.Instance.gameData.Ticket[i] < Max_Ticket[i])
            {
                if (Time_TICKET_T[i] > 0)
                {
                    Time_TICKET_T[i] -= Time.deltaTime;
                }
                else
                {
                    Time_TICKET_T[i] = Time_Max_Ticket[i];
                    if (Application.loadedLevelName == "Gameplay")
                    {

                        GameScript_Lobby_RENVATEC.instance.Ticket[i] += 1;
                        GameScript_Lobby_RENVATEC.instance.PlayerData_Save();
                    }
                    else
                    {
                        DataManager.Instance.gameData.Ticket[i] += 1;
                    }
                }

            }
        }
       
      

        // 타워 티켓 회복 user device, file 적용부분.
        
        if (DataManager.Instance.gameData.Ticket_Tower < Max_TOWER_Ticket)
        {
            if (Time_TOWER_TICKET_T > 0)
            {
                Time_TOWER_TICKET_T -= Time.deltaTime;
            }
            else
            {
                // Tower tickets follow the same cap, countdown and refill rule as the four regular
                // ticket types, with one timer and one cap.
                Time_TOWER_TICKET_T = Time_Max_TOWER_Ticket;
                if (Application.loadedLevelName == "Gameplay")
                {

                    GameScript_Lobby_RENVATEC.instance.Ticket_Tower += 1;
                    GameScript_Lobby_RENVATEC.instance.PlayerData_Save();
                }
                else
                {
                    DataManager.Instance.gameData.Ticket_Tower += 1;
                }
            }

           
           
        }

        // 패스트무브 쿠폰 회복부 코드
        if (DataManager.Instance.gameData.Ticket_FastMove < Max_FASTMOVE_Ticket)
        {
            if (Time_FASTMOVE_TICKET_T > 0)
            {
                Time_FASTMOVE_TICKET_T -= Time.deltaTime;
            }
            else
            {
                // Fast-move tickets follow the same rule, but in Gameplay they are added through
                // Plus_Ticket_Fast instead of a direct field increment.
                Time_FASTMOVE_TICKET_T = Time_Max_FASTMOVE_Ticket;
                if (Application.loadedLevelName == "Gameplay")
                {
                    GameScript_Lobby_RENVATEC.instance.Plus_Ticket_Fast(1);
                    GameScript_Lobby_RENVATEC.instance.PlayerData_Save();
                }
                else
                {
                    DataManager.Instance.gameData.Ticket_FastMove++;
                }
            }



        }
    }

    /// <summary>
    /// Pausing the app saves nothing and does not adjust any timer.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
    }

    void GetTimeDiff()
    {
        // Elapsed wall-clock time since the TIME_SAVE text; DateTime.Parse throws if that text is
        // not a parseable date.
        Time_Diffence = DateTime.Now - DateTime.Parse(PlayerPrefs.GetString("TIME_SAVE"));

        // The cast truncates, so a 0.9 s gap becomes 0 and is skipped, and a clock set backwards
        // gives a negative value that is skipped too.
        if ((int)(Time_Diffence.TotalSeconds) > 0)
        {
            AddedRaidTime((int)(Time_Diffence.TotalSeconds));
            Debug.Log("시간감소:" + Time_Diffence.TotalSeconds);
        }
    }

    public void AddedRaidTime(int AddedTime_)
    {
    }
}
