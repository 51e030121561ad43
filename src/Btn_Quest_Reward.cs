using UnityEngine;

/// <summary>
/// A quest row's reward button. Its row (Btn_Quest, Btn_Quest_Level, Btn_Quest_Merge) passes the number
/// through GetNumb_, and a tap (toget_reward) has Quest_Script pay that reward. Quest_Kind is the kind of
/// row the button sits in.
/// </summary>
public class Btn_Quest_Reward : MonoBehaviour {

	public int Quest_Kind;	// 0 Btn_Quest (퀘스트 번호), 1 Btn_Quest_Level (레벨), 2 Btn_Quest_Merge (몬스터 번호)

	private int Numb;

	void GetNumb_(int numb_)
	{
		Numb = numb_;
	}

	void toget_reward()
	{
		if (Quest_Kind == 0) Quest_Script.instance.Get_Reward_Quest(Numb);
		else if (Quest_Kind == 1) Quest_Script.instance.Get_Reward_Level(Numb);
		else Quest_Script.instance.Get_Reward_Merge(Numb);
	}
}
