using UnityEngine;

/// <summary>
/// 게임 화면의 이펙트 프리팹 모음.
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
