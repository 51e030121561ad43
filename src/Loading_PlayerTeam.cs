using UnityEngine;

/// <summary>
/// Loads the selected trainer skin and the first rare-slot mergemon into preview objects at start.
/// </summary>
public class Loading_PlayerTeam : MonoBehaviour {

	public GameObject OB_SKIN;
	public GameObject OB_MERGEMON;

	void Start () {

		int a = Singleton<DataManager>.Instance.gameData.Selected_Trainer;
		OB_SKIN.SendMessage("SetSkin",a,SendMessageOptions.DontRequireReceiver);

		int b = Singleton<DataManager>.Instance.gameData.Index_MM_Rare[0];
		OB_MERGEMON.SendMessage("Set_Ob_Enemy",b,SendMessageOptions.DontRequireReceiver);

		

	}

	
}
