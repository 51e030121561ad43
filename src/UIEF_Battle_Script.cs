using UnityEngine;

/// <summary>
/// 전투 화면의 UI 이펙트. Make_UI_Effect(n) 은 UI_Effect[n] 을 이 자리에 만든다.
/// </summary>
public class UIEF_Battle_Script : MonoBehaviour {

	public static UIEF_Battle_Script instance;

	public GameObject[] UI_Effect;

	void Awake()
	{
		instance = this;
	}

	public void Make_UI_Effect(int ef_numb_)
	{
		Instantiate(UI_Effect[ef_numb_], transform.position, transform.rotation);
	}
}
