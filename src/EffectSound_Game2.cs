/*
 * Plays AudioSound_[AN] once on the attached AudioSource while effectoff is 0, with a static
 * instance separate from EffectSound_Game's.
 */
using UnityEngine;

public class EffectSound_Game2 : MonoBehaviour {

    public static EffectSound_Game2 instance;

   
    public AudioClip[] AudioSound_;

    void Awake()
    {
        instance = this;
    }
    
    public void AudioPlay(int AN)
    {
        if (PlayerPrefs.GetInt("effectoff") == 0)
        {
            GetComponent<AudioSource>().PlayOneShot(AudioSound_[AN]);
        }
    }

}
