/*
 * Loading screen that sets InLobby to true and stops the music, then loads NextScene once after
 * Time_Next seconds.
 */
using UnityEngine;

public class loading_tolobby : MonoBehaviour {

    float streamtime = 0;
    public float Time_Next = 0;
    public string NextScene;

    bool boolscene = false;

    public UISlider persent_bar;
    void Start () {
        // Resets timeScale because the countdown uses deltaTime, which stays at 0 while time is
        // paused.
        Time.timeScale = 1;
        DataStreamManager.instance.InLobby = true;
        BGM_MANAGER.instance.Bgm_Off();
        streamtime = 0f;
        boolscene = true;
    }
	
	void Update () {
        streamtime += Time.deltaTime;
        if (streamtime >= Time_Next && boolscene)
        {
            SetSceneName();
            boolscene = false;
        }
        // Example: with Time_Next 2, the slider reads 0.5 after one second.
        persent_bar.value = streamtime / Time_Next;
    }

    void SetSceneName()
    {
        Application.LoadLevel(NextScene);
    }

}
