using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Unity Ads. Show_FullAds 는 전면 광고 (AdMob 이 준비되지 않았을 때 FullAD_Ingame 이 부른다).
/// ViewViedeo_* 는 보상형 영상을 보이고, 끝까지 보았을 때만 세고(Infor_ViewVideo, 퀘스트 9)
/// 그 보상을 주는 곳을 부른다. 건너뛰거나 실패하면 아무것도 주지 않는다.
/// 상점의 영상은 전면 광고처럼 AdMob(Admob_Video)이 준비되어 있으면 그것을 먼저 보이고, 보상은
/// Shop_Script.Video_End_Admob(번호)로 준다. 없으면 Unity Ads 가 채우고 AdMob 에 다시 요청한다.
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
