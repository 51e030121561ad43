/*
 * Lists the stat bonuses granted by skin collections alone, each time it is enabled, taking every
 * total and the per-element values from DataBaseScript's GetData_SkinCL_ methods. Each value is
 * shown as "+N%". A label is coloured green when its bonus is above zero. The elemental damage, HP
 * and defense labels for elements 1 to 5 also turn gray when their value is zero or below.
 */
using UnityEngine;

public class Lobby_Skin_Data : MonoBehaviour {

	public UILabel Label_Added_Damage;
	public UILabel Label_Added_Hp;
	public UILabel Label_Added_Defense;
	public UILabel Label_Added_Atk_Speed;
	public UILabel Label_Cri_Per;
	public UILabel Label_Cri_Dam;
	public UILabel Label_Get_Gold;
	public UILabel Label_Get_Item;
	
	int Damage_Per;
	int Atk_Speed;
	float Cri_Per;
	int Cri_Dam;
	int Get_Gold;
	int Get_Item;
	
	public UILabel[] Label_Elemental_Damage = new UILabel[6];
	 public UILabel[] Label_Elemental_Hp = new UILabel[6];
	 public UILabel[] Label_Elemental_Defense = new UILabel[6];
	
	int[] Ele_Damage = new int[6];
	int[] Ele_Hp = new int[6];
	int[] Ele_Defense = new int[6];

	void OnEnable () {
		SetUI_Enable();
	}
	
	void SetUI_Enable () {

		// The totals are read once into locals so that the same value feeds both the text and the
		// colour check below.
		int SkinDam = DataBaseScript.instance.GetData_SkinCL_Added_Damage_All();
		int SkinHp = DataBaseScript.instance.GetData_SkinCL_Added_Hp_All();
		int SkinAs = DataBaseScript.instance.GetData_SkinCL_Added_As_All();
		int SkinCp = DataBaseScript.instance.GetData_SkinCL_Added_Cri_Per_All();
		int SkinCd = DataBaseScript.instance.GetData_SkinCL_Added_Cri_Dam_All();
		int SkinGg = DataBaseScript.instance.GetData_SkinCL_Added_Get_Gold_All();
		int SkinGi = DataBaseScript.instance.GetData_SkinCL_Added_Get_Item_All();

		Label_Added_Damage.text = "+"+SkinDam+"%";
		Label_Added_Hp.text = "+"+SkinHp+"%";
		// Defense is read inline and, unlike the other totals, gets no colour change in this
		// method.
		Label_Added_Defense.text = "+"+DataBaseScript.instance.GetData_SkinCL_Added_Def_All()+"%";
		Label_Added_Atk_Speed.text = "+"+SkinAs+"%";
		Label_Cri_Per.text = "+"+SkinCp+"%";
		Label_Cri_Dam.text = "+"+SkinCd+"%";
		Label_Get_Gold.text = "+"+SkinGg+"%";
		Label_Get_Item.text = "+"+SkinGi+"%";

		if(SkinDam>0){
			Label_Added_Damage.color = Color.green;
		}
		if(SkinHp>0){
			Label_Added_Hp.color = Color.green;
		}
		if(SkinAs>0){
			Label_Added_Atk_Speed.color = Color.green;
		}
		if(SkinCp>0){
			Label_Cri_Per.color = Color.green;
		}
		if(SkinCd>0){
			Label_Cri_Dam.color = Color.green;
		}
		if(SkinGg>0){
			Label_Get_Gold.color = Color.green;
		}
		if(SkinGi>0){
			Label_Get_Item.color = Color.green;
		}


		// Elements run from 1 to 5, so each elemental label array needs six slots, and slot 0 is
		// unused.
		for(int i = 1; i < 6; i++){
			Ele_Damage[i] = DataBaseScript.instance.GetData_SkinCL_Added_Damage_Elemental(i);
			Ele_Hp[i] = DataBaseScript.instance.GetData_SkinCL_Added_Hp_Elemental(i);
			Ele_Defense[i] = DataBaseScript.instance.GetData_SkinCL_Added_Defense_Elemental(i);
			
			Label_Elemental_Damage[i].text = "+"+Ele_Damage[i]+"%";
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

			Label_Elemental_Defense[i].text = "+"+Ele_Defense[i]+"%";
			if(Ele_Defense[i]>0){
				Label_Elemental_Defense[i].color = Color.green;
			}
			else{
				Label_Elemental_Defense[i].color = Color.gray;
			}
		}
		
	}
}
