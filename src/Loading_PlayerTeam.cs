/*
 * Sets up the loading-screen team at Start by sending the selected trainer index to the skin
 * object through SetSkin, and the first entry of Index_MM_Rare to the monster object through
 * Set_Ob_Enemy.
 */
using UnityEngine;

public class Loading_PlayerTeam : MonoBehaviour {

	public GameObject OB_SKIN;
	public GameObject OB_MERGEMON;

	void Start () {

		OB_SKIN.SendMessage("SetSkin",Singleton<DataManager>.Instance.gameData.Selected_Trainer,SendMessageOptions.DontRequireReceiver);

		OB_MERGEMON.SendMessage("Set_Ob_Enemy",Singleton<DataManager>.Instance.gameData.Index_MM_Rare[0],SendMessageOptions.DontRequireReceiver);

		

	}

	
}
