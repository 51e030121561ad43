/*
 * Timed loading screen that resets timeScale and fills persent_bar with elapsed time over
 * Time_Next. It loads NextScene once, and unlike the other loaders it leaves InLobby and the music
 * untouched.
 */
using UnityEngine;

public class loading_tomapselect : MonoBehaviour {

    float streamtime = 0;
    public float Time_Next = 0;
    public string NextScene;

    bool boolscene = false;

    public UISlider persent_bar;
    void Start () {
        Time.timeScale = 1;
        streamtime = 0f;
        boolscene = true;
    }
	
	void Update () {
        streamtime += Time.deltaTime;
        // boolscene limits the load request to the first frame past Time_Next.
        if (streamtime >= Time_Next && boolscene)
        {
            SetSceneName();
            boolscene = false;
        }
        persent_bar.value = streamtime / Time_Next;
    }

    void SetSceneName()
    {
        Application.LoadLevel(NextScene);
    }

}
