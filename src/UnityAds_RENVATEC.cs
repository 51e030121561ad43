using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Unity Ads. Show_FullAds is the interstitial (FullAD_Ingame calls it when AdMob has none ready).
/// ViewViedeo_* shows a rewarded video; only one watched to the end is counted (Infor_ViewVideo, quest 9)
/// and calls the place that pays its reward. A skipped or failed one pays nothing.
/// The shop's videos, like the interstitial, show AdMob's (Admob_Video) first when one is ready and pay
/// through Shop_Script.Video_End_Admob(number). With none, Unity Ads fills in and AdMob is asked again.
/// </summary>
public class UnityAds_RENVATEC : MonoBehaviour {

	public static UnityAds_RENVATEC instance;

	public string Placement_Full = "video";
	public string Placement_Video = "rewardedVideo";

	void Awake()
	{
		instance = this;
	}

	public void Show_FullAds()
	{
		Advertisement.Show(Placement_Full, null);
	}

	private int Admob_Index;

	void OnEnable()
	{
		Prime31.AdMobAndroidManager.rewardBasedAdRewardedUserEvent += Admob_Rewarded;
	}

	void OnDisable()
	{
		Prime31.AdMobAndroidManager.rewardBasedAdRewardedUserEvent -= Admob_Rewarded;
	}

	/// <summary>Show_Video_Ads shows AdMob's video, or with none loaded asks for one; true when it showed.</summary>
	bool Show_Admob(int index_)
	{
		bool ready_ = Prime31.AdMobAndroid.isRewardBasedAdReady();
		Admob_Index = index_;
		Admob_Video.instance.Show_Video_Ads();
		return ready_;
	}

	void Admob_Rewarded(string type_, float amount_)
	{
		if (Viewed(ShowResult.Finished)) Shop_Script.instance.Video_End_Admob(Admob_Index);
	}

	public void ViewViedeo_Free_Video(int numb_)
	{
		if (Show_Admob(numb_)) return;
		Advertisement.Show(Placement_Video, result_ => {
			if (Viewed(result_)) Shop_Script.instance.tofree_end(numb_);
		});
	}

	public void ViewViedeo_Skin_Video()
	{
		if (Show_Admob(1)) return;
		Advertisement.Show(Placement_Video, result_ => {
			if (Viewed(result_)) Shop_Script.instance.tobuy_skin_video_end();
		});
	}

	public void ViewViedeo_Taming_Plus()
	{
		Advertisement.Show(Placement_Video, result_ => {
			if (Viewed(result_)) GameScript_Adv_RENVATEC.instance.End_Video_Taming_Plus();
		});
	}

	bool Viewed(ShowResult result_)
	{
		if (result_ != ShowResult.Finished) return false;
		Singleton<DataManager>.Instance.gameData.Infor_ViewVideo++;
		return true;
	}
}
