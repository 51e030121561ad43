/*
 * Shows the player's currencies on each enable, formatting gold, gems, soul stones and three
 * crystal counts through Get_String_Number_Gold. Elemental stone counts and ticket counts are
 * written as well.
 */
using UnityEngine;

public class Lobby_Infor_Data_Property : MonoBehaviour {

	public UILabel Label_Gold;
	public UILabel Label_Gem;
	public UILabel Label_SoulStone;
	public UILabel Label_Cristal_Blue;
	public UILabel Label_Cristal_Red;
	public UILabel Label_Cristal_Pupple;
	public UILabel[] Label_Ele_Stone;
	public UILabel[] Label_Ticket;
	public UILabel Label_Ticket_tower;
	
	void OnEnable () {
		SetUI_Enable();
	}
	
	void SetUI_Enable () {
		
		Label_Gold.text = ""+(DataBaseScript.instance.Get_String_Number_Gold(Singleton<DataManager>.Instance.gameData.Gold));
		Label_Gem.text = ""+(DataBaseScript.instance.Get_String_Number_Gold(Singleton<DataManager>.Instance.gameData.Gem));
		Label_SoulStone.text = ""+(DataBaseScript.instance.Get_String_Number_Gold(Singleton<DataManager>.Instance.gameData.SoulStone));
		// Crystal slots 3, 4 and 5 feed the blue, red and purple labels; the lower slots are not
		// shown here.
		Label_Cristal_Blue.text = ""+(DataBaseScript.instance.Get_String_Number_Gold(Singleton<DataManager>.Instance.gameData.Cristal[3]));
		Label_Cristal_Red.text = ""+(DataBaseScript.instance.Get_String_Number_Gold(Singleton<DataManager>.Instance.gameData.Cristal[4]));
		Label_Cristal_Pupple.text = ""+(DataBaseScript.instance.Get_String_Number_Gold(Singleton<DataManager>.Instance.gameData.Cristal[5]));
		
		// Elemental stones use indices 1 to 5, so Label_Ele_Stone needs at least six entries, and
		// entry 0 is left untouched.
		for(int i = 1; i< 6;i++){
			Label_Ele_Stone[i].text = ""+(DataBaseScript.instance.Get_String_Number_Gold(Singleton<DataManager>.Instance.gameData.Stone_Elemental[i]));
		}
		
		// Ticket counts are written raw, without number formatting, into the first four ticket
		// labels.
		for(int i = 0; i< 4;i++){
			Label_Ticket[i].text = ""+(Singleton<DataManager>.Instance.gameData.Ticket[i]);
		}
		
		Label_Ticket_tower.text = ""+(Singleton<DataManager>.Instance.gameData.Ticket_Tower);
		
	}
	
}
