using UnityEngine;

/// <summary>
/// 프레임 설정. PlayerPrefs "fps" 가 Frame_Rate 의 번호다.
/// </summary>
public class FrameManager : MonoBehaviour {

	public static FrameManager instance;

	public int[] Frame_Rate = { 30, 60 };

	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(this);
		SetFrame();
	}

	public void SetFrame()
	{
		Application.targetFrameRate = Frame_Rate[PlayerPrefs.GetInt("fps")];
	}
}
