using UnityEngine;
using System.Collections;

/// <summary>
/// UI effects of the lobby screen. Make_UI_Effect(n) makes UI_Effect[n] at this place.
/// TextUP copies Label_TextUP to float one text up and removes it after Time_TextUP seconds (red is a refusal).
/// The upgrade effect shows in green text what rose to what.
/// </summary>
public class UIEF_W_Script : MonoBehaviour {

	public static UIEF_W_Script instance;

	public GameObject[] UI_Effect;
	public UILabel Label_TextUP;
	public float Time_TextUP = 1.5f;
	public float Speed_TextUP = 1f;

	void Awake()
	{
		instance = this;
	}

	public void Make_UI_Effect(int ef_numb_)
	{
		Instantiate(UI_Effect[ef_numb_], transform.position, transform.rotation);
	}

	public void TextUP(string text_, Color color_)
	{
		UILabel label_ = (UILabel)Instantiate(Label_TextUP, transform.position, transform.rotation);
		label_.text = text_;
		label_.color = color_;
		StartCoroutine("Rise_Text", label_);
	}

	IEnumerator Rise_Text(UILabel label_)
	{
		for (float t = 0; t < Time_TextUP; t += Time.deltaTime)
		{
			label_.transform.Translate(Vector3.up * Speed_TextUP * Time.deltaTime);
			yield return null;
		}
		Destroy(label_.gameObject);
	}

	public void UPGRADE_LAB(int lab_numb_)
	{
		TextUP("Lv." + Singleton<DataManager>.Instance.gameData.Lab_Upgrade_Lv[lab_numb_], Color.green);
	}

	// numb_ 는 오른 칸 (1..6). 글은 선택한 몬스터의 강화 합계로, 상세 창의 "+" 글과 같다.
	public void UPGRADE_PLUS_Rare(int numb_)
	{
		int mm_ = GameScript_Lobby_RENVATEC.instance.State_Mergemon_T_Select_Numb;
		TextUP(DataBaseScript.instance.Get_Name_Mergemon(mm_) + " +" + DataBaseScript.instance.Get_Plus_All(mm_), Color.green);
	}

	public void LVUP_MM_Normal(int numb_)
	{
		TextUP(DataBaseScript.instance.Get_Name_Mergemon(numb_) + " Lv." + Singleton<DataManager>.Instance.gameData.MergeMon_Lv[numb_], Color.green);
	}

	// 선택한 몬스터의 레벨업: UI_Effect[numb_] 과 새 레벨.
	public void MAKE_NGUI_EF_UPGRADE_MERGEMON(int numb_)
	{
		int mm_ = GameScript_Lobby_RENVATEC.instance.State_Mergemon_T_Select_Numb;
		Make_UI_Effect(numb_);
		TextUP(DataBaseScript.instance.Get_Name_Mergemon(mm_) + " Lv." + Singleton<DataManager>.Instance.gameData.MergeMon_Lv[mm_], Color.green);
	}
}
