/*
 * Draws one level-reward row for Level_This: compares it with the player's level, looks up the
 * reward mergemon through DataBaseScript and DataTableManager, and sets the icon, frames colored
 * by its MM_RARE grade, progress and claim button. The row has three states: locked (dimmed, not
 * clickable), reached but unclaimed (clickable), and claimed (Reward_End shown, not clickable).
 */
using UnityEngine;

public class Btn_Quest_Level : MonoBehaviour {
	
	public int Level_This;
	
	private int Now_Lv;
	private int Get_item_index = 1;
	private int Elemental_This = 1;

	private bool UNLOCK_Item;
	private bool End_Get_Item;
	private int Get_Item_Type;

	private float Float_Value;

	private bool StartBool;

	public GameObject Reward_Yet,Reward_End;
	public Collider Collider_Get_Btn;
	public UISprite Sprite_Get_Btn,Sprite_Reward;
	public UISprite[] Sprite_Flame_Reward;
	public UILabel Label_Lv,Label_Name,Label_Value;
	public UISlider Bar_Value;

	void Start () {
		
		if(StartBool == false) { SetUI(); StartBool = true; }
		
		}
	
	/// <summary>
	/// Skipped on the first activation, when Start does the drawing; redraws on every later one.
	/// </summary>
	void OnEnable () { if( StartBool == true) { SetUI(); } }
	
	void SetUI () {
		
		Now_Lv = Singleton<DataManager>.Instance.gameData.playerLevel;
		
		UNLOCK_Item = false;
		// Reached once the player's level equals or exceeds this row's level.
		if ( Level_This <= Now_Lv ) UNLOCK_Item = true;

		End_Get_Item = Singleton<DataManager>.Instance.gameData.Quest_LV_Quest_End_Level[Level_This];

		int[] get_reward = new int[2];
		// Element 0 is kept as the reward type; element 1 is the mergemon index that keys
		// refMergemon and the sprite name mm_<index>.
		get_reward = DataBaseScript.instance.Get_Quest_Level_Item(Level_This);
		Get_Item_Type = get_reward[0];
		Get_item_index = get_reward[1];
		Elemental_This = DataTableManager.Instance.refMergemon[Get_item_index].MM_ELEMENTAL;

		int RareGrade = DataTableManager.Instance.refMergemon[Get_item_index].MM_RARE;

        Reward_Yet.SetActive(true);
		
        Reward_Yet.SendMessage("GetNumb_", Level_This, SendMessageOptions.DontRequireReceiver);

        Label_Lv.text = "Lv." + Level_This;
        Label_Name.text = DataTableManager.Instance.GetLanguageData(382) + " (Lv." + Level_This + ")";

		Sprite_Reward.spriteName = "mm_" + Get_item_index;
		Sprite_Flame_Reward[0].color = DataBaseScript.instance.Get_Color_By_Star(RareGrade);
		Sprite_Flame_Reward[1].color = DataBaseScript.instance.Get_Color_By_Star(RareGrade);

		if ( UNLOCK_Item ) {
			
			Bar_Value.value = 1f;
			Label_Value.text = string.Empty;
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
			
			// Locked progress, e.g. player level 7 for a level-10 row gives 0.7 and the label 7 /
			// 10.
			Float_Value = (float)Now_Lv / (float)Level_This;
            Bar_Value.value = Float_Value;
			Label_Value.text = Now_Lv + " / " + Level_This;
			Label_Value.color = Color.white;
			
			Reward_Yet.SetActive(true);
			Reward_End.SetActive(false);
			Sprite_Get_Btn.alpha = 0.4f;
			Collider_Get_Btn.enabled = false;
			
			}
		
		}
	
	}
