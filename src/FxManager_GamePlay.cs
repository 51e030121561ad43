/*
 * Gameplay sound player with two clip banks. AudioPlay picks a clip from AudioSound_ and
 * AudioPlay_ATTACK picks one from SFX_ATTACK. Each plays once on the attached AudioSource, but
 * only while effectoff is 0.
 */
using UnityEngine;

public class FxManager_GamePlay : MonoBehaviour {

    public static FxManager_GamePlay instance;

   
    public AudioClip[] AudioSound_;
    public AudioClip[] SFX_ATTACK;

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

    public void AudioPlay_ATTACK(int AN)
    {
        if (PlayerPrefs.GetInt("effectoff") == 0)
        {
            GetComponent<AudioSource>().PlayOneShot(SFX_ATTACK[AN]);
        }
    }

}
