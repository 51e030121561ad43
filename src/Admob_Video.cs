/*
 * Keeps one rewarded video loaded through the Prime31 AdMob Android plugin, using the reward unit
 * ids held by FullAD_Ingame.
 */
using UnityEngine;

public class Admob_Video : MonoBehaviour
{

	private string Video_ADMOB_android = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
	private string Video_ADMOB_ios = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";



	public static Admob_Video instance;

	void Awake ()
	{
		instance = this;
		// FullAD_Ingame.instance must already be set by its own Awake, and Unity does not fix
		// Awake order between objects.
		Video_ADMOB_android = FullAD_Ingame.instance.Reward_Admob_Android;
		Video_ADMOB_ios = FullAD_Ingame.instance.Reward_Admob_ios;


		Requset_Video_Ads ();
	}

	private void Start ()
	{
		
	}

	public void Requset_Video_Ads ()
	{

		// Compares the bool's string form, so a load is requested only when no ad is ready.
		if (Prime31.AdMobAndroid.isRewardBasedAdReady ().ToString () == "False") {
			Prime31.AdMobAndroid.requestRewardBasedAd (Video_ADMOB_android);
		}


	}

	public void Show_Video_Ads ()
	{


		// If nothing is ready, the call only starts a load, and the user has to try again later.
		if (Prime31.AdMobAndroid.isRewardBasedAdReady ().ToString () == "True") {

			Prime31.AdMobAndroid.showRewardBasedAd ();


		} else {
			Prime31.AdMobAndroid.requestRewardBasedAd (Video_ADMOB_android);
		}




	}









}
