using UnityEngine;

/// <summary>
/// One place of a rune inventory (All_Rune_Inven_1..4 of the lobby). On SETUI it shows the rune at
/// place Numb of inventory Type (0 to 3, as State_Rune_T_Top), or nothing; a tap picks it.
/// </summary>
public class Btn_Rune_Inven : MonoBehaviour {

	public int Type;
	public int Numb;

	public UISprite Sprite_Rune;
	public UILabel Label_Rune_Lv;

	void SETUI () {
		int[] index_, lv_;
		bool[] locked_;
		GameScript_Lobby_RENVATEC.instance.Get_Rune_Arrays (Type, false, out index_, out lv_, out locked_);
		int rune_ = index_ [Numb];

		// Index 0 is an empty place.
		if (rune_ == 0) {
			Sprite_Rune.enabled = false;
			Label_Rune_Lv.text = "";
		}
		else {
			Sprite_Rune.enabled = true;
			Sprite_Rune.spriteName = DataBaseScript.instance.Get_String_Rune_Sprite_Name (DataTableManager.Instance.refRune [rune_].R_TYPE, DataTableManager.Instance.refRune [rune_].R_AB_INDEX, DataTableManager.Instance.refRune [rune_].R_STAR);
			Label_Rune_Lv.text = "+" + lv_ [Numb];
		}
	}

	void toselect_rune () {
		GameScript_Lobby_RENVATEC.instance.Select_Rune_Inven (Numb);
	}
}
