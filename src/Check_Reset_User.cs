/*
 * Compares the PlayerPrefs USERID against two inspector-filled ID lists when the object starts. A
 * match in either list zeroes the first seven INAPP entries and saves both locally and to the
 * cloud. A match in BAN_USER_OUT also quits the application.
 */
using UnityEngine;

public class Check_Reset_User : MonoBehaviour {

    public string[] BAN_USER;
    public string[] BAN_USER_OUT;

	void Start () {
       
        Check_Ban_User();
	}
    void Check_Ban_User()
    {
        for (int i = 0; i < BAN_USER.Length; i++)
        {
            if (BAN_USER[i] == PlayerPrefs.GetString("USERID"))
            {
                // Indices 0 through 6 are written directly, so INAPP must hold at least seven
                // entries.
                DataManager.Instance.gameData.INAPP[0] = 0;
                DataManager.Instance.gameData.INAPP[1] = 0;
                DataManager.Instance.gameData.INAPP[2] = 0;
                DataManager.Instance.gameData.INAPP[3] = 0;
                DataManager.Instance.gameData.INAPP[4] = 0;
                DataManager.Instance.gameData.INAPP[5] = 0;
                DataManager.Instance.gameData.INAPP[6] = 0;
                DataManager.Instance.SaveData();
                DataManager.Instance.SaveData_Cloud();
            }
        }
        for (int i = 0; i < BAN_USER_OUT.Length; i++)
        {
            if (BAN_USER_OUT[i] == PlayerPrefs.GetString("USERID"))
            {
                DataManager.Instance.gameData.INAPP[0] = 0;
                DataManager.Instance.gameData.INAPP[1] = 0;
                DataManager.Instance.gameData.INAPP[2] = 0;
                DataManager.Instance.gameData.INAPP[3] = 0;
                DataManager.Instance.gameData.INAPP[4] = 0;
                DataManager.Instance.gameData.INAPP[5] = 0;
                DataManager.Instance.gameData.INAPP[6] = 0;
                DataManager.Instance.SaveData();
                DataManager.Instance.SaveData_Cloud();
                // Quit runs only after both saves, so the cleared entries are already stored when
                // the app exits.
                Application.Quit();
            }
        }
    }
}
