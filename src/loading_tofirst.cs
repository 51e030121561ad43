/*
 * Loads the next scene after Time_Next seconds. At start, it shows the title text object only when
 * the stored language index is 1, 2 or 3.
 */
using UnityEngine;

public class loading_tofirst : MonoBehaviour {


	float streamtime = 0;
	public int Time_Next;
	public string NextScene;

    bool boolscene;

    public GameObject OB_TEXT_TITLE;
	// Use this for initialization
	void Start () 
	{
		Time.timeScale = 1f;
		PlayerPrefs.SetInt("bgm", 0);
		streamtime = 0f;
		boolscene = true;
		Check_Tittle_Text();
	}
	// Update is called once per frame
    void Update()
    {
        streamtime = streamtime + Time.deltaTime;
        if (streamtime >= Time_Next && boolscene)
        {
            // This is cleared before loading, so the frames that still run before the scene
            // switches do not request the load again.
            boolscene = false;
            Check_Go_Game();

        }
    }

    void Check_Go_Game()
    {
        Application.LoadLevel(NextScene);
    }
	void Check_Tittle_Text()
	{
		// The object is hidden first, so index 0 and any value outside 1 to 3 leave it off.
		OB_TEXT_TITLE.SetActive(false);
		switch(PlayerPrefs.GetInt("Language"))
		{
		case 0:
			OB_TEXT_TITLE.SetActive(false);
			break;
			
		case 1:
			OB_TEXT_TITLE.SetActive(true);
			break;
		case 2:
			OB_TEXT_TITLE.SetActive(true);
			break;
		case 3:
			OB_TEXT_TITLE.SetActive(true);
			break;
		}
	}
}
