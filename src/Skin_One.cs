using UnityEngine;

/// <summary>
/// Applies the selected trainer skin to one preview object once at start.
/// </summary>
public class Skin_One : MonoBehaviour {
	
	public GameObject OB_SKIN;
	
	void Start () {
		
		int a = Singleton<DataManager>.Instance.gameData.Selected_Trainer;
		OB_SKIN.SendMessage("SetSkin",a,SendMessageOptions.DontRequireReceiver);
		
	}
	
	
	
}
