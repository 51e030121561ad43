/*
 * Sends the selected trainer index to OB_SKIN through SetSkin once at Start.
 */
using UnityEngine;

public class Skin_One : MonoBehaviour {
	
	public GameObject OB_SKIN;
	
	void Start () {
		
		OB_SKIN.SendMessage("SetSkin",Singleton<DataManager>.Instance.gameData.Selected_Trainer,SendMessageOptions.DontRequireReceiver);
		
	}
	
	
	
}
