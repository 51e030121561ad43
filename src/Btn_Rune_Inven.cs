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
		int index_ = 0;
		int lv_ = 0;
		switch (Type) {
		case 0:
			index_ = Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_1 [Numb];
			lv_ = Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_1 [Numb];
			break;
		case 1:
			index_ = Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_2 [Numb];
			lv_ = Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_2 [Numb];
			break;
		case 2:
			index_ = Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_3 [Numb];
			lv_ = Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_3 [Numb];
			break;
		case 3:
			index_ = Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4 [Numb];
			lv_ = Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_4 [Numb];
			break;
		}

		// Index 0 is an empty place.
		if (index_ == 0) {
			Sprite_Rune.enabled = false;
			Label_Rune_Lv.text = "";
		}
		else {
			Sprite_Rune.enabled = true;
			Sprite_Rune.spriteName = DataBaseScript.instance.Get_String_Rune_Sprite_Name (DataTableManager.Instance.refRune [index_].R_TYPE, DataTableManager.Instance.refRune [index_].R_AB_INDEX, DataTableManager.Instance.refRune [index_].R_STAR);
			Label_Rune_Lv.text = "+" + lv_;
		}
	}

	void toselect_rune () {
		GameScript_Lobby_RENVATEC.instance.Select_Rune_Inven (Numb);
	}
}
