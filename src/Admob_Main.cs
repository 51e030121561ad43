/*
 * Requests the bottom banner on start unless INAPP entry 4 is positive.
 */
using UnityEngine;

public class Admob_Main : MonoBehaviour
{
	
	void Start ()
	{
		
		if (Singleton<DataManager>.Instance.gameData.INAPP [4] > 0) {
			
		} else {
			FullAD_Ingame.instance.BannerMake ();
		}
	
	}
}
