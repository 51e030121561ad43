using UnityEngine;

/// <summary>
/// 로비 판 위의 무료 상자 (Shop_Script.Free_Chest_Ob, 태그 "Chest", 콜라이더). 로비가 누른 것을 Click_Chest 로 보낸다.
/// 상자 종류는 Get_Chest_Type, 양은 Get_Drop_Chest 의 [0] x Random.Range([1], [2]) 이다 (기본값 {1,1,2} 은 1 개).
/// 종류 0 골드, 1 보석, 2 루비, 3 크리스탈(3). 받은 뒤 Shop_Script.Clicked_Chest 가 저장하고 상자를 120초 끈다.
/// 시간이 끝나면 Check_Time_Btn 이 상자를 다시 켠다. ResetOb 는 받지 않는다: 되돌릴 모습이 없다.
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
