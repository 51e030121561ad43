/*
 * Shows the reward for returning from the current lobby battle stage, reading
 * GameScript_Lobby_Battle's NowStage and asking DataBaseScript for the reward array. It fills the
 * gold and elemental stone rewards and the gem price of the 2x return. It greys that button when
 * gems fall short, and swaps in a locked button below the minimum return stage.
 */
using UnityEngine;

public class Lobby_Return_Data : MonoBehaviour {
	
	/// <summary>
	/// Set after the first Start refresh, so the OnEnable that runs before Start does not refresh
	/// early, and later enables do.
	/// </summary>
	bool StartBool;
	
	public UILabel Label_Now_Stage;
	public UILabel Label_Best_Stage;
	public UISprite Flame_Stage;
	public UILabel[] Label_Ele_Stone = new UILabel[6];
	public UILabel Label_Gold;
	public GameObject BTN_LOCKED;
	public GameObject BTN_RETURN;
	public UISprite Sprite_Btn_2x_Return;
	public UILabel Label_Price_Return;
	
	int Now_Area;
	int Now_Area_Elemental;
	
	double Get_Gold;
	int Need_Gem;
	
	double[] Get_Stone_ELEMENTAL = new double[6];
	
	void Start () {
		if(!StartBool){
			SetUI_Enable();
			StartBool = true;
		}
	}

	void OnEnable () {
		if(StartBool){
			SetUI_Enable();
		}
	}
	
	void SetUI_Enable () {
		
		
		Now_Area = GameScript_Lobby_Battle.instance. NowStage;
		// The reward array holds gold at 0, elemental stones at 1 to 5 and the gem cost at 6, so
		// it needs at least seven entries.
		double[] Get_Return_Reward = DataBaseScript.instance.Get_Return_Reward(Now_Area);
		
		Label_Now_Stage.text = ""+DataBaseScript.instance.Get_String_Area_Name(Now_Area_Elemental)+" "+Now_Area;
		Label_Best_Stage.text = "Best Record : "+(Singleton<DataManager>.Instance.gameData.Max_Stage);
		
		Label_Now_Stage.color = DataBaseScript.instance.Get_Color_Elemental_By_Numb(Now_Area_Elemental);
		Flame_Stage.color = DataBaseScript.instance.Get_Color_Elemental_By_Numb(Now_Area_Elemental);
		
		
		Get_Gold = Get_Return_Reward[0];
		Get_Stone_ELEMENTAL[1] = Get_Return_Reward[1];
		Get_Stone_ELEMENTAL[2] = Get_Return_Reward[2];
		Get_Stone_ELEMENTAL[3] = Get_Return_Reward[3];
		Get_Stone_ELEMENTAL[4] = Get_Return_Reward[4];
		Get_Stone_ELEMENTAL[5] = Get_Return_Reward[5];

		Need_Gem = (int)Get_Return_Reward[6];
		
		Label_Gold.text = "+"+DataBaseScript.instance.Get_String_Number_Gold(Get_Gold);	
		
		for(int i = 1; i<6; i++){
			Label_Ele_Stone[i].text = "+"+DataBaseScript.instance.Get_String_Number_Gold(Get_Stone_ELEMENTAL[i]);
		}
		
		Label_Price_Return.text = ""+(DataBaseScript.instance.Get_String_Number_Gold(Need_Gem));
		
		// The 2x return sprite is drawn at 30% opacity when the player cannot afford Need_Gem.
		if(Singleton<DataManager>.Instance.gameData.Gem >= Need_Gem){
			Sprite_Btn_2x_Return.alpha = 1;
		}
		else{
			Sprite_Btn_2x_Return.alpha = 0.3f;
		}
		
		
		// For example, with a minimum return stage of 20 and current stage 15, the return button
		// is hidden, the locked button is shown and the reward labels are blanked.
		if(DataBaseScript.instance.Get_Minium_Return_Stage()>Now_Area){
			BTN_RETURN.SetActive(false);
			BTN_LOCKED.SetActive(true);
			for(int i = 1; i<6; i++){
				Label_Ele_Stone[i].text = "";
			}

			Label_Gold.text = "";

		}
		else{
			BTN_RETURN.SetActive(true);
			BTN_LOCKED.SetActive(false);
		}
		
	}
}
