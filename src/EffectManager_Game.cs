using UnityEngine;

/// <summary>
/// The game screen's effect prefabs.
/// </summary>
public class EffectManager_Game : MonoBehaviour {

	public static EffectManager_Game instance;

	public GameObject[] Effect_UI;
	public GameObject[] Effect_UI_ALPHA;
	public GameObject[] Effect_1;
	public GameObject[] FX_DUST;

	void Awake()
	{
		instance = this;
	}
}
