/*
 * Drives the player's tank and fills its charge bar every frame. It picks the tank model from the
 * saved tank index. It also derives reload speed, damage multipliers, and critical and double-shot
 * chances from the selected trainer and tank table rows. With a full charge, battle active and
 * AUTOSKILL set to 1, Shot spawns the bullet prefab and sends it damage data by SendMessage. A
 * chance roll can add a delayed second shot. Other scripts read Bool_Charged and X_SIZE, or call
 * Shot_Just_Effect, through the static instance.
 */
using UnityEngine;
using System.Collections;

public class Tank_Script : MonoBehaviour {

    public static Tank_Script instance;

    public GameObject[] Tank_Ob_Top;
    public GameObject[] Tank_Ob_Bot;
    public Animator Ani_Tank;
    public Transform Pos_Attack;

    public int Tank_Index = 1;
    public GameObject OB_BIM;

    public GameObject FX_FIRE, FX_DUST_BACK;
    public GameObject OB_EFFECT_ON;

    [HideInInspector] public float Stream_Time_Skill = 0.0f;
    [HideInInspector] public float Max_Time_Skill;
    [HideInInspector] public bool Bool_Charged = false;

    public GameObject Sp_Bar;
    public GameObject SPBAR_ACTIVE;

    private float Damage_Plus_Dot;

    //더블샷 확률, 크리티컬 수치(%), 크리티컬 데미지(%)
    public float DoubleShot_Persent, Cri_Persent, Cri_Damage;
    // 스타트 컨디션 : 시뮬레이터 자체스킬 상태이상 코드, 작용시간
    public float SP_INDEX, SP_TIME;

    void Awake()
    {
        instance = this;
        // Runs in Awake, so Tank_Ob_Top and Tank_Ob_Bot must be the same length and hold an entry
        // at the saved tank index.
        Set_Tank_Img();
    }

    

    void Start () {
        Stream_Time_Skill = 0.0f;
        Bool_Charged = false;
        Set_Bullet_Data();
	}
    /// <summary>
    /// send_bim_data holds raw shot values and send_bim_data_end the final values sent to a bullet:
    /// slot 1 is damage, slot 2 critical percent, slot 3 critical damage.
    /// </summary>
    float[] send_bim_data_end = new float[] { 0, 0, 0, 0, 0};
    float[] send_bim_data = new float[] { 0, 0, 0, 0, 0 };
    //날아가는 미사일의 정보.


    private float Speed_Charge = 1;

    private float Damage_Plus = 1;

    private int SP_PERSENT = 10;
    /// <summary>
    /// Carries the trainer's special index and duration to a bullet as a two-element array.
    /// </summary>
    private float[] SP_SEND = new float[] {0,0};

    [HideInInspector] public float X_SIZE;

    public void Set_Tank_Img()
    {
        Tank_Index = DataManager.Instance.gameData.Selected_Tank;
        for (int i = 0; i < Tank_Ob_Top.Length; i++)
        {
            Tank_Ob_Top[i].SetActive(false);
            Tank_Ob_Bot[i].SetActive(false);
        }
        // Unlike Set_Bullet_Data, a saved index of 0 is used as is here, so slot 0 of each array
        // is shown.
        Tank_Ob_Top[Tank_Index].SetActive(true);
        Tank_Ob_Bot[Tank_Index].SetActive(true);
    }

    public void Set_Bullet_Data()
    {
        int Trainer = DataManager.Instance.gameData.Selected_Trainer;
        int Tank = DataManager.Instance.gameData.Selected_Tank;

        // A selection of 0 falls back to row 1 in both the skin and tank tables.
        if (Trainer == 0)
        {
            Trainer = 1;
        }

        if (Tank == 0)
        {
            Tank = 1;
        }

        float S_W = DataTableManager.Instance.refSkin[Trainer].B_RELOAD_TIME;
        float S_D = DataTableManager.Instance.refSkin[Trainer].B_DAMAGE * 0.01f;
        float S_CP = DataTableManager.Instance.refSkin[Trainer].B_CRI_PER;
        float S_CD = DataTableManager.Instance.refSkin[Trainer].B_CRI_DAM;
        float S_DP = DataTableManager.Instance.refSkin[Trainer].B_DOUBLE_PER;

        float T_ATK = DataTableManager.Instance.refTank[Tank].T_DAMAGE;
        float T_SPD = DataTableManager.Instance.refTank[Tank].T_RELOAD;
        
        //트레이너 추가공격력
        float Hero_Plus = DataBaseScript.instance.Get_Trainer_Skill_Val(1);

        SP_INDEX = DataTableManager.Instance.refSkin[Trainer].B_SP_INDEX;
        SP_TIME = DataTableManager.Instance.refSkin[Trainer].B_SP_VALUE;
        SP_SEND[0] = SP_INDEX;
        SP_SEND[1] = SP_TIME;

        //스킬의 차는 속도, 최종업 %
        Max_Time_Skill = S_W;
        // Example: B_DAMAGE 20 and T_DAMAGE 50 give 0.2 + 0.5 = 0.7, so shot damage is team power
        // times 0.7 plus the flat trainer bonus in Damage_Plus_Dot.
        Damage_Plus = ((S_D) + (T_ATK*0.01f));
        Damage_Plus_Dot = Hero_Plus;
        // Example: trainer skill 2 at 10 and T_RELOAD 20 give 1 + 30 * 0.01 = 1.3, so the bar
        // fills 30% faster than real time.
        Speed_Charge = 1 + (DataBaseScript.instance.Get_Trainer_Skill_Val(2) + T_SPD )* 0.01f;

        //크리, 더블 %
        Cri_Persent = S_CP + DataBaseScript.instance.Get_Trainer_Skill_Val(3);
        Cri_Damage = S_CD + DataBaseScript.instance.Get_Trainer_Skill_Val(4);
        DoubleShot_Persent = S_DP + DataBaseScript.instance.Get_Trainer_Skill_Val(5);

        //총알
        OB_BIM = ItemManager.instance.TANK_BULLET[Trainer];
    }

    void Update () {
        Stream_Time();
	}

    void Stream_Time()
    {
        // Example: with a reload time of 5 and a speed of 1.3, the bar fills in about 3.85 s and
        // then holds at the clamp.
        Stream_Time_Skill += Time.deltaTime * Speed_Charge;
        if (Stream_Time_Skill > Max_Time_Skill) { Stream_Time_Skill = Max_Time_Skill; }
        Stream_UI();
    }

    

    

    void Stream_UI()
    {
        // While full, Bool_Charged stays true and, with AUTOSKILL 1, Shot is attempted every
        // frame; it only fires once InBattle is true.
        if (Stream_Time_Skill >= Max_Time_Skill)
        {
            Bool_Charged = true;
            if (DataStreamManager.instance.InBattle)
            {
                OB_EFFECT_ON.SetActive(true);
               
            }
            else
            {
                OB_EFFECT_ON.SetActive(false);
            }
            if (PlayerPrefs.GetInt("AUTOSKILL") == 1)
            {
                Shot();
            }
        }
        else
        {
            Bool_Charged = false;
            OB_EFFECT_ON.SetActive(false);
        }
       

        SetHpBar();
    }
    void SetHpBar()
    {
        // Charge over reload time, clamped to 1 and applied as the bar's X scale.
        X_SIZE = (Stream_Time_Skill / Max_Time_Skill);
        if (X_SIZE > 1) { X_SIZE = 1; }
        Sp_Bar.transform.localScale = new Vector3(X_SIZE, 1, 1);
    }

    void Set_Send_Bim_Check_Data()
    {
       
        send_bim_data[0] = 1;
        // Slot 1 is the current team power from DataBaseScript; slots 0 and 4 pass through fixed
        // values of 1 and 0.
        send_bim_data[1] = (float)DataBaseScript.instance.Check_Now_Team_Power();
        send_bim_data[2] = Cri_Persent;
        send_bim_data[3] = Cri_Damage;
        send_bim_data[4] = 0;

        send_bim_data_end[0] = send_bim_data[0];
        send_bim_data_end[1] = ((send_bim_data[1])) * Damage_Plus + Damage_Plus_Dot;
        
        send_bim_data_end[2] = send_bim_data[2];
        send_bim_data_end[3] = send_bim_data[3];
        send_bim_data_end[4] = send_bim_data[4];

    }
    /// <summary>
    /// Plays only the firing animation and muzzle effects, with no bullet spawned and no charge
    /// reset.
    /// </summary>
    public void Shot_Just_Effect()
    {
        Ani_Tank.SetTrigger("attack");
        Instantiate(FX_FIRE, Pos_Attack.position, transform.rotation);
        Instantiate(FX_DUST_BACK, Pos_Attack.position, transform.rotation);
    }
    void Shot()
    {
        if (DataStreamManager.instance.InBattle && Bool_Charged)
        {
            // Charge resets before spawning, so Bool_Charged turns false on the next frame and
            // refilling starts from zero.
            Stream_Time_Skill = 0;
            Ani_Tank.SetTrigger("attack");
            Set_Send_Bim_Check_Data();
            
            Instantiate(FX_FIRE, Pos_Attack.position, transform.rotation);
            Instantiate(FX_DUST_BACK, Pos_Attack.position, transform.rotation);
            GameObject Bim_Shot = Instantiate(OB_BIM, Pos_Attack.position, transform.rotation) as GameObject;
            
            //시뮬레이터 스킬 설정되어잇으면 효과 전달
            if (SP_INDEX != 0)
            {
                Bim_Shot.SendMessage("SET_CONDITION", SP_SEND);
            }

            

            Bim_Shot.SendMessage("SET_DAMAGE", send_bim_data_end);

            // The float range includes both ends from 1 to 100, so a DoubleShot_Persent of 25
            // fires a second shot roughly a quarter of the time, and 100 or more fires one every
            // time.
            float RandNum = Random.Range(1f, 100f);
            if (RandNum <= DoubleShot_Persent)
            { StartCoroutine("WaitDoubleShot"); }

        }
    }
    IEnumerator WaitDoubleShot()
    {
        // The follow-up shot comes 0.35 s later and recomputes damage, but it sends no
        // SET_CONDITION and leaves the charge alone.
        yield return new WaitForSeconds(0.35f);
        Ani_Tank.SetTrigger("attack");
        Set_Send_Bim_Check_Data();
        Instantiate(FX_FIRE, Pos_Attack.position, transform.rotation);
        Instantiate(FX_DUST_BACK, Pos_Attack.position, transform.rotation);
        GameObject Bim_Shot = Instantiate(OB_BIM, Pos_Attack.position, transform.rotation) as GameObject;
        Bim_Shot.SendMessage("SET_DAMAGE", send_bim_data_end);
    }
}
