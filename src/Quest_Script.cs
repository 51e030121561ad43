using UnityEngine;

/// <summary>
/// 퀘스트 보상. 반복 퀘스트(Btn_Quest, DataBaseScript.Quest_Data 1~9)는 목표를 채우면 보석을 받고
/// 목표만큼 카운터가 줄어 다시 채운다. 퀘스트 0 은 늘 채워진 자리라 세지 않는다.
/// 레벨 보상(Btn_Quest_Level)과 발견 보상(Btn_Quest_Merge)은 한 번만 받는다.
/// 보상 버튼(Btn_Quest_Reward)이 줄에서 받은 번호로 Get_Reward_* 를 부른다.
/// </summary>
public class Quest_Script : MonoBehaviour {

	public static Quest_Script instance;

	public GameObject RedIcon_Quest;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// 받을 수 있는 반복 퀘스트가 하나라도 있으면 퀘스트 배지를 켠다.
	/// </summary>
	public void Check_Red_Icon()
	{
		bool on_ = false;
		for (int i = 1; i < 10; i++)
		{
			if (DataBaseScript.instance.Quest_Bool(i)) on_ = true;
		}
		RedIcon_Quest.SetActive(on_);
	}

	public void Get_Reward_Quest(int numb_)
	{
		if (DataBaseScript.instance.Quest_Bool(numb_))
		{
			int gem_ = DataBaseScript.instance.Quest_Get_Gem(numb_);
			DataBaseScript.instance.Quest_Minus(numb_);
			GameScript_Lobby_RENVATEC.instance.Plus_Gem(gem_);
			End_Reward();
			EffectManager.instance.SystemMessage_Gem("+" + gem_, 0);
		}
	}

	/// <summary>
	/// 그 레벨의 몬스터(Get_Quest_Level_Item [1])를 준다. 처음이면 1성으로 열고, 있으면 한 마리 더.
	/// </summary>
	public void Get_Reward_Level(int lv_)
	{
		DataManager.GameData data_ = Singleton<DataManager>.Instance.gameData;
		if (lv_ <= data_.playerLevel && !data_.Quest_LV_Quest_End_Level[lv_])
		{
			data_.Quest_LV_Quest_End_Level[lv_] = true;
			int mm_ = DataBaseScript.instance.Get_Quest_Level_Item(lv_)[1];
			if (data_.MergeMon_Bool[mm_])
			{
				data_.MergeMon_Have[mm_]++;
			}
			else
			{
				data_.MergeMon_Bool[mm_] = true;
				data_.MergeMon_Grade[mm_] = 1;
			}
			End_Reward();
			GameObject OB_Get_MM = (GameObject)Instantiate(EffectManager.instance.OB_GET_Mergemon);
			int[] MMss = { mm_, 1 };
			OB_Get_MM.SendMessage("GetMergemonData", MMss, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// 발견한 몬스터의 보상 몬스터(Get_Quest_Merge_Item)를 창고에 넣는다 (Shop_Script.Get_Day_7 과 같다).
	/// </summary>
	public void Get_Reward_Merge(int index_)
	{
		DataManager.GameData data_ = Singleton<DataManager>.Instance.gameData;
		if (data_.MergeMon_Bool[index_] && !data_.Quest_LV_Quest_End_Build[index_])
		{
			data_.Quest_LV_Quest_End_Build[index_] = true;
			int mm_ = DataBaseScript.instance.Get_Quest_Merge_Item(index_);
			data_.MergeMon_Warehouse[mm_]++;
			data_.MergeMon_Bool[mm_] = true;
			End_Reward();
			EffectManager.instance.SystemMessage(DataTableManager.Instance.GetLanguageData(285), 3);
		}
	}

	// 저장한 뒤 SetUI 가 창을 껐다 켜서 줄들과 배지를 다시 그린다.
	void End_Reward()
	{
		GameScript_Lobby_RENVATEC.instance.PlayerData_Save();
		GameScript_Lobby_RENVATEC.instance.SetUI();
		EffectManager.instance.AudioPlay_Success(0);
	}
}
