using UnityEngine;

/// <summary>
/// The font of each language. PlayerPrefs "Language" (0..9) is its number.
/// </summary>
public class FontManager : Singleton<FontManager> {

	public Font[] Font_UI = new Font[10];

	void Awake()
	{
		DontDestroyOnLoad(this);
	}
}
