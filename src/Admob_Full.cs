/*
 * Counts starts in ADCOUNT; from the third start on, every start shows a full-screen ad unless
 * INAPP entry 4 is positive.
 */
using UnityEngine;

public class Admob_Full : MonoBehaviour
{
	private void Start ()
	{
		if (Singleton<DataManager>.Instance.gameData.INAPP [4] > 0) {
			
		} else {
			if (PlayerPrefs.GetInt ("ADCOUNT") >= 2) {
				FullAD_Ingame.instance.ShowAds_Full ();
			} else {
				PlayerPrefs.SetInt ("ADCOUNT", PlayerPrefs.GetInt ("ADCOUNT") + 1);
			}
		}
	}

}
