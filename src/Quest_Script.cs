using UnityEngine;

public class Quest_Script : MonoBehaviour {

	public static Quest_Script instance;

	void Awake()
	{
		instance = this;
	}

	public void Check_Red_Icon() { }
}
