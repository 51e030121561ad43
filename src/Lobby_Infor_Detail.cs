/*
 * Refreshes the player's lifetime record panel on each enable: honor, level, play time, merge,
 * egg, kill, clear and return counts, and progress in the monster and trainer books.
 */
using UnityEngine;

public class Lobby_Infor_Detail : MonoBehaviour {

	public UILabel Label_Trainer_Honor;
	public UILabel Label_playtime;
	public UILabel Label_mergemonster;
	public UILabel Label_eggbreak;
	public UILabel Label_huntedmonster;
	public UILabel Label_stageclear;
	public UILabel Label_stagereturn;
	public UILabel Label_TrainerLv;
	public UILabel Label_Book_Monster;
	public UILabel Label_Book_Trainer;


	void OnEnable () {
		SetUI_Enable();
	}

	void SetUI_Enable () {

		Label_Trainer_Honor.text = ""+(DataBaseScript.instance.Get_String_Number_Gold(DataBaseScript.instance.Get_Trainer_Honor()));
		
		Label_TrainerLv.text = ""+(Singleton<DataManager>.Instance.gameData.playerLevel);
		// Total_PlayTime is cut to whole seconds before SecondToTime_3 turns it into display text.
		Label_playtime.text = DataBaseScript.instance.SecondToTime_3((int)Singleton<DataManager>.Instance.gameData.Total_PlayTime);
		Label_mergemonster.text = ""+(Singleton<DataManager>.Instance.gameData.Total_Merge);
		Label_eggbreak.text = ""+(Singleton<DataManager>.Instance.gameData.Total_EggBreak);
		Label_huntedmonster.text = ""+(Singleton<DataManager>.Instance.gameData.Total_Kill_Monster);
		Label_stageclear.text = ""+(Singleton<DataManager>.Instance.gameData.Total_Clear_Number);
		Label_stagereturn.text = ""+(Singleton<DataManager>.Instance.gameData.Total_Return_Number);
		
		// Both book labels read "collected / total", for example "12 / 40".
		Label_Book_Monster.text = ""+(DataBaseScript.instance.Check_Now_Mergemon_Book())+" / "+DataBaseScript.instance.Check_Max_Mergemon_Book();
		Label_Book_Trainer.text = ""+(DataBaseScript.instance.Check_Book_Skin_On_numb())+" / "+(DataBaseScript.instance.MAX_SKIN_INDEX);
		
	}
}
