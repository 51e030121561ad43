/*
 * Draws one quest row: reads quest Numb's target, progress and gem reward from DataBaseScript,
 * fills a slider and labels, and dims both reward buttons until the target is reached. Start draws
 * it first, OnEnable on later activations, and Update again about once a second while the row is
 * active.
 */
using UnityEngine;

public class Btn_Quest : MonoBehaviour {
	
	public int Numb;

	private int Value_Need;
	private int Value_Now;
	private int Value_GetGem;

	private float Float_Value;

	private bool StartBool;
	
	public UILabel Label_Name,Label_Value,Label_GetGem;
    public UISlider Bar_Value;
	private float Stream_Time;

    public UISprite Sprite_Btn_Reward, Sprite_Btn_Video;

    public GameObject Btn_Reward, Btn_Video, Btn_AllClear;

    private float Time_Repeat = 1f;
	
	void Start () {

        if (StartBool == false)
        {
            SetUI();
            StartBool = true;
        }
		
		}

    /// <summary>
    /// OnEnable runs before Start on the first activation; StartBool is still false then, so only
    /// Start draws and the row isn't built twice.
    /// </summary>
    void OnEnable()
    {
        if (StartBool == true) SetUI();
    }

	void SetUI () {

        Btn_Reward.SetActive(true);
        Btn_Video.SetActive(true);

        Btn_Reward.SendMessage("GetNumb_", Numb, SendMessageOptions.DontRequireReceiver);
        Btn_Video.SendMessage("GetNumb_", Numb, SendMessageOptions.DontRequireReceiver);
		
		Value_Need = DataBaseScript.instance.Quest_Data(Numb)[0];
		Value_Now = DataBaseScript.instance.Quest_Data(Numb)[1];
		Value_GetGem = DataBaseScript.instance.Quest_Get_Gem(Numb);
		
		CheckBtn();

		// Example: 30 of 20 gives 1.5, clamped to 1; a zero Value_Need yields Infinity, which is
		// clamped, or NaN when both values are zero.
		Float_Value = (float)Value_Now / (float)Value_Need;
		if(Float_Value > 1f) Float_Value = 1f;
        Bar_Value.value = Float_Value;
		
		Label_Value.text = Value_Now + " / " + Value_Need;
		if ( Numb == 1 ) Label_Value.text = DataBaseScript.instance.SecondToTime_3(Value_Now) + " / " + DataBaseScript.instance.SecondToTime_3(Value_Need);
		Label_GetGem.text = "" + Value_GetGem;
		Label_Name.text = DataBaseScript.instance.Quest_Text(Numb);

        Btn_Reward.SetActive(true);
        Btn_Video.SetActive(false);
        Btn_AllClear.SetActive(false);
		
		}

    void Update()
    {

        // The check comes before the add, so the redraw lands on the frame after Stream_Time
        // passes Time_Repeat.
        if (Time_Repeat < Stream_Time)
        {
            SetUI();
            Stream_Time = 0;
        }
        else
        {
            Stream_Time += Time.deltaTime;
        }
    }
	
	void CheckBtn () {
		
		// Reaching or passing the target shows both buttons at full opacity.
		if ( Value_Need <= Value_Now ) {
			Sprite_Btn_Reward.alpha = 1f;
            Sprite_Btn_Video.alpha = 1f;
            
			} else {
			Sprite_Btn_Reward.alpha = 0.3f;
            Sprite_Btn_Video.alpha = 0.3f;
            
			}
		
		}
	
	}
