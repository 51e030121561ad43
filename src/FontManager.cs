using UnityEngine;

/// <summary>
/// 언어별 글꼴. PlayerPrefs "Language" 값(0~9)이 번호다.
/// </summary>
public class FontManager : Singleton<FontManager> {

	public Font[] Font_UI = new Font[10];

	void Awake()
	{
		DontDestroyOnLoad(this);
	}
}
