/*
 * Fills the lobby stats panel each time it is enabled, showing the selected tank and trainer
 * sprites, the team power and the summed percentage bonuses. Most bonus labels add together the
 * skin, training-book and skin-collection values that DataBaseScript returns. Per-element damage
 * and HP labels are filled for elements 1 to 5. The auto hatch and merge times are shown only when
 * With_Auto_Make is set.
 */
using UnityEngine;

public class Lobby_Infor_Data : MonoBehaviour {

	public UISprite Sprite_Tank;
	public UISprite Sprite_Trainer;
	public UISprite Sprite_Trainer_Glow;
	public UILabel Label_Total_Power;
	public UILabel Label_Power;
	public UILabel[] Label_Added_Damage;
	public UILabel[] Label_Added_Hp;
	public UILabel[] Label_Added_Atk_Speed;
	public UILabel[] Label_Cri_Per;
	public UILabel[] Label_Cri_Dam;
	public UILabel[] Label_Get_Gold;
	public UILabel[] Label_Get_Item;

	private double Total_Power ;
	private double Power;
	private int Plus_Damage_Persent;
	
	private int Damage_Per;
	private int Atk_Speed;
	private float Cri_Per;
	private int Cri_Dam;
	private int Get_Gold;
	private int Get_Item;
	
	public bool With_Auto_Make;
	public UILabel Label_A_Hatch;
	public UILabel Label_A_Merge;
	
	public UILabel[] Label_Elemental_Damage = new UILabel[6];
	public UILabel[] Label_Elemental_Hp = new UILabel[6];
	
	int[] Ele_Damage = new int[6];
	int[] Ele_Hp = new int[6];
	int[] Ele_Defense = new int[6];

	void OnEnable () {
		SetUI_Enable();
	}

	void SetUI_Enable () {
		// Sprite names are built from the selection, for example tank 3 gives "t3" and trainer 7
		// gives "c_7", so the atlas must hold sprites named this way.
		Sprite_Tank.spriteName = "t"+Singleton<DataManager>.Instance.gameData.Selected_Tank;

		Sprite_Trainer.spriteName = "c_"+Singleton<DataManager>.Instance.gameData.Selected_Trainer;
		// The glow colour follows the star grade of the selected trainer's row in refSkin.
		int Now_Star = DataTableManager.Instance.refSkin[Singleton<DataManager>.Instance.gameData.Selected_Trainer].B_STAR;
		Sprite_Trainer_Glow.color = DataBaseScript.instance.Get_Color_By_Star(Now_Star);

		// Power is reset here and is not raised anywhere else in this class, so Label_Power shows
		// the formatted value of 0.
		Power = 0;
		Plus_Damage_Persent = 0;
		
		Total_Power = DataBaseScript.instance.Check_Now_Team_Power();
		
		// For example, a skin bonus of 10, a training-book bonus of 5 and a collection bonus of 3
		// show as "+18%".
		Label_Added_Damage[0].text = "+"+(DataBaseScript.instance.Skin_Damge_Per()+DataBaseScript.instance.Training_Book_Damage_Per()+DataBaseScript.instance.GetData_SkinCL_Added_Damage_All())+"%";

		// Elements are numbered 1 to 5, so index 0 of the elemental arrays and labels is never
		// touched.
		for(int i = 1; i < 6; i++){
			Ele_Damage[i] = (DataBaseScript.instance.Elemental_Damage_Per(i)+DataBaseScript.instance.Elemental_Damage_Per_Mergemon_PE(i)+DataBaseScript.instance.GetData_SkinCL_Added_Damage_Elemental(i));
			Ele_Hp[i] = (DataBaseScript.instance.Elemental_Hp_Per(i)+DataBaseScript.instance.Elemental_Hp_Per_Mergemon_PE(i)+DataBaseScript.instance.GetData_SkinCL_Added_Hp_Elemental(i));
			Ele_Defense[i] = (DataBaseScript.instance.Elemental_Defense_Per(i)+DataBaseScript.instance.Elemental_Defense_Per_Mergemon_PE(i)+DataBaseScript.instance.GetData_SkinCL_Added_Defense_Elemental(i));

			
			Label_Elemental_Damage[i].text = "+"+Ele_Damage[i]+"%";
			// Any positive total is shown in green, and zero or a negative total in gray.
			if(Ele_Damage[i]>0){
				Label_Elemental_Damage[i].color = Color.green;
			}
			else{
				Label_Elemental_Damage[i].color = Color.gray;
			}
			
			
			Label_Elemental_Hp[i].text = "+"+Ele_Hp[i]+"%";
			if(Ele_Hp[i]>0){
				Label_Elemental_Hp[i].color = Color.green;
			}
			else{
				Label_Elemental_Hp[i].color = Color.gray;
			}
		}
		
		Label_Added_Atk_Speed[0].text = "+"+(DataBaseScript.instance.Skin_ATK_Speed_Per()+DataBaseScript.instance.GetData_SkinCL_Added_As_All())+"%";
		Label_Added_Hp[0].text = "+"+(DataBaseScript.instance.Skin_Hp_Per()+DataBaseScript.instance.Training_Book_Hp_Per()+DataBaseScript.instance.GetData_SkinCL_Added_Hp_All())+"%";
		Label_Cri_Per[0].text = "+"+(DataBaseScript.instance.Training_Book_CriPer_Per()+DataBaseScript.instance.GetData_SkinCL_Added_Cri_Per_All())+"%";
		Label_Cri_Dam[0].text = "+"+(DataBaseScript.instance.Training_Book_CriDam_Per()+DataBaseScript.instance.GetData_SkinCL_Added_Cri_Dam_All())+"%";
		
		Label_Get_Gold[0].text = "+"+(DataBaseScript.instance.Skin_Gold_Per()+DataBaseScript.instance.GetData_SkinCL_Added_Get_Gold_All())+"%";
		Label_Get_Item[0].text = "+"+(DataBaseScript.instance.Skin_Item_Per()+DataBaseScript.instance.GetData_SkinCL_Added_Get_Item_All())+"%";
		
		Label_Total_Power.text = ""+(DataBaseScript.instance.Get_String_Number_Gold(Total_Power));
		
		Label_Power.text = ""+(DataBaseScript.instance.Get_String_Number_Gold(Power));
		
		// Both time labels have language entry 250 appended after the number.
		if(With_Auto_Make){
			Label_A_Hatch.text = ""+(DataBaseScript.instance.Time_Auto_Build_Egg())+DataTableManager.Instance.GetLanguageData(250);
			Label_A_Merge.text = ""+(DataBaseScript.instance.Time_Auto_Merge())+DataTableManager.Instance.GetLanguageData(250);
		}
	}
}
