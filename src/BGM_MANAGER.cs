using UnityEngine;

/// <summary>
/// Background music: 1 lobby, 2 battle, else the stage's STAGE_BGM. It plays only when bgmoff is 0.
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
