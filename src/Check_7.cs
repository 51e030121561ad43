using UnityEngine;
using System;

/// <summary>
/// The 7-day check-in. The first day (0) can be claimed at once; each day that passes since the first claim
/// (Saved_7_Day_Time_long) opens the next day (Now_Day). An open day is claimed once (Get_Reward_7_Day);
/// Shop_Script.Get_Day_7 pays and saves. While the window is on it redraws every second.
/// </summary>
public class Check_7 : MonoBehaviour {

	public static Check_7 instance;

	public GameObject[] OB_Day_Get;	// 받을 수 있는 날 (7)
	public GameObject[] OB_Day_End;	// 받은 날 (7)
	public UILabel Label_Time;		// 다음 날이 열리기까지

	private float Stream_Time;

	void Awake()
	{
		instance = this;
	}

	void OnEnable()
	{
		SetUI_CheckIn();
	}

	void Update()
	{
		Stream_Time += Time.deltaTime;
		if (Stream_Time > 1f)
		{
			Stream_Time = 0;
			SetUI_CheckIn();
		}
	}

	void Check_Day()
	{
		DataManager.GameData data_ = Singleton<DataManager>.Instance.gameData;
		// 0 이면 아직 한 번도 받지 않아 날이 흐르지 않는다. 마지막 날(6)에서 멈춘다.
		while (data_.Saved_7_Day_Time_long != 0 && data_.Now_Day < 6 && DateTime.Now.Ticks - data_.Saved_7_Day_Time_long >= TimeSpan.TicksPerDay)
		{
			data_.Now_Day++;
			data_.Saved_7_Day_Time_long += TimeSpan.TicksPerDay;
		}
	}

	public void SetUI_CheckIn()
	{
		Check_Day();
		DataManager.GameData data_ = Singleton<DataManager>.Instance.gameData;
		for (int i = 0; i < data_.Get_Reward_7_Day.Length; i++)
		{
			OB_Day_Get[i].SetActive(i <= data_.Now_Day && !data_.Get_Reward_7_Day[i]);
			OB_Day_End[i].SetActive(data_.Get_Reward_7_Day[i]);
		}
		Label_Time.text = "";
		if (data_.Saved_7_Day_Time_long != 0 && data_.Now_Day < 6)
		{
			long left_ = data_.Saved_7_Day_Time_long + TimeSpan.TicksPerDay - DateTime.Now.Ticks;
			Label_Time.text = DataBaseScript.instance.SecondToTime_3((int)(left_ / TimeSpan.TicksPerSecond));
		}
	}

	void toget_day_7(int day_)
	{
		Check_Day();
		DataManager.GameData data_ = Singleton<DataManager>.Instance.gameData;
		if (day_ <= data_.Now_Day && !data_.Get_Reward_7_Day[day_])
		{
			if (data_.Saved_7_Day_Time_long == 0) data_.Saved_7_Day_Time_long = DateTime.Now.Ticks;
			data_.Get_Reward_7_Day[day_] = true;
			Shop_Script.instance.Get_Day_7(day_);
		}
	}
}
