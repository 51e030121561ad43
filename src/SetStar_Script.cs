using UnityEngine;

/// <summary>
/// The star row. SetStar(n) turns the first n stars on and the rest off. SetStar_Rare/_Unique/_Legend turn
/// them on with that grade's star picture (DataBaseScript.Get_String_Sprite_Star_Name_By_Rare). The message
/// name is chosen by DataBaseScript.Get_String_Star_Send.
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
