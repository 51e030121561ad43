using UnityEngine;

/// <summary>
/// The addresses that lead out of the game (review, Facebook, cafe, other games).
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
