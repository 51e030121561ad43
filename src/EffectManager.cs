using UnityEngine;
using System.Collections;

/// <summary>
/// The lobby's notices and sound effects. SystemMessage* shows text in Label_Message and hides it after
/// Time_Message seconds. The tutorial window (Sprite_Tuto) and the level-up window (Label_Lvup) stay until
/// tapped closed; on closing, the lobby opens that tutorial's screen (ViewTutorial_Set) or what each level
/// reached since the window opened unlocks (Open_New_Lv), in order.
/// Sound effects play only when effectoff is 0.
/// </summary>
public class EffectManager : MonoBehaviour {

	public static EffectManager instance;

	public GameObject OB_GET_Mergemon;
	public GameObject OB_GET_Mergemon_With_Egg;
	public GameObject OB_GET_Mergemon_With_Evol;

	public AudioClip[] Sound_Effect;
	public AudioClip[] Sound_Success;

	public UILabel Label_Message;
	public float Time_Message = 2.5f;
	public UISprite Sprite_Tuto;	// 튜토리얼 창 (그림 "tuto_" + 번호). 누르면 Close_Tuto
	public UILabel Label_Lvup;		// 레벨업 창. 누르면 Close_Lvup

	private int Message_Numb;
	private int Tuto_Numb;
	private int Lvup_First;	// 창이 열린 뒤 처음 오른 레벨
	private int Lvup_Lv;

	void Awake()
	{
		instance = this;
		Label_Message.gameObject.SetActive(false);
		Sprite_Tuto.gameObject.SetActive(false);
		Label_Lvup.gameObject.SetActive(false);
	}

	public void AudioPlay(int AN)
	{
		if (PlayerPrefs.GetInt("effectoff") == 0)
		{
			GetComponent<AudioSource>().PlayOneShot(Sound_Effect[AN]);
		}
	}

	public void AudioPlay_Success(int AN)
	{
		if (PlayerPrefs.GetInt("effectoff") == 0)
		{
			GetComponent<AudioSource>().PlayOneShot(Sound_Success[AN]);
		}
	}

	// kind_ 는 부르는 쪽마다 뜻이 달라 글에는 쓰지 않는다.
	public void SystemMessage(string text_, int kind_) { Show_Message(text_); }
	public void SystemMessage_Gem(string text_, int kind_) { Show_Message(text_ + " Gem"); }
	public void SystemMessage_Gold(string text_, int kind_) { Show_Message(text_ + " Gold"); }
	public void SystemMessage_Ruby(string text_, int kind_) { Show_Message(text_ + " Ruby"); }
	public void SystemMessage_Soulstone(string text_, int kind_) { Show_Message(text_ + " Soulstone"); }
	public void SystemMessage_Cristal(string text_, int cristal_index_) { Show_Message(text_ + " Cristal(" + cristal_index_ + ")"); }

	// 패키지를 받은 알림은 상점이 다른 구매 끝에 띄우는 글(268)과 같다.
	public void SystemMessage_GET_SHOP_PACK(int pack_numb_) { Show_Message(DataTableManager.Instance.GetLanguageData(268)); }
	public void SystemMessage_GET_GOAL_PACK(int pack_numb_) { Show_Message(DataTableManager.Instance.GetLanguageData(268)); }

	public void SystemMessage_Skin(int skin_index_) { Show_Message(Skin_Name(skin_index_)); }

	public void SystemMessage_Skin_11x(int[] skin_index_)
	{
		string text_ = "";
		for (int i = 0; i < skin_index_.Length; i++)
		{
			if (i > 0) text_ += ", ";
			text_ += Skin_Name(skin_index_[i]);
		}
		Show_Message(text_);
	}

	// number_ 는 합성으로 오른 별 수다.
	public void SystemMessage_Skin_Mix(int skin_index_, int number_) { Show_Message(Skin_Name(skin_index_) + " (+" + number_ + ")"); }

	public void SystemMessage_Skin_11x_Mix(int[] skin_index_, int[] number_)
	{
		string text_ = "";
		for (int i = 0; i < skin_index_.Length; i++)
		{
			if (i > 0) text_ += ", ";
			text_ += Skin_Name(skin_index_[i]) + " (+" + number_[i] + ")";
		}
		Show_Message(text_);
	}

	public void SystemMessage_Clear() { Show_Message("CLEAR"); }
	public void SystemMessage_Fail() { Show_Message("FAIL"); }
	public void SystemMessage_BossWarning() { Show_Message("BOSS WARNING"); }

	public void SystemMessage_Tuto_View(int tuto_numb_)
	{
		Tuto_Numb = tuto_numb_;
		Sprite_Tuto.spriteName = "tuto_" + tuto_numb_;
		Sprite_Tuto.gameObject.SetActive(true);
	}

	public void Close_Tuto()
	{
		if (!Sprite_Tuto.gameObject.activeSelf) return;
		Sprite_Tuto.gameObject.SetActive(false);
		EffectManager_Click.instance.AudioPlay_Click(0);
		GameScript_Lobby_RENVATEC.instance.ViewTutorial_Set(Tuto_Numb);
	}

	/// <summary>
	/// GetExp calls this before raising LV, so the new level is lv_ + 1. What that level unlocks is written with it.
	/// </summary>
	public void SystemMessage_Lvup(int lv_)
	{
		if (!Label_Lvup.gameObject.activeSelf) Lvup_First = lv_ + 1;
		Lvup_Lv = lv_ + 1;
		string[] unlock_ = Unlock_Lv_Manager.instance.Get_Unlock_String_By_Level(Lvup_Lv);
		Label_Lvup.text = ("LEVEL UP  Lv." + Lvup_Lv + "  " + unlock_[0] + " " + unlock_[1] + " " + unlock_[2]).Trim();
		Label_Lvup.gameObject.SetActive(true);
	}

	public void Close_Lvup()
	{
		if (!Label_Lvup.gameObject.activeSelf) return;
		Label_Lvup.gameObject.SetActive(false);
		EffectManager_Click.instance.AudioPlay_Click(0);
		for (int lv_ = Lvup_First; lv_ <= Lvup_Lv; lv_++) GameScript_Lobby_RENVATEC.instance.Open_New_Lv(lv_);
	}

	string Skin_Name(int skin_index_)
	{
		return DataTableManager.Instance.GetData_Name(DataTableManager.Instance.refSkin[skin_index_].B_NAME);
	}

	void Show_Message(string text_)
	{
		Label_Message.text = text_;
		Label_Message.gameObject.SetActive(true);
		Message_Numb++;
		StartCoroutine("Hide_Message", Message_Numb);
	}

	IEnumerator Hide_Message(int numb_)
	{
		yield return new WaitForSeconds(Time_Message);
		// 그 사이에 새 글이 떴으면 그 글의 시간이 끝날 때 숨긴다.
		if (numb_ == Message_Numb) Label_Message.gameObject.SetActive(false);
	}
}
