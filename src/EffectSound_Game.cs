/*
 * Plays AudioSound_[AN] once through the attached AudioSource, but only while the effectoff
 * preference is 0.
 */
using UnityEngine;

public class EffectSound_Game : MonoBehaviour {

    public static EffectSound_Game instance;

   
    public AudioClip[] AudioSound_;

    void Awake()
    {
        instance = this;
    }

	void Start () {
	}
	
	void Update () {
	}

    public void AudioPlay(int AN)
    {
        if (PlayerPrefs.GetInt("effectoff") == 0)
        {
            GetComponent<AudioSource>().PlayOneShot(AudioSound_[AN]);
        }
    }

}
