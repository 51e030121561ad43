using UnityEngine;

/// <summary>
/// The button click sound. It plays only when effectoff is 0.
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
