using UnityEngine;

public class loading : MonoBehaviour {


	float streamtime = 0;
	public int Time_Next;
	public string NextScene;

	bool boolscene;
	// Use this for initialization
	void Start () 
	{
		Time.timeScale = 1f;
		PlayerPrefs.SetInt("bgm", 0);
		streamtime = 0f;
		boolscene = true;
	}
	// Update is called once per frame
	void Update ()
	{
		streamtime = streamtime + Time.deltaTime;
		// boolscene ensures LoadLevel is requested only once, though Update keeps running until
		// the scene switches.
		if (streamtime >= Time_Next && boolscene) {
			Application.LoadLevel(NextScene);
			boolscene = false;
			}
			
	}
}
