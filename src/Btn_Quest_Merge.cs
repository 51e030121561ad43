/*
 * Draws one merge-reward row for mergemon Index_This: its unlock and claimed flags come from
 * gameData, the reward index from DataBaseScript, and the row shows both icons with an
 * all-or-nothing progress of 0 / 1 or 1 / 1. The claim button is clickable only when unlocked and
 * not yet claimed.
 */
using UnityEngine;

public class Btn_Quest_Merge : MonoBehaviour {
	
	public int Index_This;
	
	private int Get_item_index = 1;

	private bool UNLOCK_Item;
	private bool End_Get_Item;

	private float Float_Value;

	private bool StartBool;

	public GameObject Reward_Yet,Reward_End;
	public Collider Collider_Get_Btn;
	public UISprite Sprite_Get_Btn;
	public UISprite[] Sprite_Reward;
	public UISprite[] Sprite_Flame_Reward;
	public UILabel Label_Name,Label_Value;
	public UISlider Bar_Value;

	void Start () {
		
		if(StartBool == false) { SetUI(); StartBool = true; }
		
		}
	
	/// <summary>
	/// Same first-activation rule as the other quest rows: only later activations redraw here.
	/// </summary>
	void OnEnable () { if( StartBool == true) { SetUI(); } }
	
	void SetUI () {
		
		UNLOCK_Item = Singleton<DataManager>.Instance.gameData.MergeMon_Bool[Index_This];

		End_Get_Item = Singleton<DataManager>.Instance.gameData.Quest_LV_Quest_End_Build[Index_This];

		Get_item_index = DataBaseScript.instance.Get_Quest_Merge_Item(Index_This);
		
		Reward_Yet.SetActive(true);
		
		Reward_Yet.SendMessage("GetNumb_", Index_This, SendMessageOptions.DontRequireReceiver);

		// Slot 0 shows the mergemon that must be unlocked, slot 1 the reward it grants.
		Sprite_Reward[0].spriteName = "mm_" + Index_This;
		Sprite_Reward[1].spriteName = "mm_" + Get_item_index;

		if ( UNLOCK_Item ) {
			
			Bar_Value.value = 1f;
			// Overwritten at once by language text 383, so the label ends up showing that text.
			Label_Value.text = "1 / 1";
			Label_Value.text = DataTableManager.Instance.GetLanguageData(383);
			Label_Value.color = Color.green;
			
			if ( End_Get_Item == false ) {
				Reward_Yet.SetActive(true);
				Reward_End.SetActive(false);
				Sprite_Get_Btn.alpha = 1f;
				Collider_Get_Btn.enabled = true;
				} else {
				Reward_Yet.SetActive(false);
				Reward_End.SetActive(true);
				Sprite_Get_Btn.alpha = 1f;
				Collider_Get_Btn.enabled = false;
				}
			
			} else {

			Bar_Value.value = 0f;
			Label_Value.text = "0 / 1";
			Label_Value.color = Color.white;
			
			Reward_Yet.SetActive(true);
			Reward_End.SetActive(false);
			Sprite_Get_Btn.alpha = 0.4f;
			Collider_Get_Btn.enabled = false;
			
			}
		
		}
	
	}
