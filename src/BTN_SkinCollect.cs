/*
 * Builds one skin-collection entry from the row at SCL_Numb in refSkinCollect, checking up to six
 * trainer skins against the player's owned flags in Trainer_Bool. Each of the six slot objects
 * gets a message: SETUI_HAVE or SETUI_NOTHAVE for a filled slot, and DeActive_This for an empty
 * one. It then writes the collection name with an owned/needed count, and the bonus text, to the
 * two labels.
 */
using UnityEngine;

public class BTN_SkinCollect : MonoBehaviour {
	
	/// <summary>
	/// Stays false until Start has run, so the OnEnable that Unity calls before the first Start
	/// skips SETUI and only later re-enables refresh it.
	/// </summary>
	bool FirstRun;

	public int SCL_Numb;
	
	public UILabel Label_Name;
	public UILabel Label_SP_INDEX_VALUE;
	public GameObject[] Ob_Skin;
	
	
	int MAX_SKIN_NEED;
	int NOW_SKIN_NEED;
	int index_name_numb;
	int SP_INDEX;
	int SP_VALUE;
	
	/// <summary>
	/// One skin index per slot, taken from S_SCO_S1..S_SCO_S6; a value of 0 means the slot is
	/// empty.
	/// </summary>
	int[] in_skin_index = new int[6];
	
	void Start () {
		FirstRun = true;
		SETUI();
		
	}
	
	void OnEnable () {
		if(FirstRun){
			SETUI();
		}
		
	}
	
	void SETUI () {
		in_skin_index[0] = DataTableManager.Instance.refSkinCollect[SCL_Numb].S_SCO_S1;
		in_skin_index[1] = DataTableManager.Instance.refSkinCollect[SCL_Numb].S_SCO_S2;
		in_skin_index[2] = DataTableManager.Instance.refSkinCollect[SCL_Numb].S_SCO_S3;
		in_skin_index[3] = DataTableManager.Instance.refSkinCollect[SCL_Numb].S_SCO_S4;
		in_skin_index[4] = DataTableManager.Instance.refSkinCollect[SCL_Numb].S_SCO_S5;
		in_skin_index[5] = DataTableManager.Instance.refSkinCollect[SCL_Numb].S_SCO_S6;
		
		index_name_numb = DataTableManager.Instance.refSkinCollect[SCL_Numb].S_SCO_NAME_INT;
		SP_INDEX = DataTableManager.Instance.refSkinCollect[SCL_Numb].S_SCO_SP_INDEX;
		SP_VALUE = DataTableManager.Instance.refSkinCollect[SCL_Numb].S_SCO_SP_VALUE;
		
		MAX_SKIN_NEED = 0;
		NOW_SKIN_NEED = 0;
		
		
		// For example, slots {5, 9, 0, 12, 0, 0} with skins 5 and 12 owned give MAX_SKIN_NEED 3
		// and NOW_SKIN_NEED 2, so the name label ends in " (2/3)".
		for(int i = 0; i < 6 ; i++){
			if(in_skin_index[i]!=0){
				MAX_SKIN_NEED+=1;
				if(Singleton<DataManager>.Instance.gameData.Trainer_Bool[in_skin_index[i]]==true){
					NOW_SKIN_NEED+=1;
					
					Ob_Skin[i].SendMessage("SETUI_HAVE",in_skin_index[i],SendMessageOptions.DontRequireReceiver);
					
				}
				else{
					
					Ob_Skin[i].SendMessage("SETUI_NOTHAVE",in_skin_index[i],SendMessageOptions.DontRequireReceiver);
				}
			}
			else{
				Ob_Skin[i].SendMessage("DeActive_This",in_skin_index[i],SendMessageOptions.DontRequireReceiver);
				
			}
		}
		
		
		
		
		// The bonus label turns green only when every filled slot is owned.
		if(MAX_SKIN_NEED == NOW_SKIN_NEED){
			Label_Name.color = Color.gray;
			Label_SP_INDEX_VALUE.color = Color.green;
		}
		else{
			Label_Name.color = Color.gray;
			Label_SP_INDEX_VALUE.color = Color.gray;
		}
		
		
		Label_Name.text = ""+DataTableManager.Instance.GetData_Name(index_name_numb)+" ("+NOW_SKIN_NEED+"/"+MAX_SKIN_NEED+")";
		Label_SP_INDEX_VALUE.text = ""+DataBaseScript.instance.Get_String_Skin_Collection_Data(SP_INDEX,SP_VALUE);
		
		
	}
}
