using UnityEngine;

/// <summary>
/// The free chest on the lobby board (Shop_Script.Free_Chest_Ob, tag "Chest", a collider). The lobby sends a
/// tap on it to Click_Chest. The chest type is Get_Chest_Type, the amount Get_Drop_Chest's
/// [0] x Random.Range([1], [2]) (the default {1,1,2} is 1). Type 0 gold, 1 gems, 2 ruby, 3 crystal (3).
/// After paying, Shop_Script.Clicked_Chest saves and turns the chest off for 120 seconds; when the time is
/// up Check_Time_Btn turns it on again. It takes no ResetOb: it has no look to reset.
/// </summary>
public class Free_Chest : MonoBehaviour {

	void Click_Chest()
	{
		int type_ = DataBaseScript.instance.Get_Chest_Type();
		int[] drop_ = DataBaseScript.instance.Get_Drop_Chest(type_);
		int numb_ = drop_[0] * Random.Range(drop_[1], drop_[2]);
		switch (type_)
		{
		case 0:
			GameScript_Lobby_RENVATEC.instance.Plus_Gold(numb_);
			EffectManager.instance.SystemMessage_Gold("+" + numb_, 0);
			break;
		case 1:
			GameScript_Lobby_RENVATEC.instance.Plus_Gem(numb_);
			EffectManager.instance.SystemMessage_Gem("+" + numb_, 0);
			break;
		case 2:
			GameScript_Lobby_RENVATEC.instance.Plus_Ruby(numb_);
			EffectManager.instance.SystemMessage_Ruby("+" + numb_, 0);
			break;
		case 3:
			GameScript_Lobby_RENVATEC.instance.Plus_Cristal(3, numb_);
			EffectManager.instance.SystemMessage_Cristal("+" + numb_, 3);
			break;
		}
		EffectManager.instance.AudioPlay_Success(0);
		Shop_Script.instance.Clicked_Chest();
		GameScript_Lobby_RENVATEC.instance.SetUI_Material();
	}
}
