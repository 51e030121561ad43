using UnityEngine;

public class UnityAds_RENVATEC : MonoBehaviour {

	public static UnityAds_RENVATEC instance;

	void Awake()
	{
		instance = this;
	}

	public void Show_FullAds() { }
	public void ViewViedeo_Free_Video(int numb_) { }
	public void ViewViedeo_Skin_Video() { }
	public void ViewViedeo_Taming_Plus() { }
}
