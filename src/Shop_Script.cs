/*
 * Runs the lobby shop screen. At Start it hooks Google Play billing through the Prime31 plugin,
 * then turns each paid product into rewards through BuySuccess. It also spends gems, gold,
 * mileage, crystals and gift boxes on skin draws, mergemons, tickets, magic-shop slots and parts.
 * Offers with a cooldown share DataStreamManager.instance's TimeBuff (seconds left) and BuffBool
 * (cooling down) arrays by slot number: the reward methods set both, Check_Time_Btn swaps the
 * button pairs, and Update redraws the countdown labels every frame. Reward paths usually change
 * gameData or currency first, then call PlayerData_Save, refresh the UI, and cloud-save only when
 * Play Games is signed in.
 */
using UnityEngine;

/// <summary>
/// Every method reaches shared state through singletons:
/// Singleton&lt;DataManager&gt;.Instance.gameData for saved progress,
/// GameScript_Lobby_RENVATEC.instance for currencies and saving, and EffectManager.instance for
/// messages and sounds.
/// </summary>
public class Shop_Script : MonoBehaviour {

	/// <summary>
	/// Assigned in Start rather than Awake, so other scripts see it unset until this component's
	/// Start has run.
	/// </summary>
	public static Shop_Script instance;


	/// <summary>
	/// Indexed by product number, the same position as in Product_Ids and gameData.INAPP.
	/// CheckInAppBtn only touches indices 4 and up, and BTN_ONEBUY_BUYED must be at least as long
	/// as this array.
	/// </summary>
	public GameObject[] BTN_ONEBUY;

	public GameObject[] BTN_ONEBUY_BUYED;


	/// <summary>
	/// When true, purchase_inapp skips the store and grants the item at once through BuySuccess.
	/// </summary>
	public bool OfflineMode;


	/// <summary>
	/// Each BTN_BUY_* array is a pair: element 0 is the button shown while the offer is available,
	/// element 1 the one shown during its cooldown. Slots used here: 1 skin video, 2 skin gold, 5
	/// skin gold 11x, 0 free gem, 3 and 4 free videos, 6 magic-shop reset.
	/// </summary>
	public GameObject[] BTN_BUY_SKIN_VIDEO;
	public UILabel LABEL_TIME_SKIN_VIDEO;

	public GameObject[] BTN_BUY_SKIN_GOLD;
	public UILabel LABEL_TIME_SKIN_GOLD;
    
    public GameObject[] BTN_BUY_SKIN_GOLD_11X;
    public UILabel LABEL_TIME_SKIN_GOLD_11X;

    public GameObject[] BTN_BUY_FREE_0;
	public UILabel LABEL_TIME_FREE_0;

	public GameObject[] BTN_BUY_FREE_3;
	public UILabel LABEL_TIME_FREE_3;

	public GameObject[] BTN_BUY_FREE_4;
	public UILabel LABEL_TIME_FREE_4;

	public GameObject[] BTN_BUY_MAGICSHOP_RESET;
	public UILabel LABEL_TIME_MAGICSHOP_RESET;

	/// <summary>
	/// Hidden while BuffBool[10] is set; Check_Time_Btn reactivates it and sends it ResetOb once
	/// the flag clears.
	/// </summary>
	public GameObject Free_Chest_Ob;


	/// <summary>
	/// The five goal-pack arrays are indexed 0-4 in step with GOAL_LV and gameData.GOALPACK_END, so
	/// each must hold at least five elements.
	/// </summary>
	public GameObject[] BTN_GOALPACK_GET;
	public UISprite[] SPRITE_BTN_GOALPACK_GET;
	public GameObject[] BTN_GOALPACK_GET_END;
	public GameObject[] BTN_GOALPACK_LOCKED;
	/// <summary>
	/// Player-level threshold for each goal pack. An entry left at 0 unlocks its pack at any level
	/// of 0 or more.
	/// </summary>
	public int[] GOAL_LV = new int[5];


	/// <summary>
	/// Shown only while gameData.Item_Parts_Bool[0] is true, as Check_AutoSkill decides.
	/// </summary>
	public GameObject BTN_AUTOSKILL;

    /// <summary>
    /// SetUI_MagicShop_OnOff toggles this object off and on, so its enable handlers rebuild the
    /// magic-shop display.
    /// </summary>
    public GameObject UI_ONOFF_MAGICSHOP;


	//Top UI Pos
	public GameObject[] TOP_UI_POS;
	public GameObject TOP_ADS_UIOB;
	/// <summary>
	/// INAPP[4] is the purchase count of product 4. While it is 0, every TOP_UI_POS element moves
	/// down to y = -105 and the ad strip is shown. Once the pack is owned, they return to the local
	/// origin and the strip is hidden. BuySuccess calls this again after that purchase.
	/// </summary>
	public void Set_TopUI_Pos(){
		if (Singleton<DataManager>.Instance.gameData.INAPP[4] == 0) {
			for (int i = 0; i < TOP_UI_POS.Length; i++) {
				TOP_UI_POS[i].transform.localPosition = new Vector3 (0.0f, -105.0f, 0.0f);
			}
			TOP_ADS_UIOB.SetActive (true);
		} else {
			for (int i = 0; i < TOP_UI_POS.Length; i++) {
				TOP_UI_POS[i].transform.localPosition = new Vector3 (0.0f, 0.0f, 0.0f);
			}
			TOP_ADS_UIOB.SetActive (false);
		}
	}


	/// <summary>
	/// First pass, per pack i: if playerLevel &gt;= GOAL_LV[i], show the claim button, or the
	/// claimed marker when GOALPACK_END[i] is set, and hide the lock; otherwise only the lock
	/// shows. Example: level 12 with thresholds {1,10,20,30,40} unlocks packs 0 and 1 and leaves
	/// 2-4 locked.
	/// </summary>
	public void Check_GoalPack_UI(){
		int lv = Singleton<DataManager>.Instance.gameData.playerLevel;
		for (int i = 0; i < 5; i++) {
			if (lv >= GOAL_LV [i]) {
				if (!Singleton<DataManager>.Instance.gameData.GOALPACK_END[i]) {
					BTN_GOALPACK_GET [i].SetActive (true);
					BTN_GOALPACK_GET_END [i].SetActive (false);
				} else {
					BTN_GOALPACK_GET [i].SetActive (false);
					BTN_GOALPACK_GET_END [i].SetActive (true);
				}

				BTN_GOALPACK_LOCKED [i].SetActive (false);
			} else {
				BTN_GOALPACK_GET [i].SetActive (false);
				BTN_GOALPACK_GET_END [i].SetActive (false);
				BTN_GOALPACK_LOCKED [i].SetActive (true);
			}
		}
		// Second pass: the claim sprites stay fully opaque only once product 7 has been bought
		// (INAPP[7] > 0). Until then they are drawn at 0.3 alpha.
		for (int i = 0; i < 5; i++) {
			if (Singleton<DataManager>.Instance.gameData.INAPP [7] > 0) {
				SPRITE_BTN_GOALPACK_GET [i].alpha = 1.0f;
			} else {
				SPRITE_BTN_GOALPACK_GET [i].alpha = 0.3f;
			}
		}
	}
	/// <summary>
	/// Grants goal pack numb_ (0-4), but only when product 7 has been bought; without it the call
	/// does nothing. Level and previous claims are gated by which buttons Check_GoalPack_UI shows,
	/// not inside this method.
	/// </summary>
	public void get_reward_goalpack(int numb_){
		if (Singleton<DataManager>.Instance.gameData.INAPP [7] > 0) {
			// The claimed flag is set before the rewards so that the PlayerData_Save below stores
			// both together.
			Singleton<DataManager>.Instance.gameData.GOALPACK_END [numb_] = true;

			// Fixed reward table per pack: gems and gold grow with the index (200/10000 up to
			// 1000/500000), plus gift boxes or rare eggs of type 0, and for the last pack egg type
			// 4.
			switch (numb_) {
			case 0:
				GameScript_Lobby_RENVATEC.instance.Plus_Gem (200);
				GameScript_Lobby_RENVATEC.instance.Plus_Gold (10000);
				GameScript_Lobby_RENVATEC.instance.Plus_Gift (0, 1);
				break;
			case 1:
				GameScript_Lobby_RENVATEC.instance.Plus_Gem (300);
				GameScript_Lobby_RENVATEC.instance.Plus_Gold (50000);
				GameScript_Lobby_RENVATEC.instance.Plus_Rareegg (0, 1);
				break;
			case 2:
				GameScript_Lobby_RENVATEC.instance.Plus_Gem (400);
				GameScript_Lobby_RENVATEC.instance.Plus_Gold (100000);
				GameScript_Lobby_RENVATEC.instance.Plus_Gift (0, 3);
				break;
			case 3:
				GameScript_Lobby_RENVATEC.instance.Plus_Gem (500);
				GameScript_Lobby_RENVATEC.instance.Plus_Gold (200000);
				GameScript_Lobby_RENVATEC.instance.Plus_Rareegg (0, 2);
				break;
			case 4:
				GameScript_Lobby_RENVATEC.instance.Plus_Gem (1000);
				GameScript_Lobby_RENVATEC.instance.Plus_Gold (500000);
				GameScript_Lobby_RENVATEC.instance.Plus_Rareegg (4, 1);
				break;
			}
			EffectManager.instance.SystemMessage_GET_GOAL_PACK (numb_);
			// Saves first, then redraws the pack buttons so the claimed marker appears, then
			// closes the open popup.
			GameScript_Lobby_RENVATEC.instance.PlayerData_Save ();
			Check_GoalPack_UI ();
			GameScript_Lobby_RENVATEC.instance.CloseUI ();
			// Cloud save happens only while signed in to Play Games; the local save above runs
			// either way.
			if (Prime31.PlayGameServices.isSignedIn ()) {
				Singleton<DataManager>.Instance.SaveData_Cloud ();
			}
		}
	}


	/// <summary>
	/// Starts the Prime31 Google billing plugin with the public key, subscribes the two purchase
	/// result handlers, keeps the product list for index lookups, and asks the store for their
	/// inventory.
	/// </summary>
	private void Init_Inapp(){


		string key_ = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		Prime31.GoogleIAB.init (key_);
		// The plugin's events are static, so these subscriptions are removed again in OnDestroy.
		Prime31.GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		Prime31.GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;

		// The position of each id is its item number everywhere else: 0-3 are the gem packs, 4-12
		// the other packs. purchase_inapp's switch and BuySuccess's cases use the same order.
		string[] productIds = {
			
			"com.cymelix.gso.gempack1",
			"com.cymelix.gso.gempack2",
			"com.cymelix.gso.gempack3",
			"com.cymelix.gso.gempack4",
			"com.cymelix.gso.pk1",
			"com.cymelix.gso.pk2",
			"com.cymelix.gso.pk3",
			"com.cymelix.gso.pk4",
			"com.cymelix.gso.pk5",
			"com.cymelix.gso.pk6",
			"com.cymelix.gso.pk7",
			"com.cymelix.gso.pk8",
			"com.cymelix.gso.pk9",

		};
		Product_Ids = productIds;


			// The inventory answer is not handled in this class.
			Prime31.GoogleIAB.queryInventory(productIds);

	}

	/// <summary>
	/// Filled by Init_Inapp. purchaseSucceededEvent looks up store product ids in it to recover the
	/// item number.
	/// </summary>
	private string[] Product_Ids;

	/// <summary>
	/// Unhooks the static billing events, so they no longer call into this destroyed component.
	/// </summary>
	void OnDestroy(){
		Prime31.GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		Prime31.GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
	}


	/// <summary>
	/// instance is assigned first. The refresh calls after billing setup read gameData and
	/// DataStreamManager.instance, so those singletons must already be live when this Start runs.
	/// </summary>
	void Start(){
		instance = this;

		Init_Inapp ();


		CheckInAppBtn ();
		Check_Time_Btn ();

		Check_GoalPack_UI ();

		Set_TopUI_Pos ();

		Check_AutoSkill ();
	}

	/// <summary>
	/// Item_Parts_Bool[0] is set by tobuy_parts(0) and by BuySuccess once product 4 is owned.
	/// </summary>
	public void Check_AutoSkill(){
		if (Singleton<DataManager>.Instance.gameData.Item_Parts_Bool [0] == true) {
			BTN_AUTOSKILL.SetActive (true);
		} else {
			BTN_AUTOSKILL.SetActive (false);
		}
	}

    /// <summary>
    /// Counts shown in the labels come from TimeBuff each frame; this class only writes new
    /// cooldown starts into it.
    /// </summary>
    void Update() {
		Check_Time_Stream ();
    }


	/// <summary>
	/// Starts at 4: the gem packs 0-3 keep their buy buttons however many times they are bought.
	/// From index 4 up, any INAPP count above 0 swaps in the bought marker.
	/// </summary>
	void CheckInAppBtn(){
		

		for (int i = 4; i < BTN_ONEBUY.Length; i++) {
			if (Singleton<DataManager>.Instance.gameData.INAPP [i] > 0) {
				BTN_ONEBUY [i].SetActive (false);
				BTN_ONEBUY_BUYED [i].SetActive (true);
			} else {
				BTN_ONEBUY [i].SetActive (true);
				BTN_ONEBUY_BUYED [i].SetActive (false);
			}
		}
	}




	/// <summary>
	/// Each BuffBool slot picks which button of its pair is visible. Slot mapping: 1 skin video, 2
	/// skin gold, 5 skin gold 11x, 0 free gem, 3 and 4 free video rewards, 6 magic-shop reset, 10
	/// free chest.
	/// </summary>
	public void Check_Time_Btn(){
		if (DataStreamManager.instance.BuffBool [1]) {
			BTN_BUY_SKIN_VIDEO [0].SetActive (false);
			BTN_BUY_SKIN_VIDEO [1].SetActive (true);
		} else {
			BTN_BUY_SKIN_VIDEO [0].SetActive (true);
			BTN_BUY_SKIN_VIDEO [1].SetActive (false);
		}

		if (DataStreamManager.instance.BuffBool [2]) {
			BTN_BUY_SKIN_GOLD [0].SetActive (false);
			BTN_BUY_SKIN_GOLD [1].SetActive (true);
		} else {
			BTN_BUY_SKIN_GOLD [0].SetActive (true);
			BTN_BUY_SKIN_GOLD [1].SetActive (false);
		}

        if (DataStreamManager.instance.BuffBool[5])
        {
            BTN_BUY_SKIN_GOLD_11X [0].SetActive(false);
            BTN_BUY_SKIN_GOLD_11X [1].SetActive(true);
        } else {
            BTN_BUY_SKIN_GOLD_11X [0].SetActive(true);
            BTN_BUY_SKIN_GOLD_11X [1].SetActive(false);
        }

		if (DataStreamManager.instance.BuffBool [0]) {
			BTN_BUY_FREE_0 [0].SetActive (false);
			BTN_BUY_FREE_0 [1].SetActive (true);
		} else {
			BTN_BUY_FREE_0 [0].SetActive (true);
			BTN_BUY_FREE_0 [1].SetActive (false);
		}

		if (DataStreamManager.instance.BuffBool [3]) {
			BTN_BUY_FREE_3 [0].SetActive (false);
			BTN_BUY_FREE_3 [1].SetActive (true);
		} else {
			BTN_BUY_FREE_3 [0].SetActive (true);
			BTN_BUY_FREE_3 [1].SetActive (false);
		}

		if (DataStreamManager.instance.BuffBool [4]) {
			BTN_BUY_FREE_4 [0].SetActive (false);
			BTN_BUY_FREE_4 [1].SetActive (true);
		} else {
			BTN_BUY_FREE_4 [0].SetActive (true);
			BTN_BUY_FREE_4 [1].SetActive (false);
		}

		if (DataStreamManager.instance.BuffBool [6]) {
			BTN_BUY_MAGICSHOP_RESET [0].SetActive (false);
			BTN_BUY_MAGICSHOP_RESET [1].SetActive (true);
		} else {
			BTN_BUY_MAGICSHOP_RESET [0].SetActive (true);
			BTN_BUY_MAGICSHOP_RESET [1].SetActive (false);
		}



		// The chest is hidden while slot 10 is cooling down.
		if (DataStreamManager.instance.BuffBool [10]) {
			Free_Chest_Ob.SetActive (false);
		} else {
			// Only an inactive chest is re-enabled and reset, so repeated calls after the cooldown
			// send ResetOb once instead of on every refresh.
			if (!Free_Chest_Ob.activeSelf) {
				Free_Chest_Ob.SetActive (true);
				Free_Chest_Ob.SendMessage ("ResetOb", SendMessageOptions.DontRequireReceiver);
			}
		}
			


	}
	/// <summary>
	/// Each float TimeBuff value is truncated to whole seconds before formatting, e.g. 599.7 shows
	/// as 599. Slots 5 and 6, whose cooldowns are set to 3600 and 7200 seconds, use SecondToTime_3
	/// instead of SecondToTime.
	/// </summary>
	void Check_Time_Stream(){

		LABEL_TIME_SKIN_VIDEO.text = ""+DataBaseScript.instance.SecondToTime((int) (DataStreamManager.instance.TimeBuff [1]));
		LABEL_TIME_SKIN_GOLD.text = ""+DataBaseScript.instance.SecondToTime((int) (DataStreamManager.instance.TimeBuff [2]));
        LABEL_TIME_SKIN_GOLD_11X.text = "" + DataBaseScript.instance.SecondToTime_3((int)(DataStreamManager.instance.TimeBuff[5]));
		LABEL_TIME_FREE_0.text = ""+DataBaseScript.instance.SecondToTime ((int)(DataStreamManager.instance.TimeBuff [0]));
		LABEL_TIME_FREE_3.text = ""+DataBaseScript.instance.SecondToTime ((int)(DataStreamManager.instance.TimeBuff [3]));
		LABEL_TIME_FREE_4.text = ""+DataBaseScript.instance.SecondToTime ((int)(DataStreamManager.instance.TimeBuff [4]));

		LABEL_TIME_MAGICSHOP_RESET.text = ""+DataBaseScript.instance.SecondToTime_3((int)(DataStreamManager.instance.TimeBuff [6]));

	}






	/// <summary>
	/// Starts a 120-second cooldown on slot 10 and saves. Check_Time_Btn then hides the chest until
	/// BuffBool[10] clears.
	/// </summary>
	public void Clicked_Chest(){
		DataStreamManager.instance.TimeBuff [10] = 120.0f;
		DataStreamManager.instance.BuffBool [10] = true;
		GameScript_Lobby_RENVATEC.instance.PlayerData_Save ();

		Check_Time_Btn ();
	}





	/// <summary>
	/// i is the Product_Ids position. Online, the store purchase starts here and the reward arrives
	/// later through purchaseSucceededEvent; an i outside 0-12 starts nothing. Offline, BuySuccess
	/// runs at once with i.
	/// </summary>
	private void purchase_inapp(int i){

		if (!OfflineMode) {

			switch (i) {
			case 0:
				Prime31.GoogleIAB.purchaseProduct ("com.cymelix.gso.gempack1", "", "");
				break;
			case 1:
				Prime31.GoogleIAB.purchaseProduct ("com.cymelix.gso.gempack2", "", "");
				break;
			case 2:
				Prime31.GoogleIAB.purchaseProduct ("com.cymelix.gso.gempack3", "", "");
				break;
			case 3:
				Prime31.GoogleIAB.purchaseProduct ("com.cymelix.gso.gempack4", "", "");
				break;
			case 4:
				Prime31.GoogleIAB.purchaseProduct ("com.cymelix.gso.pk1", "", "");
				break;
			case 5:
				Prime31.GoogleIAB.purchaseProduct ("com.cymelix.gso.pk2", "", "");
				break;
			case 6:
				Prime31.GoogleIAB.purchaseProduct ("com.cymelix.gso.pk3", "", "");
				break;
			case 7:
				Prime31.GoogleIAB.purchaseProduct ("com.cymelix.gso.pk4", "", "");
				break;
			case 8:
				Prime31.GoogleIAB.purchaseProduct ("com.cymelix.gso.pk5", "", "");
				break;
			case 9:
				Prime31.GoogleIAB.purchaseProduct ("com.cymelix.gso.pk6", "", "");
				break;
			case 10:
				Prime31.GoogleIAB.purchaseProduct ("com.cymelix.gso.pk7", "", "");
				break;
			case 11:
				Prime31.GoogleIAB.purchaseProduct ("com.cymelix.gso.pk8", "", "");
				break;
			case 12:
				Prime31.GoogleIAB.purchaseProduct ("com.cymelix.gso.pk9", "", "");
				break;
			}


		} else {
			BuySuccess(i);

		}



	}



	//Purchase Result: paid -> BuySuccess (pack index), refused -> FakeInApp
	void purchaseSucceededEvent(Prime31.GooglePurchase purchase_){
		// IndexOf turns the purchased product id back into its Product_Ids position, the item
		// number BuySuccess and INAPP expect.
		BuySuccess (System.Array.IndexOf (Product_Ids, purchase_.productId));
	}
	/// <summary>
	/// Every failure report gets the same system message, whatever error_ and response_ hold.
	/// </summary>
	void purchaseFailedEvent(string error_, int response_){
		FakeInApp ();
	}

	/// <summary>
	/// Shows a fixed error code as a system message; nothing is granted or saved.
	/// </summary>
	void FakeInApp(){

		EffectManager.instance.SystemMessage ("ERROR 707",1);
	}








	/// <summary>
	/// Two parts. The switch picks the pack's contents and sets Have_Gem_Numb; items 4 and 7 leave
	/// it at 0, so the shared Plus_Gem below adds nothing. The shared tail counts the purchase in
	/// INAPP and refreshes state. Example: item 9 adds 2,000,000 gold and 2000 gems, INAPP[9] goes
	/// 0 to 1, and CheckInAppBtn then shows its bought marker.
	/// </summary>
	public void BuySuccess(int itemnum){
		int Have_Gem_Numb = 0;
		switch (itemnum) {
		case 0:
			Have_Gem_Numb = 220;
			EffectManager.instance.SystemMessage_Gem ("+" + Have_Gem_Numb + "",1);
			break;
		case 1:
			Have_Gem_Numb = 600;
			EffectManager.instance.SystemMessage_Gem ("+" + Have_Gem_Numb + "",1);
			break;
		case 2:
			Have_Gem_Numb = 2600;
			EffectManager.instance.SystemMessage_Gem ("+" + Have_Gem_Numb + "",1);
			break;
		case 3:
			Have_Gem_Numb = 7500;
			EffectManager.instance.SystemMessage_Gem ("+" + Have_Gem_Numb + "",1);
			break;
		case 4:
			EffectManager.instance.SystemMessage(DataTableManager.Instance.GetLanguageData(269) + " " + DataTableManager.Instance.GetLanguageData(268),3);
			// The AUTOSKILL preference is raised to 1 only while it still reads 0; any other
			// stored value is left alone.
			if (PlayerPrefs.GetInt ("AUTOSKILL") == 0) {
				PlayerPrefs.SetInt ("AUTOSKILL", 1);
			}
			break;
		case 5:
			Have_Gem_Numb = 1000;
			EffectManager.instance.SystemMessage_Gem ("+" + Have_Gem_Numb + "",1);
			break;
		case 6:
			Have_Gem_Numb = 6000;
			EffectManager.instance.SystemMessage_Gem ("+" + Have_Gem_Numb + "",1);
			break;
		case 7:
			EffectManager.instance.SystemMessage(""+DataTableManager.Instance.GetLanguageData(268),3);
			break;

		case 8:
			Have_Gem_Numb = 100;
			GameScript_Lobby_RENVATEC.instance.Plus_Rareegg (0, 1);
			// Trainer entries follow one rule: the first copy sets the owned flag, each later copy
			// adds to the Trainer_Have duplicate count.
			if (Singleton<DataManager>.Instance.gameData.Trainer_Bool[11] == false) {
				Singleton<DataManager>.Instance.gameData.Trainer_Bool[11] = true;
			} else {
				Singleton<DataManager>.Instance.gameData.Trainer_Have[11]++;
			}
			EffectManager.instance.SystemMessage_GET_SHOP_PACK (8);
			break;
		case 9:
			Have_Gem_Numb = 2000;
			GameScript_Lobby_RENVATEC.instance.Plus_Gold (2000000);
			EffectManager.instance.SystemMessage_GET_SHOP_PACK (9);
			break;
		case 10:
			Have_Gem_Numb = 2000;
			GameScript_Lobby_RENVATEC.instance.Plus_Ruby (1000);
			EffectManager.instance.SystemMessage_GET_SHOP_PACK (10);
			break;
		case 11:
			Have_Gem_Numb = 2000;
			GameScript_Lobby_RENVATEC.instance.Plus_Gift (0, 10);
			if (Singleton<DataManager>.Instance.gameData.Trainer_Bool [38]== false) {
				Singleton<DataManager>.Instance.gameData.Trainer_Bool [38] = true;
			} else {
				Singleton<DataManager>.Instance.gameData.Trainer_Have [38]++;
			}
			EffectManager.instance.SystemMessage_GET_SHOP_PACK (11);
			break;
		case 12:
			Have_Gem_Numb = 2000;
			GameScript_Lobby_RENVATEC.instance.Plus_Cristal (3, 200);
			GameScript_Lobby_RENVATEC.instance.Plus_Cristal (4, 50);
			GameScript_Lobby_RENVATEC.instance.Plus_Cristal (5, 30);
			EffectManager.instance.SystemMessage_GET_SHOP_PACK (12);
			break;
		}


		GameScript_Lobby_RENVATEC.instance.Plus_Gem (Have_Gem_Numb);
		// Counted after the switch; Set_TopUI_Pos, CheckInAppBtn and Check_GoalPack_UI below read
		// these counts.
		Singleton<DataManager>.Instance.gameData.INAPP [itemnum]++;
		EffectManager.instance.AudioPlay (1);

		// Checked after every purchase, not only item 4: once product 4 is owned, the autoskill
		// part is unlocked, the banner hidden and the top UI shifted back on each later purchase
		// as well.
		if (Singleton<DataManager>.Instance.gameData.INAPP [4] > 0) {
			Singleton<DataManager>.Instance.gameData.Item_Parts_Bool [0] = true;
			FullAD_Ingame.instance.HideBanner ();
			Set_TopUI_Pos ();
			Check_AutoSkill ();
		}


		// Saves after all grants, then redraws the one-time buttons and goal-pack dimming, which
		// depend on INAPP[4] and INAPP[7].
		GameScript_Lobby_RENVATEC.instance.PlayerData_Save ();
		CheckInAppBtn ();
		Check_GoalPack_UI ();


		GameScript_Lobby_RENVATEC.instance.CloseUI ();


		if (Prime31.PlayGameServices.isSignedIn ()) {
			Singleton<DataManager>.Instance.SaveData_Cloud ();
		}
	}







	//Free Stuff
	private void tofree_gem(){
		// Free gem reward with no video, on cooldown slot 0.
		tofree_end (0);
	}
	/// <summary>
	/// Owners of product 4 get the reward at once. Everyone else is sent to a video through the ad
	/// plugin; Video_End_Admob maps the finished video indices 3 and 4 back to tofree_end.
	/// </summary>
	private void tofree_video(int numb_){
		if (Singleton<DataManager>.Instance.gameData.INAPP [4] > 0) {
			tofree_end (numb_);
		} else {
			UnityAds_RENVATEC.instance.ViewViedeo_Free_Video(numb_);
		}
	}


	/// <summary>
	/// Grants a free reward and starts its cooldown: 0 gives gems and gold (600 s), 3 gives 15 gems
	/// (900 s), 4 gives 10 rubies (900 s). Any other index grants nothing and only refreshes the
	/// buttons.
	/// </summary>
	public void tofree_end(int index_){
		switch (index_) {
		case 0:
			int Add_Gem = 5;
			// Gold scales with Now_Lv. The int overload of Random.Range excludes 700, so level 10
			// yields 1000 + 200..699, i.e. 1200 to 1699.
			int Add_Gold = GameScript_Lobby_RENVATEC.instance.Now_Lv () * 100 + UnityEngine.Random.Range (200, 700);
			EffectManager.instance.SystemMessage_Gem ("+" + Add_Gem + "",0);
			EffectManager.instance.SystemMessage_Gold ("+" + Add_Gold + "",0);
			GameScript_Lobby_RENVATEC.instance.Plus_Gem (Add_Gem);
			GameScript_Lobby_RENVATEC.instance.Plus_Gold (Add_Gold);
			DataStreamManager.instance.TimeBuff [0] = 600.0f;
			DataStreamManager.instance.BuffBool [0] = true;
			GameScript_Lobby_RENVATEC.instance.PlayerData_Save ();
			GameScript_Lobby_RENVATEC.instance.SetUI ();
			break;
		
		case 3:
			int Gem_2 = 15;
			EffectManager.instance.SystemMessage_Gem ("+" + Gem_2 + "",0);
			GameScript_Lobby_RENVATEC.instance.Plus_Gem(Gem_2);
			DataStreamManager.instance.TimeBuff [3] = 900.0f;
			DataStreamManager.instance.BuffBool [3] = true;
			GameScript_Lobby_RENVATEC.instance.PlayerData_Save ();
			GameScript_Lobby_RENVATEC.instance.SetUI ();
			break;
		case 4:
			int Ruby_2 = 10;
			EffectManager.instance.SystemMessage_Ruby ("+" + Ruby_2 + "",0);
			GameScript_Lobby_RENVATEC.instance.Plus_Ruby (Ruby_2);
			DataStreamManager.instance.TimeBuff [4] = 900.0f;
			DataStreamManager.instance.BuffBool [4] = true;
			GameScript_Lobby_RENVATEC.instance.PlayerData_Save ();
			GameScript_Lobby_RENVATEC.instance.SetUI ();
			break;

		}



		Check_Time_Btn ();
	}

	/// <summary>
	/// Buys a mergemon of tier mm_index_ with gems. When gems fall short, nothing happens. When
	/// they suffice but Can_Possible_Make is false, the popup closes and a red warning shows
	/// instead. On success, gems are spent, mileage is earned from them, and a pickup effect is
	/// spawned with {index, 1}.
	/// </summary>
	private void buy_mat_mergemon(int mm_index_){
		int Price_Amount = DataBaseScript.instance.Need_Price_Buy_Mergemon_Mat (mm_index_);
		if (GameScript_Lobby_RENVATEC.instance.Now_Gem () >= Price_Amount) {
			if (GameScript_Lobby_RENVATEC.instance.Can_Possible_Make ()) {
				UIEF_W_Script.instance.Make_UI_Effect(0);
				int Obtain_Index = mm_index_;
				GameScript_Lobby_RENVATEC.instance.Make_Merge_Mon_Direct_Tier (Obtain_Index);
				GameScript_Lobby_RENVATEC.instance.Minus_Gem (Price_Amount);
				GameScript_Lobby_RENVATEC.instance.Plus_Mileage (DataBaseScript.instance.Get_Mileage_by_use_gem (Price_Amount));
				GameScript_Lobby_RENVATEC.instance.PlayerData_Save ();
				GameScript_Lobby_RENVATEC.instance.CloseUI ();
				GameObject OOO = (GameObject)Instantiate (EffectManager.instance.OB_GET_Mergemon);
				int[] OOOO = {mm_index_,1};
				OOO.SendMessage ("GetMergemonData", OOOO, SendMessageOptions.DontRequireReceiver);
			} else {
				GameScript_Lobby_RENVATEC.instance.CloseUI ();
				// The warning text joins language entries 214 and 215, the second in parentheses.
				string Temp_String = DataTableManager.Instance.GetLanguageData(214) + " (" + DataTableManager.Instance.GetLanguageData(215) + ")";
				UIEF_W_Script.instance.TextUP (Temp_String,Color.red);
			}
		} else {
			
		}
	}

	/// <summary>
	/// Same flow as buy_mat_mergemon but paid in mileage, so no mileage bonus is earned. The price
	/// lookup is the same as the gem version.
	/// </summary>
	private void buy_mat_mergemon_mileage(int mm_index_){
		int Price_Amount = DataBaseScript.instance.Need_Price_Buy_Mergemon_Mat (mm_index_);
		if (GameScript_Lobby_RENVATEC.instance.Now_Mileage () >= Price_Amount) {
			if (GameScript_Lobby_RENVATEC.instance.Can_Possible_Make ()) {
				UIEF_W_Script.instance.Make_UI_Effect(0);
				int Obtain_Index = mm_index_;
				GameScript_Lobby_RENVATEC.instance.Make_Merge_Mon_Direct_Tier (Obtain_Index);
				GameScript_Lobby_RENVATEC.instance.Minus_Mileage (Price_Amount);
				GameScript_Lobby_RENVATEC.instance.PlayerData_Save ();
				GameScript_Lobby_RENVATEC.instance.CloseUI ();
				GameObject OOO = (GameObject)Instantiate (EffectManager.instance.OB_GET_Mergemon);
				int[] OOOO = {mm_index_,1};
				OOO.SendMessage ("GetMergemonData", OOOO, SendMessageOptions.DontRequireReceiver);
			} else {
				GameScript_Lobby_RENVATEC.instance.CloseUI ();
				string Temp_String = DataTableManager.Instance.GetLanguageData(214) + " (" + DataTableManager.Instance.GetLanguageData(215) + ")";
				UIEF_W_Script.instance.TextUP (Temp_String,Color.red);
			}
		} else {

		}
	}


	/// <summary>
	/// Price depends on the mergemon's MM_RARE value, not its index. Unlike the material purchases,
	/// there is no Can_Possible_Make check: ownership is written straight into MergeMon_Bool,
	/// MergeMon_Have and MergeMon_Grade.
	/// </summary>
	private void buy_rare_mergemon_mileage(int mm_index_){
		int Buy_Grade_Temp =DataTableManager.Instance.refMergemon[mm_index_].MM_RARE;
		int Price_Amount = DataBaseScript.instance.Need_Price_Buy_Mergemon_Rare_Mileage(Buy_Grade_Temp);
		if (GameScript_Lobby_RENVATEC.instance.Now_Mileage () >= Price_Amount) {
			{
				UIEF_W_Script.instance.Make_UI_Effect(0);
				EffectManager.instance.AudioPlay (8);

				// A first copy marks the mergemon owned at grade 1; each further copy adds to
				// MergeMon_Have.
				if (Singleton<DataManager>.Instance.gameData.MergeMon_Bool[mm_index_] == true) {
					Singleton<DataManager>.Instance.gameData.MergeMon_Have [mm_index_]++;
				} else {
					Singleton<DataManager>.Instance.gameData.MergeMon_Bool[mm_index_] = true;
					Singleton<DataManager>.Instance.gameData.MergeMon_Grade[mm_index_] = 1;
				}

				GameObject OOO = (GameObject)Instantiate (EffectManager.instance.OB_GET_Mergemon);
				int[] OOOO = {mm_index_,1};
				OOO.SendMessage ("GetMergemonData", OOOO, SendMessageOptions.DontRequireReceiver);


				GameScript_Lobby_RENVATEC.instance.Minus_Mileage (Price_Amount);
				GameScript_Lobby_RENVATEC.instance.PlayerData_Save ();
				GameScript_Lobby_RENVATEC.instance.CloseUI ();
			}
		} else {

		}
	}


	/// <summary>
	/// The crystal currency spent is the one whose index equals the mergemon's MM_RARE value, e.g.
	/// rarity 4 costs crystals of type 4.
	/// </summary>
	private void buy_rare_mergemon(int mm_index_){
		int Buy_Grade_Temp =DataTableManager.Instance.refMergemon[mm_index_].MM_RARE;
		int Price_Amount = DataBaseScript.instance.Need_Price_Buy_Mergemon_Rare_Cristal(Buy_Grade_Temp);
		int Current_Cristal_Type = Buy_Grade_Temp;
		if (GameScript_Lobby_RENVATEC.instance.Now_Cristal (Current_Cristal_Type) >= Price_Amount) {
			{
				UIEF_W_Script.instance.Make_UI_Effect(0);
				EffectManager.instance.AudioPlay (8);

				if (Singleton<DataManager>.Instance.gameData.MergeMon_Bool[mm_index_] == true) {
					Singleton<DataManager>.Instance.gameData.MergeMon_Have [mm_index_]++;
				} else {
					Singleton<DataManager>.Instance.gameData.MergeMon_Bool[mm_index_] = true;
					Singleton<DataManager>.Instance.gameData.MergeMon_Grade[mm_index_] = 1;
				}

				GameObject OOO = (GameObject)Instantiate (EffectManager.instance.OB_GET_Mergemon);
				int[] OOOO = {mm_index_,1};
				OOO.SendMessage ("GetMergemonData", OOOO, SendMessageOptions.DontRequireReceiver);


				GameScript_Lobby_RENVATEC.instance.Minus_Cristal(Current_Cristal_Type,Price_Amount);
				GameScript_Lobby_RENVATEC.instance.PlayerData_Save();
				GameScript_Lobby_RENVATEC.instance.CloseUI ();
			}
		} else {

		}
	}


    /// <summary>
    /// Same ad rule as tofree_video: owners of product 4 skip the video.
    /// </summary>
    private void tobuy_skin_video(){
		if (Singleton<DataManager>.Instance.gameData.INAPP [4] > 0) {
			tobuy_skin_video_end ();
		} else {
			UnityAds_RENVATEC.instance.ViewViedeo_Skin_Video ();
		}
    }
    /// <summary>
    /// Draws a star from the normal table, then a skin of that star, and records it with the same
    /// owned/duplicate rule as trainers, flagging new skins via Set_RedIcon_Skin. Starts the
    /// 600-second slot 1 cooldown. This path has no cloud save.
    /// </summary>
    public void tobuy_skin_video_end(){
		int random_tempnum = DataBaseScript.instance.Get_Star_Draw_Skin_Normal ();
		int Drawn_Skin = DataBaseScript.instance.Get_Index_Skin_By_Star (random_tempnum);
		if (Singleton<DataManager>.Instance.gameData.Trainer_Bool [Drawn_Skin] == true) {
			Singleton<DataManager>.Instance.gameData.Trainer_Have [Drawn_Skin]++;
		} else {
			Singleton<DataManager>.Instance.gameData.Trainer_Bool [Drawn_Skin] = true;
			DataBaseScript.instance.Set_RedIcon_Skin(random_tempnum,Drawn_Skin);
		}

		DataStreamManager.instance.TimeBuff [1] = 600.0f;
		DataStreamManager.instance.BuffBool [1] = true;

		GameScript_Lobby_RENVATEC.instance.PlayerData_Save ();


		GameScript_Lobby_RENVATEC.instance.CloseUI ();


		EffectManager.instance.SystemMessage_Skin (Drawn_Skin);

		Check_Time_Btn ();
    }
    /// <summary>
    /// Price_Gold is 0, so the draw costs nothing. The 600-second slot 2 cooldown decides when its
    /// button is offered again.
    /// </summary>
    private void tobuy_skin_gold(){
		int Price_Gold = 0;
		if (GameScript_Lobby_RENVATEC.instance.Now_Gold () >= Price_Gold) {

			UIEF_W_Script.instance.Make_UI_Effect(0);
			GameScript_Lobby_RENVATEC.instance.Minus_Gold(Price_Gold);

			int random_tempnum = DataBaseScript.instance.Get_Star_Draw_Skin_Normal ();
			int Drawn_Skin = DataBaseScript.instance.Get_Index_Skin_By_Star (random_tempnum);
			if (Singleton<DataManager>.Instance.gameData.Trainer_Bool [Drawn_Skin] == true) {
				Singleton<DataManager>.Instance.gameData.Trainer_Have [Drawn_Skin]++;
			} else {
				Singleton<DataManager>.Instance.gameData.Trainer_Bool [Drawn_Skin] = true;
				DataBaseScript.instance.Set_RedIcon_Skin(random_tempnum,Drawn_Skin);
			}

			DataStreamManager.instance.TimeBuff [2] = 600.0f;
			DataStreamManager.instance.BuffBool [2] = true;

			GameScript_Lobby_RENVATEC.instance.PlayerData_Save ();


			GameScript_Lobby_RENVATEC.instance.CloseUI ();


			EffectManager.instance.SystemMessage_Skin (Drawn_Skin);

			if (Prime31.PlayGameServices.isSignedIn ()) {
				Singleton<DataManager>.Instance.SaveData_Cloud ();
			}

			Check_Time_Btn ();
		}
    }
	/// <summary>
	/// Costs one gift box of type 0 and draws from the rare table. No cooldown is set, so only the
	/// box count limits it.
	/// </summary>
	private void tobuy_skin_gift(){
		if (GameScript_Lobby_RENVATEC.instance.Now_Gift (0) >= 1) {

			UIEF_W_Script.instance.Make_UI_Effect(0);
			GameScript_Lobby_RENVATEC.instance.Minus_Gift (0, 1);

			int random_tempnum = DataBaseScript.instance.Get_Star_Draw_Skin_Rare ();
			int Drawn_Skin = DataBaseScript.instance.Get_Index_Skin_By_Star (random_tempnum);
			if (Singleton<DataManager>.Instance.gameData.Trainer_Bool [Drawn_Skin] == true) {
				Singleton<DataManager>.Instance.gameData.Trainer_Have [Drawn_Skin]++;
			} else {
				Singleton<DataManager>.Instance.gameData.Trainer_Bool [Drawn_Skin] = true;
				DataBaseScript.instance.Set_RedIcon_Skin(random_tempnum,Drawn_Skin);
			}



			GameScript_Lobby_RENVATEC.instance.PlayerData_Save ();


			GameScript_Lobby_RENVATEC.instance.CloseUI ();


			EffectManager.instance.SystemMessage_Skin (Drawn_Skin);
			if (Prime31.PlayGameServices.isSignedIn ()) {
				Singleton<DataManager>.Instance.SaveData_Cloud ();
			}

			Check_Time_Btn ();
		}
	}
	/// <summary>
	/// Gem draw on the rare table. Spent gems also earn mileage through Get_Mileage_by_use_gem
	/// before the draw.
	/// </summary>
	private void tobuy_skin_gem(){
		int Price_Gem = DataBaseScript.instance.Get_Price_Skin_1x_gem();
		if (GameScript_Lobby_RENVATEC.instance.Now_Gem () >= Price_Gem) {

			UIEF_W_Script.instance.Make_UI_Effect(0);
			GameScript_Lobby_RENVATEC.instance.Minus_Gem(Price_Gem);

			GameScript_Lobby_RENVATEC.instance.Plus_Mileage (DataBaseScript.instance.Get_Mileage_by_use_gem (Price_Gem));

			int random_tempnum = DataBaseScript.instance.Get_Star_Draw_Skin_Rare ();
			int Drawn_Skin = DataBaseScript.instance.Get_Index_Skin_By_Star (random_tempnum);
			if (Singleton<DataManager>.Instance.gameData.Trainer_Bool [Drawn_Skin] == true) {
				Singleton<DataManager>.Instance.gameData.Trainer_Have [Drawn_Skin]++;
			} else {
				Singleton<DataManager>.Instance.gameData.Trainer_Bool [Drawn_Skin] = true;
				DataBaseScript.instance.Set_RedIcon_Skin(random_tempnum,Drawn_Skin);
			}



			GameScript_Lobby_RENVATEC.instance.PlayerData_Save ();


			GameScript_Lobby_RENVATEC.instance.CloseUI ();


			EffectManager.instance.SystemMessage_Skin (Drawn_Skin);
			if (Prime31.PlayGameServices.isSignedIn ()) {
				Singleton<DataManager>.Instance.SaveData_Cloud ();
			}

		}
	}

	/// <summary>
	/// Eleven rare-table draws for one price. Duplicates within the batch add to Trainer_Have per
	/// draw, and array_temp keeps each result in draw order for the summary message. No cooldown is
	/// set.
	/// </summary>
	private void tobuy_skin_gem_11x(){
		int Price_Gem = DataBaseScript.instance.Get_Price_Skin_11x_gem();
		if (GameScript_Lobby_RENVATEC.instance.Now_Gem () >= Price_Gem) {

			UIEF_W_Script.instance.Make_UI_Effect(0);
			GameScript_Lobby_RENVATEC.instance.Minus_Gem(Price_Gem);

			GameScript_Lobby_RENVATEC.instance.Plus_Mileage (DataBaseScript.instance.Get_Mileage_by_use_gem (Price_Gem));

			int[] array_temp = new int[11];
			for (int i = 0; i < 11; i++) {


				int random_tempnum = DataBaseScript.instance.Get_Star_Draw_Skin_Rare ();
				int Drawn_Skin = DataBaseScript.instance.Get_Index_Skin_By_Star (random_tempnum);
				array_temp [i] = Drawn_Skin;
				if (Singleton<DataManager>.Instance.gameData.Trainer_Bool [Drawn_Skin] == true) {
					Singleton<DataManager>.Instance.gameData.Trainer_Have [Drawn_Skin]++;
				} else {
					Singleton<DataManager>.Instance.gameData.Trainer_Bool [Drawn_Skin] = true;
					DataBaseScript.instance.Set_RedIcon_Skin(random_tempnum,Drawn_Skin);
				}
			
			}
			GameScript_Lobby_RENVATEC.instance.PlayerData_Save ();


			GameScript_Lobby_RENVATEC.instance.CloseUI ();


			EffectManager.instance.SystemMessage_Skin_11x (array_temp);
			if (Prime31.PlayGameServices.isSignedIn ()) {
				Singleton<DataManager>.Instance.SaveData_Cloud ();
			}

		}
	}
	/// <summary>
	/// Eleven normal-table draws for gold. This starts the one-hour (3600 s) slot 5 cooldown,
	/// unlike the gem version.
	/// </summary>
	private void tobuy_skin_gold_11x(){
		int Price_Gold = DataBaseScript.instance.Get_Price_Skin_11x_gold ();
		if (GameScript_Lobby_RENVATEC.instance.Now_Gold () >= Price_Gold) {

			UIEF_W_Script.instance.Make_UI_Effect(0);
			GameScript_Lobby_RENVATEC.instance.Minus_Gold (Price_Gold);

			int[] array_temp = new int[11];
			for (int i = 0; i < 11; i++) {


				int random_tempnum = DataBaseScript.instance.Get_Star_Draw_Skin_Normal ();
				int Drawn_Skin = DataBaseScript.instance.Get_Index_Skin_By_Star (random_tempnum);
				array_temp [i] = Drawn_Skin;
				if (Singleton<DataManager>.Instance.gameData.Trainer_Bool [Drawn_Skin] == true) {
					Singleton<DataManager>.Instance.gameData.Trainer_Have [Drawn_Skin]++;
				} else {
					Singleton<DataManager>.Instance.gameData.Trainer_Bool [Drawn_Skin] = true;
					DataBaseScript.instance.Set_RedIcon_Skin(random_tempnum,Drawn_Skin);
				}
			}

			DataStreamManager.instance.TimeBuff [5] = 3600.0f;
			DataStreamManager.instance.BuffBool [5] = true;


			GameScript_Lobby_RENVATEC.instance.PlayerData_Save ();


			GameScript_Lobby_RENVATEC.instance.CloseUI ();


				EffectManager.instance.SystemMessage_Skin_11x (array_temp);


			if (Prime31.PlayGameServices.isSignedIn ()) {
				Singleton<DataManager>.Instance.SaveData_Cloud ();
			}

			Check_Time_Btn ();
		}
	}


	/// <summary>
	/// index_ is 1-based: 1-4 add to Ticket[index_ - 1] and 5 adds a tower ticket. Gems are spent
	/// and mileage earned before the switch runs.
	/// </summary>
	private void tobuy_ticket(int index_){
        int Price_Gem = DataBaseScript.instance.Get_Price_Ticket(index_);
		if (GameScript_Lobby_RENVATEC.instance.Now_Gem () >= Price_Gem) {

			UIEF_W_Script.instance.Make_UI_Effect(0);
			GameScript_Lobby_RENVATEC.instance.Minus_Gem(Price_Gem);
            GameScript_Lobby_RENVATEC.instance.Plus_Mileage(DataBaseScript.instance.Get_Mileage_by_use_gem(Price_Gem));

            switch (index_) {
			case 1:
				GameScript_Lobby_RENVATEC.instance.Ticket [0]++;
				break;
			case 2:
				GameScript_Lobby_RENVATEC.instance.Ticket [1]++;
				break;
			case 3:
				GameScript_Lobby_RENVATEC.instance.Ticket [2]++;
				break;
			case 4:
				GameScript_Lobby_RENVATEC.instance.Ticket [3]++;
				break;
			case 5:
				GameScript_Lobby_RENVATEC.instance.Ticket_Tower++;
				break;
			}

			GameScript_Lobby_RENVATEC.instance.PlayerData_Save ();
			GameScript_Lobby_RENVATEC.instance.SetUI ();




			EffectManager.instance.AudioPlay_Success (0);
		}
	}


	/// <summary>
	/// Grants three type-0 rare eggs and three gift boxes, then saves and refreshes the UI.
	/// </summary>
	public void Coupon_Zzi(){
		GameScript_Lobby_RENVATEC.instance.Plus_Rareegg (0, 3);
		GameScript_Lobby_RENVATEC.instance.Plus_Gift (0, 3);
		GameScript_Lobby_RENVATEC.instance.PlayerData_Save ();
		GameScript_Lobby_RENVATEC.instance.SetUI ();
		EffectManager.instance.AudioPlay_Success (0);
		EffectManager.instance.SystemMessage ("Success", 3);
	}
	/// <summary>
	/// Grants three type-0 rare eggs and trainer 28, or a duplicate of it when already owned.
	/// </summary>
	public void Coupon_ziro(){
		GameScript_Lobby_RENVATEC.instance.Plus_Rareegg (0, 3);
		if (Singleton<DataManager>.Instance.gameData.Trainer_Bool [28] == false) {
			Singleton<DataManager>.Instance.gameData.Trainer_Bool [28] = true;
		} else {
			Singleton<DataManager>.Instance.gameData.Trainer_Have [28]++;
		}

		GameScript_Lobby_RENVATEC.instance.PlayerData_Save ();
		GameScript_Lobby_RENVATEC.instance.SetUI ();
		EffectManager.instance.AudioPlay_Success (0);
		EffectManager.instance.SystemMessage ("Success", 3);
	}


	/// <summary>
	/// Trades mileage for one type-0 gift box. With too little mileage nothing happens.
	/// </summary>
	private void tobuy_m_skinbox(){
		int Mileage_tempnum = DataBaseScript.instance.Get_Mileage_Price_Skinbox ();
		if (GameScript_Lobby_RENVATEC.instance.Now_Mileage () >= Mileage_tempnum) {

			GameScript_Lobby_RENVATEC.instance.Minus_Mileage (Mileage_tempnum);
			GameScript_Lobby_RENVATEC.instance.Plus_Gift (0, 1);


			GameScript_Lobby_RENVATEC.instance.PlayerData_Save ();
			GameScript_Lobby_RENVATEC.instance.SetUI ();

			UIEF_W_Script.instance.Make_UI_Effect(0);
			EffectManager.instance.AudioPlay_Success (0);
		} else {

		}
	}
	/// <summary>
	/// numb_ picks crystal type 3, 4 or 5, ten crystals each, priced per type. Any other numb_
	/// spends the looked-up mileage without adding crystals.
	/// </summary>
	private void tobuy_m_cristal(int numb_){
		int Mileage_tempnum = DataBaseScript.instance.Get_Mileage_Price_Cristal (numb_);
		if (GameScript_Lobby_RENVATEC.instance.Now_Mileage () >= Mileage_tempnum) {

			GameScript_Lobby_RENVATEC.instance.Minus_Mileage (Mileage_tempnum);
			switch (numb_) {
			case 3:
				GameScript_Lobby_RENVATEC.instance.Plus_Cristal (3, 10);
				break;
			case 4:
				GameScript_Lobby_RENVATEC.instance.Plus_Cristal (4, 10);
				break;
			case 5:
				GameScript_Lobby_RENVATEC.instance.Plus_Cristal (5, 10);
				break;
			}

			GameScript_Lobby_RENVATEC.instance.PlayerData_Save ();
			GameScript_Lobby_RENVATEC.instance.SetUI ();

			UIEF_W_Script.instance.Make_UI_Effect(0);
			EffectManager.instance.AudioPlay_Success (0);
		} else {

		}
	}




	/// <summary>
	/// Restocks the magic shop and starts its 7200-second (3600 * 2) slot 6 cooldown, then saves
	/// locally and to the cloud when signed in.
	/// </summary>
	private void toreset_magicshop(){
		
		UIEF_W_Script.instance.Make_UI_Effect (0);

		DataStreamManager.instance.TimeBuff [6] = 3600.0f * 2.0f;
		DataStreamManager.instance.BuffBool [6] = true;

		reset_Magicshop_Data ();

		GameScript_Lobby_RENVATEC.instance.PlayerData_Save ();
		if (Prime31.PlayGameServices.isSignedIn ()) {
			Singleton<DataManager>.Instance.SaveData_Cloud ();
		}
			

		Check_Time_Btn();
        SetUI_MagicShop_OnOff();
	}
	/// <summary>
	/// Each of the five slots 0-4 is reset to unbought, gets a freshly drawn table row from
	/// Get_Index_Draw_Magicshop, and a count of 1. Rows are drawn independently, so two slots can
	/// hold the same row.
	/// </summary>
	void reset_Magicshop_Data(){
		
		Singleton<DataManager>.Instance.gameData.Magic_Shop_Buyed [0] = false;
		Singleton<DataManager>.Instance.gameData.Magic_Shop_Index [0] = DataBaseScript.instance.Get_Index_Draw_Magicshop ();
		Singleton<DataManager>.Instance.gameData.Magic_Shop_Numb [0] = 1;

		for (int i = 1; i < 3; i++) {
			Singleton<DataManager>.Instance.gameData.Magic_Shop_Buyed [i] = false;
			Singleton<DataManager>.Instance.gameData.Magic_Shop_Index [i] = DataBaseScript.instance.Get_Index_Draw_Magicshop ();
			Singleton<DataManager>.Instance.gameData.Magic_Shop_Numb [i] = 1;
		}
		for (int i = 3; i < 5; i++) {
			Singleton<DataManager>.Instance.gameData.Magic_Shop_Buyed [i] = false;
			Singleton<DataManager>.Instance.gameData.Magic_Shop_Index [i] = DataBaseScript.instance.Get_Index_Draw_Magicshop ();
			Singleton<DataManager>.Instance.gameData.Magic_Shop_Numb [i] = 1;
		}
		

	}





	/// <summary>
	/// numb is the slot (0-4); Index_Temp is the refMagicshop row stored in it. This slot is taken
	/// without any price check.
	/// </summary>
	private void tobuy_ms_free(int numb){
		int Index_Temp = Singleton<DataManager>.Instance.gameData.Magic_Shop_Index [numb];

        // The slot is marked bought before granting; the panel refresh then shows it as sold.
        Singleton<DataManager>.Instance.gameData.Magic_Shop_Buyed [numb] = true;
        Get_Item_By_MagicShop(Index_Temp);

        GameScript_Lobby_RENVATEC.instance.PlayerData_Save ();
        SetUI_MagicShop_OnOff();


        EffectManager.instance.SystemMessage(DataTableManager.Instance.GetLanguageData(268),3);


        EffectManager.instance.AudioPlay_Success(0);

        GameScript_Lobby_RENVATEC.instance.SetUI_Material();
    }
	/// <summary>
	/// Price comes from the row's PRICE_GOLD. With too little gold the slot stays unbought and
	/// nothing changes.
	/// </summary>
	private void tobuy_ms_gold(int numb){
		int Index_Temp = Singleton<DataManager>.Instance.gameData.Magic_Shop_Index [numb];

		int Price_Nm = DataTableManager.Instance.refMagicshop [Index_Temp].PRICE_GOLD;

		if (GameScript_Lobby_RENVATEC.instance.Now_Gold () >= Price_Nm) {

			GameScript_Lobby_RENVATEC.instance.Minus_Gold (Price_Nm);

			Singleton<DataManager>.Instance.gameData.Magic_Shop_Buyed [numb] = true;
			Get_Item_By_MagicShop(Index_Temp);

			GameScript_Lobby_RENVATEC.instance.PlayerData_Save ();
			SetUI_MagicShop_OnOff();


			EffectManager.instance.SystemMessage(DataTableManager.Instance.GetLanguageData(268),3);
			EffectManager.instance.AudioPlay_Success (0);

			GameScript_Lobby_RENVATEC.instance.SetUI_Material ();
		}
	}
	/// <summary>
	/// Price comes from the row's PRICE_GEM. Unlike the other gem purchases, this one adds no
	/// mileage.
	/// </summary>
	private void tobuy_ms_gem(int numb){
		int Index_Temp = Singleton<DataManager>.Instance.gameData.Magic_Shop_Index [numb];
		int Price_Nm = DataTableManager.Instance.refMagicshop [Index_Temp].PRICE_GEM;

		if (GameScript_Lobby_RENVATEC.instance.Now_Gem () >= Price_Nm) {

			GameScript_Lobby_RENVATEC.instance.Minus_Gem (Price_Nm);

			Singleton<DataManager>.Instance.gameData.Magic_Shop_Buyed [numb] = true;
			Get_Item_By_MagicShop(Index_Temp);

			GameScript_Lobby_RENVATEC.instance.PlayerData_Save ();
			SetUI_MagicShop_OnOff();

			EffectManager.instance.SystemMessage(DataTableManager.Instance.GetLanguageData(268),3);

			EffectManager.instance.AudioPlay_Success (0);

			GameScript_Lobby_RENVATEC.instance.SetUI_Material ();
		}
	}



    /// <summary>
    /// Deactivating and then activating the panel runs its disable and enable handlers, which
    /// re-read the slot data.
    /// </summary>
    public void SetUI_MagicShop_OnOff()
    {
        UI_ONOFF_MAGICSHOP.SetActive(false);
        UI_ONOFF_MAGICSHOP.SetActive(true);
    }


	/// <summary>
	/// Maps a magic-shop row to its reward kind and grants MGS_NUMB of it. Rows 1-6 give rare eggs
	/// of types 0-5, 7-11 soulstones, 12-16 crystal type 3, 17-21 crystal type 4, 22-26 crystal
	/// type 5, 27-31 rubies, 32-36 type-0 gift boxes, 37-41 mileage. Example: row 18 with MGS_NUMB
	/// 5 calls Plus_Cristal(4, 5). Other rows grant nothing.
	/// </summary>
	public void Get_Item_By_MagicShop(int index_){
		int Numb_Temp = DataTableManager.Instance.refMagicshop [index_].MGS_NUMB;
		switch (index_) {
		case 1:
			GameScript_Lobby_RENVATEC.instance.Plus_Rareegg (0, Numb_Temp);
			break;
		case 2:
			GameScript_Lobby_RENVATEC.instance.Plus_Rareegg (1, Numb_Temp);
			break;
		case 3:
			GameScript_Lobby_RENVATEC.instance.Plus_Rareegg (2, Numb_Temp);
			break;
		case 4:
			GameScript_Lobby_RENVATEC.instance.Plus_Rareegg (3, Numb_Temp);
			break;
		case 5:
			GameScript_Lobby_RENVATEC.instance.Plus_Rareegg (4, Numb_Temp);
			break;
		case 6:
			GameScript_Lobby_RENVATEC.instance.Plus_Rareegg (5, Numb_Temp);
			break;
		case 7:
			GameScript_Lobby_RENVATEC.instance.Plus_Soulstone (Numb_Temp);
			break;
		case 8:
			GameScript_Lobby_RENVATEC.instance.Plus_Soulstone (Numb_Temp);
			break;
		case 9:
			GameScript_Lobby_RENVATEC.instance.Plus_Soulstone (Numb_Temp);
			break;
		case 10:
			GameScript_Lobby_RENVATEC.instance.Plus_Soulstone (Numb_Temp);
			break;
		case 11:
			GameScript_Lobby_RENVATEC.instance.Plus_Soulstone (Numb_Temp);
			break;
		case 12:
			GameScript_Lobby_RENVATEC.instance.Plus_Cristal (3, Numb_Temp);
			break;
		case 13:
			GameScript_Lobby_RENVATEC.instance.Plus_Cristal (3, Numb_Temp);
			break;
		case 14:
			GameScript_Lobby_RENVATEC.instance.Plus_Cristal (3, Numb_Temp);
			break;
		case 15:
			GameScript_Lobby_RENVATEC.instance.Plus_Cristal (3, Numb_Temp);
			break;
		case 16:
			GameScript_Lobby_RENVATEC.instance.Plus_Cristal (3, Numb_Temp);
			break;
		case 17:
			GameScript_Lobby_RENVATEC.instance.Plus_Cristal (4, Numb_Temp);
			break;
		case 18:
			GameScript_Lobby_RENVATEC.instance.Plus_Cristal (4, Numb_Temp);
			break;
		case 19:
			GameScript_Lobby_RENVATEC.instance.Plus_Cristal (4, Numb_Temp);
			break;
		case 20:
			GameScript_Lobby_RENVATEC.instance.Plus_Cristal (4, Numb_Temp);
			break;
		case 21:
			GameScript_Lobby_RENVATEC.instance.Plus_Cristal (4, Numb_Temp);
			break;
		case 22:
			GameScript_Lobby_RENVATEC.instance.Plus_Cristal (5, Numb_Temp);
			break;
		case 23:
			GameScript_Lobby_RENVATEC.instance.Plus_Cristal (5, Numb_Temp);
			break;
		case 24:
			GameScript_Lobby_RENVATEC.instance.Plus_Cristal (5, Numb_Temp);
			break;
		case 25:
			GameScript_Lobby_RENVATEC.instance.Plus_Cristal (5, Numb_Temp);
			break;
		case 26:
			GameScript_Lobby_RENVATEC.instance.Plus_Cristal (5, Numb_Temp);
			break;
		case 27:
			GameScript_Lobby_RENVATEC.instance.Plus_Ruby (Numb_Temp);
			break;
		case 28:
			GameScript_Lobby_RENVATEC.instance.Plus_Ruby (Numb_Temp);
			break;
		case 29:
			GameScript_Lobby_RENVATEC.instance.Plus_Ruby (Numb_Temp);
			break;
		case 30:
			GameScript_Lobby_RENVATEC.instance.Plus_Ruby (Numb_Temp);
			break;
		case 31:
			GameScript_Lobby_RENVATEC.instance.Plus_Ruby (Numb_Temp);
			break;
		case 32:
			GameScript_Lobby_RENVATEC.instance.Plus_Gift (0, Numb_Temp);
			break;
		case 33:
			GameScript_Lobby_RENVATEC.instance.Plus_Gift (0, Numb_Temp);
			break;
		case 34:
			GameScript_Lobby_RENVATEC.instance.Plus_Gift (0, Numb_Temp);
			break;
		case 35:
			GameScript_Lobby_RENVATEC.instance.Plus_Gift (0, Numb_Temp);
			break;
		case 36:
			GameScript_Lobby_RENVATEC.instance.Plus_Gift (0, Numb_Temp);
			break;
		case 37:
			GameScript_Lobby_RENVATEC.instance.Plus_Mileage (Numb_Temp);
			break;
		case 38:
			GameScript_Lobby_RENVATEC.instance.Plus_Mileage (Numb_Temp);
			break;
		case 39:
			GameScript_Lobby_RENVATEC.instance.Plus_Mileage (Numb_Temp);
			break;
		case 40:
			GameScript_Lobby_RENVATEC.instance.Plus_Mileage (Numb_Temp);
			break;
		case 41:
			GameScript_Lobby_RENVATEC.instance.Plus_Mileage (Numb_Temp);
			break;

		}
	}
	private void torestore(){

	}



	//Item Parts

	private void tobuy_parts(int index_){

		// Buys part index_ with gems and sets Item_Parts_Bool[index_]. Part 0 is the one
		// Check_AutoSkill reads, so its button appears right after purchase.
		int Price_Gem = DataBaseScript.instance.Get_Price_Parts (index_);

		if (GameScript_Lobby_RENVATEC.instance.Now_Gem () >= Price_Gem) {
				

			GameScript_Lobby_RENVATEC.instance.Minus_Gem (Price_Gem);

			Singleton<DataManager>.Instance.gameData.Item_Parts_Bool [index_] = true;


			GameScript_Lobby_RENVATEC.instance.PlayerData_Save ();


			EffectManager.instance.SystemMessage (DataTableManager.Instance.GetLanguageData(268), 3);
			EffectManager.instance.AudioPlay_Success (0);

			GameScript_Lobby_RENVATEC.instance.SetUI_Material ();
            GameScript_Lobby_RENVATEC.instance.SetUI();


			Check_AutoSkill ();
		}

	}


	/// <summary>
	/// Finishes a video reward after the ad plays; indices other than 1, 3 and 4 are ignored.
	/// </summary>
	public void Video_End_Admob(int index_){
		switch (index_) {
		case 1: // tobuy_skin_video 
			tobuy_skin_video_end ();
			break;
		case 3: // tofree_video (3), gems
			tofree_end (3);
			break;
		case 4: // tofree_video (4), ruby
			tofree_end (4);
			break;
		}
	}






	/// <summary>
	/// Grants the reward for check-in day index_ (0-6). Days 5 and 6 add mergemon 10 or 11 to the
	/// warehouse and mark it owned. Every index, including unknown ones, then saves, shows the
	/// message and refreshes Check_7's check-in display.
	/// </summary>
	public void Get_Day_7(int index_){
		switch (index_) {
		case 0:
			GameScript_Lobby_RENVATEC.instance.Plus_Gem (200);
			break;
		case 1:
			GameScript_Lobby_RENVATEC.instance.Plus_Rareegg (0, 3);
			break;
		case 2:
			GameScript_Lobby_RENVATEC.instance.Plus_Gift (0, 3);
			break;
		case 3:
			GameScript_Lobby_RENVATEC.instance.Plus_Gem (500);
			break;
		case 4:
			GameScript_Lobby_RENVATEC.instance.Plus_Rareegg (0, 5);
			break;
		case 5:
			Singleton<DataManager>.Instance.gameData.MergeMon_Warehouse[10]++;
			Singleton<DataManager>.Instance.gameData.MergeMon_Bool[10]=true;
			break;
		case 6:
			Singleton<DataManager>.Instance.gameData.MergeMon_Warehouse[11]++;
			Singleton<DataManager>.Instance.gameData.MergeMon_Bool[11]=true;
			break;
		}
		GameScript_Lobby_RENVATEC.instance.PlayerData_Save ();
		GameScript_Lobby_RENVATEC.instance.SetUI_Material ();
		EffectManager.instance.SystemMessage (DataTableManager.Instance.GetLanguageData(285), 3);
		EffectManager.instance.AudioPlay_Success (0);
		Check_7.instance.SetUI_CheckIn ();
	}

}
