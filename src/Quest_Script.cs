using UnityEngine;

/// <summary>
/// Quest rewards. A repeat quest (Btn_Quest, DataBaseScript.Quest_Data 1..9) pays gems once its goal
/// is met, and its counter drops by the goal so it fills again. Quest 0 is a slot that is always full
/// and is not counted. Level rewards (Btn_Quest_Level) and discovery rewards (Btn_Quest_Merge) pay once.
/// The reward button (Btn_Quest_Reward) calls Get_Reward_* with the number it got from its row.
/// </summary>
public class Quest_Script : MonoBehaviour {

	public static Quest_Script instance;

	public GameObject RedIcon_Quest;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Turns the quest badge on when any repeat quest can be claimed.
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
	/// Gives that level's monster (Get_Quest_Level_Item [1]): the first one unlocks it at one star, an owned one gets one more copy.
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
	/// Puts the found monster's reward monster (Get_Quest_Merge_Item) in the warehouse (as Shop_Script.Get_Day_7 does).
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
