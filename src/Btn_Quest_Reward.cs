using UnityEngine;

/// <summary>
/// 퀘스트 줄의 보상 버튼. 줄(Btn_Quest, Btn_Quest_Level, Btn_Quest_Merge)이 GetNumb_ 로 번호를 넘기고,
/// 누르면(toget_reward) Quest_Script 가 그 보상을 준다. Quest_Kind 는 버튼이 놓인 줄의 종류다.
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
