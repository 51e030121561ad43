using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Unity Ads. Show_FullAds 는 전면 광고 (AdMob 이 준비되지 않았을 때 FullAD_Ingame 이 부른다).
/// ViewViedeo_* 는 보상형 영상을 보이고, 끝까지 보았을 때만 세고(Infor_ViewVideo, 퀘스트 9)
/// 그 보상을 주는 곳을 부른다. 건너뛰거나 실패하면 아무것도 주지 않는다.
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

	public void ViewViedeo_Free_Video(int numb_)
	{
		Advertisement.Show(Placement_Video, result_ => {
			if (Viewed(result_)) Shop_Script.instance.tofree_end(numb_);
		});
	}

	public void ViewViedeo_Skin_Video()
	{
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
