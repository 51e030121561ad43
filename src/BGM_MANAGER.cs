using UnityEngine;

/// <summary>
/// 배경음. 1 로비, 2 전투, 그 밖은 스테이지의 STAGE_BGM. bgmoff 가 0 일 때만 튼다.
/// </summary>
public class BGM_MANAGER : MonoBehaviour {

	public static BGM_MANAGER instance;

	public AudioClip[] Bgm;

	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(this);
	}

	public void SetBgm(int bgm_numb_)
	{
		AudioSource audio_ = GetComponent<AudioSource>();
		if (PlayerPrefs.GetInt("bgmoff") == 0)
		{
			audio_.clip = Bgm[bgm_numb_];
			audio_.Play();
		}
		else
		{
			audio_.Stop();
		}
	}

	public void Bgm_Off()
	{
		GetComponent<AudioSource>().Stop();
	}
}
