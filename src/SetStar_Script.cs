using UnityEngine;

/// <summary>
/// 별 표시. SetStar(n) 은 앞의 별 n 개를 켜고 나머지는 끈다. SetStar_Rare/_Unique/_Legend 는 그 등급의
/// 별 그림(DataBaseScript.Get_String_Sprite_Star_Name_By_Rare)으로 켠다. 메시지 이름은
/// DataBaseScript.Get_String_Star_Send 가 고른다.
/// </summary>
public class SetStar_Script : MonoBehaviour {

	public UISprite[] Sprite_Star = new UISprite[5];

	void SetStar(int star_) { Set_Star(star_, 1); }
	void SetStar_Rare(int star_) { Set_Star(star_, 3); }
	void SetStar_Unique(int star_) { Set_Star(star_, 4); }
	void SetStar_Legend(int star_) { Set_Star(star_, 5); }

	void Set_Star(int star_, int rare_)
	{
		for (int i = 0; i < Sprite_Star.Length; i++)
		{
			Sprite_Star[i].gameObject.SetActive(i < star_);
			Sprite_Star[i].spriteName = DataBaseScript.instance.Get_String_Sprite_Star_Name_By_Rare(rare_);
		}
	}
}
