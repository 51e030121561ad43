using UnityEngine;

public class SocialManager : MonoBehaviour {

	public static SocialManager instance;

	void Awake()
	{
		instance = this;
	}

	public void RankEnd(int board_, int score_) { }
	public void AchieveEnd(int achieve_) { }
}
