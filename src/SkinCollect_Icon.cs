/*
 * Draws one slot of a skin collection in response to BTN_SkinCollect's messages. An owned skin
 * shows a white icon and a full-opacity frame. A missing skin shows a black silhouette and a
 * half-opacity first frame. Both cases use the star-grade frame colour and the "no." number.
 * DeActive_This only hides Ob_Active, leaving the last drawn values in place.
 */
using UnityEngine;

public class SkinCollect_Icon : MonoBehaviour {

	[HideInInspector] public int skin_num;
	
	public UILabel Label_No;
	public GameObject Ob_Active;
	public UISprite Sprite_Icon;
	public UISprite[] Sprite_Flame;
	public GameObject Ob_STAR;
	
	int Grade_This;
	
	void DeActive_This () {
		Ob_Active.SetActive(false);
	}
	
	void SETUI_HAVE (int numb_) {
		Ob_Active.SetActive(true);
		skin_num = numb_;
		// The star grade from refSkin sets both frame colours and is sent to Ob_STAR as SetStar.
		Grade_This = DataTableManager.Instance.refSkin[skin_num].B_STAR;
		
		Sprite_Icon.spriteName = "c_"+skin_num;
		Sprite_Icon.color = Color.white;
		Sprite_Flame [0].color = DataBaseScript.instance.Get_Color_By_Star (Grade_This);
		Sprite_Flame [1].color = DataBaseScript.instance.Get_Color_By_Star (Grade_This);
		
		Ob_STAR.SendMessage("SetStar",Grade_This,SendMessageOptions.DontRequireReceiver);
		Sprite_Flame [0].alpha = 1;
		
		
		Label_No.text = "no."+skin_num;
	}
	
	void SETUI_NOTHAVE (int numb_) {
		Ob_Active.SetActive(true);
		skin_num = numb_;
		Grade_This = DataTableManager.Instance.refSkin[skin_num].B_STAR;
		
		Sprite_Icon.spriteName = "c_"+skin_num;
		Sprite_Icon.color = Color.black;
		
		Sprite_Flame [0].color = DataBaseScript.instance.Get_Color_By_Star (Grade_This);
		Sprite_Flame [1].color = DataBaseScript.instance.Get_Color_By_Star (Grade_This);
		Ob_STAR.SendMessage("SetStar",Grade_This,SendMessageOptions.DontRequireReceiver);
		Sprite_Flame [0].alpha = 0.5f;
		
		Label_No.text = "no."+skin_num;
	}
}
