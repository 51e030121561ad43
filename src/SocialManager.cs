using UnityEngine;
using Prime31;

/// <summary>
/// Play Games reports. Scores (Leaderboard_ID[board]) and achievements (Achievement_ID[n]) are posted only
/// when signed in. Cloud save and load results go to the option window's (Game_Option) saveend, loadend
/// and loadend_error.
/// </summary>
public class SocialManager : MonoBehaviour {

	public static SocialManager instance;

	public string[] Leaderboard_ID;	// 0 전투력, 1 레벨, 2 최고 스테이지, 3~5 모드 0~2, 6 타워, 7 명예
	public string[] Achievement_ID;	// 0~4 레벨 5, 10, 15, 20, 25

	void Awake()
	{
		instance = this;
	}

	void OnEnable()
	{
		PlayGameServices.snapshotSaved += snapshotSaved;
		PlayGameServices.snapshotLoaded += snapshotLoaded;
	}

	void OnDisable()
	{
		PlayGameServices.snapshotSaved -= snapshotSaved;
		PlayGameServices.snapshotLoaded -= snapshotLoaded;
	}

	public void RankEnd(int board_, int score_)
	{
		if (PlayGameServices.isSignedIn())
		{
			PlayGameServices.submitScore(Leaderboard_ID[board_], score_);
		}
	}

	public void AchieveEnd(int achieve_)
	{
		if (PlayGameServices.isSignedIn())
		{
			PlayGameServices.unlockAchievement(Achievement_ID[achieve_]);
		}
	}

	// 저장에 실패하면 옵션 창은 기다림(State_All 3)에 남고, 닫기(tox)로 나온다.
	void snapshotSaved(bool success_)
	{
		if (success_ && Game_Option.instance)
		{
			Game_Option.instance.SendMessage("saveend");
		}
	}

	// 받은 바이트는 SaveData_Cloud 가 올린 글(UTF8)이다. 없으면 불러올 데이터가 없는 것이다.
	void snapshotLoaded(byte[] data_)
	{
		if (!Game_Option.instance) return;
		if (data_ == null)
		{
			Game_Option.instance.SendMessage("loadend_error");
		}
		else
		{
			Game_Option.instance.SendMessage("loadend", System.Text.Encoding.UTF8.GetString(data_));
		}
	}
}
