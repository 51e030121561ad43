using UnityEngine;

/// <summary>
/// UI effects of the battle screen. Make_UI_Effect(n) makes UI_Effect[n] at this place.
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
