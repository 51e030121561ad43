using UnityEngine;

public class EffectManager : MonoBehaviour {

	public static EffectManager instance;

	public GameObject OB_GET_Mergemon;
	public GameObject OB_GET_Mergemon_With_Egg;
	public GameObject OB_GET_Mergemon_With_Evol;

	void Awake()
	{
		instance = this;
	}

	public void AudioPlay(int AN) { }
	public void AudioPlay_Success(int AN) { }
	public void SystemMessage(string text_, int kind_) { }
	public void SystemMessage_Gem(string text_, int kind_) { }
	public void SystemMessage_Gold(string text_, int kind_) { }
	public void SystemMessage_Ruby(string text_, int kind_) { }
	public void SystemMessage_Soulstone(string text_, int kind_) { }
	public void SystemMessage_Cristal(string text_, int cristal_index_) { }
	public void SystemMessage_Tuto_View(int tuto_numb_) { }
	public void SystemMessage_GET_SHOP_PACK(int pack_numb_) { }
	public void SystemMessage_GET_GOAL_PACK(int pack_numb_) { }
	public void SystemMessage_Skin(int skin_index_) { }
	public void SystemMessage_Lvup(int lv_) { }
	public void SystemMessage_Skin_11x(int[] skin_index_) { }
	public void SystemMessage_Skin_Mix(int skin_index_, int number_) { }
	public void SystemMessage_Skin_11x_Mix(int[] skin_index_, int[] number_) { }
	public void SystemMessage_Clear() { }
	public void SystemMessage_Fail() { }
	public void SystemMessage_BossWarning() { }
}
