using UnityEngine;

public class Check_7 : MonoBehaviour {

	public static Check_7 instance;

	void Awake()
	{
		instance = this;
	}

	public void SetUI_CheckIn() { }
}
