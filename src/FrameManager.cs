using UnityEngine;

/// <summary>
/// The frame setting. PlayerPrefs "fps" is the index into Frame_Rate.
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
