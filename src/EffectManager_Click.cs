using UnityEngine;

/// <summary>
/// 버튼 클릭 소리. effectoff 가 0 일 때만 소리를 낸다.
/// </summary>
public class EffectManager_Click : MonoBehaviour {

	public static EffectManager_Click instance;

	public AudioClip[] Sound_Click;

	void Awake()
	{
		instance = this;
	}

	public void AudioPlay_Click(int AN)
	{
		if (PlayerPrefs.GetInt("effectoff") == 0)
		{
			GetComponent<AudioSource>().PlayOneShot(Sound_Click[AN]);
		}
	}
}
