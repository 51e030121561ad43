/*
 * Singleton holding the AdMob unit ids that other ad scripts read, and wrapping Prime31 Android
 * calls for interstitials and banners. Awake sets the instance and checks the device, and Start
 * begins loading an interstitial. ShowAds_Full shows the interstitial if it is ready. Otherwise it
 * shows a Unity Ads full ad and retries the load one second later. Banner methods do nothing when
 * INAPP entry 4 is nonzero or the device check set Banner_Disable.
 */
using UnityEngine;
using System;
using System.Collections;

public class FullAD_Ingame : MonoBehaviour
{
	public static FullAD_Ingame instance;

	public string InterstitalADMOB;

	public string InterstitalADMOB_ios;

	public string Banner_Admob_Android;

	public string Banner_Admob_ios;


	public string Reward_Admob_Android;

	public string Reward_Admob_ios;

	private String AdsUrl;


	private bool ActiveAds;

	[HideInInspector]
	public bool Banner_Disable;

	[HideInInspector]
	public string String_Device_Name;
	[HideInInspector]
	public string String_Full;
	void Check_Device ()
	{

		String_Full = SystemInfo.deviceModel;
		// Banners are turned off for device models whose name begins with the three letters LGE.
		String_Device_Name = String_Full.Substring (0, 3);

		if (String_Device_Name == "LGE") {
			
			Banner_Disable = true;

		} else {
			

		}



	}




	void Awake ()
	{
		
		instance = this;
		// Every interstitial request reuses the id copied here, so changing InterstitalADMOB after
		// Awake has no effect.
		AdsUrl = InterstitalADMOB;


		Check_Device ();

	}


	void Start ()
	{
		RequsetAds ();

	}



	IEnumerator Wait_Request ()
	{
		yield return new WaitForSeconds (1.0f);
		RequsetAds ();
	}




	public void RequsetAds ()
	{
		if (!Prime31.AdMobAndroid.isInterstitialReady ()) {
			Prime31.AdMobAndroid.requestInterstitial (AdsUrl);
		} else {

		}





	}

	public void ShowAds_Full ()
	{
		if (Singleton<DataManager>.Instance.gameData.INAPP [4] == 0) {

			if (Prime31.AdMobAndroid.isInterstitialReady ()) {
				Prime31.AdMobAndroid.displayInterstitial ();
			} else {
				
				UnityAds_RENVATEC.instance.Show_FullAds ();

				// Starting the coroutine by string means Wait_Request must keep this exact name.
				StartCoroutine ("Wait_Request");
			}
		}

	}


	IEnumerator ReceiveAD ()
	{
		// Polls once per frame until an interstitial has loaded, then shows it only if INAPP entry
		// 4 is still zero.
		while (!Prime31.AdMobAndroid.isInterstitialReady ()) {
			yield return null;
		}

		if (Singleton<DataManager>.Instance.gameData.INAPP [4] == 0) {
			
			Prime31.AdMobAndroid.displayInterstitial ();
		}
	}

	public void HideBanner ()
	{
		// Passing true hides the banner; OutBanner passes false to show it again.
		Prime31.AdMobAndroid.hideBanner (true);
	}

	public void DesBanner ()
	{
		Prime31.AdMobAndroid.destroyBanner ();
	}

	public void OutBanner ()
	{
		Prime31.AdMobAndroid.hideBanner (false);
	}


	public void BannerMake ()
	{
		if (Singleton<DataManager>.Instance.gameData.INAPP [4] == 0 && !Banner_Disable) {
			if (PlayerPrefs.GetInt ("ADS_BANNER") == 0) {

				Prime31.AdMobAndroid.createBanner (instance.Banner_Admob_Android, AdMobAndroidAd.Banner, AdMobAdPlacement.BottomCenter);
			} else {

				Prime31.AdMobAndroid.createBanner (instance.Banner_Admob_Android, AdMobAndroidAd.Banner, AdMobAdPlacement.BottomCenter);
			}
		}
	}


	public void BannerMake_Destory ()
	{

		if (Singleton<DataManager>.Instance.gameData.INAPP [4] == 0 && !Banner_Disable) {

			// Destroys the current banner first so that only the newly created bottom-centre
			// banner remains.
			Prime31.AdMobAndroid.destroyBanner ();

			if (PlayerPrefs.GetInt ("ADS_BANNER") == 0) {
				Prime31.AdMobAndroid.createBanner (instance.Banner_Admob_Android, AdMobAndroidAd.Banner, AdMobAdPlacement.BottomCenter);
			} else {
				Prime31.AdMobAndroid.createBanner (instance.Banner_Admob_Android, AdMobAndroidAd.Banner, AdMobAdPlacement.BottomCenter);
			}

		}


	}

}
