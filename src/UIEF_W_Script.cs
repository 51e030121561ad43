using UnityEngine;

public class UIEF_W_Script : MonoBehaviour {

	public static UIEF_W_Script instance;

	void Awake()
	{
		instance = this;
	}

	public void Make_UI_Effect(int ef_numb_) { }
	public void TextUP(string text_, Color color_) { }
	public void UPGRADE_LAB(int lab_numb_) { }
	public void UPGRADE_PLUS_Rare(int numb_) { }
	public void LVUP_MM_Normal(int numb_) { }
	public void MAKE_NGUI_EF_UPGRADE_MERGEMON(int numb_) { }
}
