using UnityEngine;

/// <summary>
/// 게임 밖으로 나가는 주소(리뷰, 페이스북, 카페, 다른 게임).
/// </summary>
public class Global_GameData : MonoBehaviour {

	public static Global_GameData instance;

	public string URL_REVIEW;
	public string URL_FACEBOOK;
	public string URL_NAVER;
	public string URL_MOREGAMES;

	void Awake()
	{
		instance = this;
	}
}
