/*
 * Loading screen that sets InLobby to false and stops the music, then loads NextScene once after
 * Time_Next seconds.
 */
using UnityEngine;

public class loading_togame : MonoBehaviour {

    float streamtime = 0;
    public float Time_Next = 0;
    public string NextScene;

    bool boolscene = false;

    public UISlider persent_bar;
    void Start () {
        // Resets timeScale first, because a paused previous scene would leave deltaTime at 0 and
        // the wait would never end.
        Time.timeScale = 1;
        DataStreamManager.instance.InLobby = false;
        BGM_MANAGER.instance.Bgm_Off();
        streamtime = 0f;
        boolscene = true;
    }
	
	void Update () {
        streamtime += Time.deltaTime;
        // boolscene clears after the first request, so LoadLevel runs only once while Update keeps
        // ticking until the switch.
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
