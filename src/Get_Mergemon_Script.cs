using UnityEngine;

/// <summary>
/// The new merge monster window (EffectManager.OB_GET_Mergemon, _With_Egg, _With_Evol prefabs).
/// GetMergemonData({monster number, grade}) shows its picture, name and stars. set_new marks a monster
/// owned for the first time with "NEW", set_new_t a tier seen on the board for the first time.
/// A tap (DesThis) closes it; on closing, set_open_first_quest opens the lobby's First_Hatch_7tier(),
/// set_open_tap_quest the discovery quest window (Open_Quest_Discovery).
/// </summary>
public class Get_Mergemon_Script : MonoBehaviour {

	public UISprite Sprite_MM;
	public UILabel Label_Name;
	public GameObject OB_STAR;
	public GameObject OB_NEW;
	public GameObject OB_NEW_T;

	private bool Open_First_Quest;
	private bool Open_Tap_Quest;

	void Awake()
	{
		OB_NEW.SetActive(false);
		OB_NEW_T.SetActive(false);
	}

	void GetMergemonData(int[] mm_)
	{
		int index_ = mm_[0];
		int grade_ = mm_[1];
		Sprite_MM.spriteName = DataBaseScript.instance.Get_String_Mergemon_Sprite_Name(index_, grade_);
		Label_Name.text = DataBaseScript.instance.Get_Name_Mergemon(index_);
		string Send_Message_ = DataBaseScript.instance.Get_String_Star_Send(DataTableManager.Instance.refMergemon[index_].MM_RARE);
		OB_STAR.SendMessage(Send_Message_, grade_, SendMessageOptions.DontRequireReceiver);
	}

	void set_new()
	{
		OB_NEW.SetActive(true);
	}

	void set_new_t()
	{
		OB_NEW_T.SetActive(true);
	}

	void set_open_first_quest()
	{
		Open_First_Quest = true;
	}

	void set_open_tap_quest()
	{
		Open_Tap_Quest = true;
	}

	public void DesThis()
	{
		EffectManager_Click.instance.AudioPlay_Click(0);
		if(Open_First_Quest) GameScript_Lobby_RENVATEC.instance.First_Hatch_7tier();
		if(Open_Tap_Quest) GameScript_Lobby_RENVATEC.instance.Open_Quest_Discovery();
		Destroy(this.gameObject);
	}
}
