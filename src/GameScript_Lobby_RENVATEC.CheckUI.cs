/*
 * Refreshes lobby UI widgets from saved game data (Singleton<DataManager>.Instance.gameData) and
 * reference tables (DataTableManager.Instance), with DataBaseScript.instance supplying names,
 * colors, sprite names, prices and rune values. Each method reads selection fields that callers
 * must set beforehand, such as the selected mergemon index, rune tab, slot number and skin number.
 * It then writes sprites, labels, colors and button visibility. CheckUI_Rune also caches the four
 * equipped rune slots and the selected rune's data and prices into class fields. The other three
 * methods rebuild, in turn, the team slot locks, the trainer skin detail panel and the closed team
 * strip.
 */
using UnityEngine;

public partial class GameScript_Lobby_RENVATEC : MonoBehaviour {

  /// <summary>
  /// Rebuilds the rune panel in three passes: the header for the selected mergemon, the four
  /// equipped-slot icons, and the detail view for the rune picked by State_Rune_T_Top and
  /// State_Rune_T_Select_Numb.
  /// </summary>
  void CheckUI_Rune()
  {

    // The header sprite is looked up by mergemon index plus star, while the rarity label and both
    // flame colors use Rare_Selected_Rare_Mergemon.
    Rune_Mergemon_Sprite.spriteName = "" + DataBaseScript.instance.Get_String_Mergemon_Sprite_Name(Index_Selected_Rare_Mergemon, Star_Selected_Rare_Mergemon);
    Rune_Mergemon_Label_RARE.text = "" + DataBaseScript.instance.Get_Name_Rare(Rare_Selected_Rare_Mergemon);
    Rune_Mergemon_Label_RARE.color = DataBaseScript.instance.Get_Color_By_Star(Rare_Selected_Rare_Mergemon);
    Rune_Mergemon_Sprite_Flame_All[0].color =DataBaseScript.instance.Get_Color_By_Star(Rare_Selected_Rare_Mergemon);
    Rune_Mergemon_Sprite_Flame_All[1].color = DataBaseScript.instance.Get_Color_By_Star(Rare_Selected_Rare_Mergemon);

    // The message name sent to the star object depends on rarity. Because of RequireReceiver,
    // Unity logs an error if no component on that object handles the returned method name.
    string s_To_Send_Star = DataBaseScript.instance.Get_String_Star_Send(Rare_Selected_Rare_Mergemon);

    Rune_Mergemon_OB_STAR.SendMessage(s_To_Send_Star, Star_Selected_Rare_Mergemon, SendMessageOptions.RequireReceiver);

    // Saved rune data is kept as four parallel arrays per slot, each indexed by mergemon index. A
    // rune index of 0 means the slot is empty.
    Equiped_Runes_index[0] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_1[Index_Selected_Rare_Mergemon];
    Equiped_Runes_index[1] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_2[Index_Selected_Rare_Mergemon];
    Equiped_Runes_index[2] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_3[Index_Selected_Rare_Mergemon];
    Equiped_Runes_index[3] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_4[Index_Selected_Rare_Mergemon];

    Equiped_Runes_lv[0] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Lv_1[Index_Selected_Rare_Mergemon];
    Equiped_Runes_lv[1] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Lv_2[Index_Selected_Rare_Mergemon];
    Equiped_Runes_lv[2] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Lv_3[Index_Selected_Rare_Mergemon];
    Equiped_Runes_lv[3] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Lv_4[Index_Selected_Rare_Mergemon];

    Equiped_Runes_Lock[0] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Locked_1[Index_Selected_Rare_Mergemon];
    Equiped_Runes_Lock[1] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Locked_2[Index_Selected_Rare_Mergemon];
    Equiped_Runes_Lock[2] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Locked_3[Index_Selected_Rare_Mergemon];
    Equiped_Runes_Lock[3] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Locked_4[Index_Selected_Rare_Mergemon];

    // Reset here so that a State_Rune_T_Top outside 0..3 falls through the switch below and leaves
    // the flag false.
    Selected_Runes_Equiped_Locked = false;

    // Frame colors go back to white first, so an emptied slot does not keep the star color it had
    // on an earlier refresh.
    for (int a = 0; a < 4; a++) {
      Rune_Frame_1_Equiped_Sprite [a].color = Color.white;
      Rune_Frame_2_Equiped_Sprite[a].color = Color.white;
      if (Equiped_Runes_index[a] == 0) {
        Equiped_Runes_img_numb[a] = 0;
        Equiped_Runes_img_type[a] = 0;
        Equiped_Runes_star[a] = 0;

        // An empty slot keeps its sprite enabled but shows the "Null" sprite, hides its star
        // object and has a blank level label.
        Rune_Equiped_Sprite[a].enabled = true;
        Rune_Equiped_Sprite[a].spriteName = "";
        Rune_OB_STAR_Equiped[a].SetActive(false);
        Rune_Equiped_Sprite[a].spriteName = "Null";
        Rune_Equiped_Label_Level[a].text = "";
      }
      else {
        // refRune is indexed directly by rune index. The ability index, type and star feed the
        // sprite name, star display and frame colors.
        Equiped_Runes_img_numb[a] = DataTableManager.Instance.refRune[Equiped_Runes_index[a]].R_AB_INDEX;
        Equiped_Runes_img_type[a] = DataTableManager.Instance.refRune[Equiped_Runes_index[a]].R_TYPE;
        Equiped_Runes_star[a] = DataTableManager.Instance.refRune[Equiped_Runes_index[a]].R_STAR;

        Rune_Equiped_Sprite[a].enabled = true;
        Rune_Equiped_Sprite[a].spriteName = DataBaseScript.instance.Get_String_Rune_Sprite_Name(Equiped_Runes_img_type[a], Equiped_Runes_img_numb[a], Equiped_Runes_star[a]);
        Rune_OB_STAR_Equiped[a].SetActive(true);

        Rune_OB_STAR_Equiped[a].SendMessage("SetStar", Equiped_Runes_star[a], SendMessageOptions.RequireReceiver);
        // The level shows with a plus sign, so level 3 reads "+3".
        Rune_Equiped_Label_Level[a].text = "+" + Equiped_Runes_lv[a];
        Rune_Frame_1_Equiped_Sprite[a].color = DataBaseScript.instance.Get_Color_By_Star(Equiped_Runes_star[a]);
        Rune_Frame_2_Equiped_Sprite[a].color = DataBaseScript.instance.Get_Color_By_Star(Equiped_Runes_star[a]);
      }
    }

    // Loads the lock flag of the equipped slot matching the current tab, indexed by
    // State_Mergemon_T_Select_Numb. When that flag is true, the EQUIP button for inventory runes
    // is hidden further down.
    switch (State_Rune_T_Top) {
      case 0:
        Selected_Runes_Equiped_Locked = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Locked_1[State_Mergemon_T_Select_Numb];
        break;
      case 1:
        Selected_Runes_Equiped_Locked = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Locked_2[State_Mergemon_T_Select_Numb];
        break;
      case 2:
        Selected_Runes_Equiped_Locked = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Locked_3[State_Mergemon_T_Select_Numb];
        break;
      case 3:
        Selected_Runes_Equiped_Locked = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Locked_4[State_Mergemon_T_Select_Numb];
        break;
      default:
        break;
    }


    // Tabs 0..3 map to rune types 1..4.
    Selected_Runes_Type = State_Rune_T_Top + 1;
    // Slot number 0 selects the rune equipped in the current tab's slot. Any other number is a
    // position in that type's inventory arrays.
    if (State_Rune_T_Select_Numb == 0) {
      Selected_Runes_Index = Equiped_Runes_index[State_Rune_T_Top];
      if (Selected_Runes_Index != 0) {
        Selected_Runes_Name_Int = DataTableManager.Instance.refRune[Selected_Runes_Index].R_NAME;

        Selected_Runes_Lv = Equiped_Runes_lv[State_Rune_T_Top];
        Selected_Runes_Star = Equiped_Runes_star[State_Rune_T_Top];
        Selected_Runes_Ab_Type = DataTableManager.Instance.refRune[Selected_Runes_Index].R_AB_INDEX;
        // Current and next-level values are both fetched so the upgrade popup can show the change.
        Selected_Runes_Value_Now = DataBaseScript.instance.Get_Data_Rune(Selected_Runes_Index, Selected_Runes_Lv);
        Selected_Runes_Value_Next = DataBaseScript.instance.Get_Data_Rune(Selected_Runes_Index, Selected_Runes_Lv + 1);

        Selected_Runes_Locked = Equiped_Runes_Lock[State_Rune_T_Top];
      }
      else {
        // For an empty equipped slot, the name is set to 1 and the lock is cleared. The inventory
        // branch below uses 0 for the name and leaves the lock as stored.
        Selected_Runes_Name_Int = 1;
        Selected_Runes_Lv = 0;
        Selected_Runes_Star = 0;
        Selected_Runes_Ab_Type = 0;
        Selected_Runes_Value_Now = 0;
        Selected_Runes_Value_Next = 0;

        Selected_Runes_Locked = false;
      }
    }
    else {
      // Each rune type has its own inventory arrays, chosen by tab. For an out-of-range tab, no
      // case runs, so Selected_Runes_Index, level and lock keep whatever values they had before.
      switch (State_Rune_T_Top) {
        case 0:
          Selected_Runes_Index = Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_1[State_Rune_T_Select_Numb];
          Selected_Runes_Lv = Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_1[State_Rune_T_Select_Numb];
          Selected_Runes_Locked = Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_1[State_Rune_T_Select_Numb];
          break;
        case 1:
          Selected_Runes_Index = Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_2[State_Rune_T_Select_Numb];
          Selected_Runes_Lv = Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_2[State_Rune_T_Select_Numb];
          Selected_Runes_Locked = Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_2[State_Rune_T_Select_Numb];
          break;
        case 2:
          Selected_Runes_Index = Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_3[State_Rune_T_Select_Numb];
          Selected_Runes_Lv = Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_3[State_Rune_T_Select_Numb];
          Selected_Runes_Locked = Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_3[State_Rune_T_Select_Numb];
          break;
        case 3:
          Selected_Runes_Index = Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4[State_Rune_T_Select_Numb];
          Selected_Runes_Lv = Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_4[State_Rune_T_Select_Numb];
          Selected_Runes_Locked = Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_4[State_Rune_T_Select_Numb];
          break;
        default:
          break;
      }
      // Unlike the equipped branch, star and ability type come from the reference table here,
      // because there is no cached slot array for inventory runes.
      if (Selected_Runes_Index != 0) {
        Selected_Runes_Name_Int = DataTableManager.Instance.refRune[Selected_Runes_Index].R_NAME;

        Selected_Runes_Star = DataTableManager.Instance.refRune[Selected_Runes_Index].R_STAR;
        Selected_Runes_Ab_Type = DataTableManager.Instance.refRune[Selected_Runes_Index].R_AB_INDEX;
        Selected_Runes_Value_Now = DataBaseScript.instance.Get_Data_Rune(Selected_Runes_Index, Selected_Runes_Lv);
        Selected_Runes_Value_Next = DataBaseScript.instance.Get_Data_Rune(Selected_Runes_Index, Selected_Runes_Lv + 1);
      }
      else {
        Selected_Runes_Name_Int = 0;
        Selected_Runes_Star = 0;
        Selected_Runes_Ab_Type = 0;
        Selected_Runes_Value_Now = 0;
        Selected_Runes_Value_Next = 0;
      }
    }

    // The returned pair is used as a prefix [0] and suffix [1] around the numeric value. It is
    // fetched before the empty check but only read when a rune is selected.
    string[] sAB_TYPE = DataBaseScript.instance.Get_String_Rune_FB(Selected_Runes_Ab_Type);

    // Flame colors are set even when nothing is selected; the star is then 0.
    Sprite_Selected_Rune_Flame[0].color = DataBaseScript.instance.Get_Color_By_Star(Selected_Runes_Star);
    Sprite_Selected_Rune_Flame[1].color = DataBaseScript.instance.Get_Color_By_Star(Selected_Runes_Star);

    // With no rune selected, every detail label is cleared and every action button is hidden. None
    // of the price fields are updated in this branch.
    if (Selected_Runes_Index == 0) {
      Sprite_Selected_Rune.enabled = false;
      Label_Selected_Rune_Name.text = "";
      Label_Selected_Rune_Text.text = "";
      Label_Selected_Rune_Text.gameObject.SetActive(false);
      Label_Selected_Rune_Value.text = "";

      Label_Selected_Rune_Text_popup.text = "";
      Label_Selected_Rune_Text_popup.gameObject.SetActive(false);
      Label_Selected_Rune_Value_popup.text = "";

      Rune_Selected_Rare.text = "";
      Label_Selected_Rune_Lv.text = "";
      OB_STAR_Selected_Rune.SetActive(false);
      BTN_Selected_Rune_TOLOCK.SetActive(false);
      BTN_Selected_Rune_TOUNLOCK.SetActive(false);

      BTN_Selected_Rune_UNEQUIP.SetActive(false);
      BTN_Selected_Rune_EQUIP.SetActive(false);
      BTN_Selected_Rune_EQUIPED.SetActive(false);
      BTN_Selected_Rune_SELL.SetActive(false);
      BTN_Selected_Rune_UPGRADE.SetActive(false);
      BTN_Selected_Rune_UPGRADE_POPUP.SetActive(false);
      BTN_Selected_Rune_MAX.SetActive(false);
      BTN_Selected_Rune_MAX_POPUP.SetActive(false);
    }
    else {
      Sprite_Selected_Rune.enabled = true;
      Label_Selected_Rune_Text.gameObject.SetActive(true);
      Label_Selected_Rune_Text_popup.gameObject.SetActive(true);
      // Type and star are read fresh from the table. The sprite's number argument is the ability
      // index, matching how the slot icons are built.
      int iSelected_Runes_TYPE = DataTableManager.Instance.refRune[Selected_Runes_Index].R_TYPE;
      int iSelected_Runes_STAR = DataTableManager.Instance.refRune[Selected_Runes_Index].R_STAR;

      Sprite_Selected_Rune.spriteName = DataBaseScript.instance.Get_String_Rune_Sprite_Name(iSelected_Runes_TYPE, Selected_Runes_Ab_Type, iSelected_Runes_STAR);

      Label_Selected_Rune_Name.text = "" + DataBaseScript.instance.Get_Name_Rune(Selected_Runes_Index);

      Label_Selected_Rune_Text.text = "" + DataBaseScript.instance.Get_Name_RuneAbility(Selected_Runes_Ab_Type);

      Label_Selected_Rune_Text_popup.text = "" + DataBaseScript.instance.Get_Name_RuneAbility(Selected_Runes_Ab_Type);
      Label_Selected_Rune_Value.text = sAB_TYPE[0] + "" + Selected_Runes_Value_Now + sAB_TYPE[1]; ;
      // Builds the popup text from the current value, an arrow, a color tag and the next value.
      // For example, with prefix "+", suffix "%", current 5 and next 6, it reads "+5% ->
      // [66FA33]+6%".
      Label_Selected_Rune_Value_popup.text = sAB_TYPE[0] + "" + Selected_Runes_Value_Now + sAB_TYPE[1] + " -> [66FA33]" + sAB_TYPE[0] + Selected_Runes_Value_Next + sAB_TYPE[1];
      Label_Selected_Rune_Lv.text = "+" + Selected_Runes_Lv;
      OB_STAR_Selected_Rune.SetActive(true);
      OB_STAR_Selected_Rune.SendMessage("SetStar", Selected_Runes_Star, SendMessageOptions.RequireReceiver);

      // The rarity label uses the rune's R_GRADE, which is also passed to Get_Color_By_Star for
      // its color.
      int iSelected_Runes_Rare = DataTableManager.Instance.refRune[Selected_Runes_Index].R_GRADE;

      Rune_Selected_Rare.text = "" + DataBaseScript.instance.Get_Name_Rare(iSelected_Runes_Rare);
      Rune_Selected_Rare.color = DataBaseScript.instance.Get_Color_By_Star(iSelected_Runes_Rare);

      // Prices are stored in fields as well as shown, so other handlers can charge the same
      // amounts that the labels display.
      Selected_Runes_Price_Upgrade = DataBaseScript.instance.Get_Price_Upgrade_Rune(Selected_Runes_Lv, Selected_Runes_Star);
      Selected_Runes_Price_Sell = DataBaseScript.instance.Get_Price_Sell_Rune(Selected_Runes_Lv, Selected_Runes_Star);
      Selected_Runes_Price_Unequip = DataBaseScript.instance.Get_Price_Unequip_Rune(Selected_Runes_Star);

      Label_Selected_Rune_Upgrade_Price.text = "" + DataBaseScript.instance.Get_String_Number_Gold(Selected_Runes_Price_Upgrade);
      Label_Selected_Rune_Sell_Price.text = "" + DataBaseScript.instance.Get_String_Number_Gold(Selected_Runes_Price_Sell);
      Label_Selected_Rune_Unequip_Price.text = "" + DataBaseScript.instance.Get_String_Number_Gold(Selected_Runes_Price_Unequip);

      // The success rate depends on star and current level and is shown as a whole number followed
      // by "%".
      int iRate = DataBaseScript.instance.Get_Rune_Upgrade_Persent(Selected_Runes_Star, Selected_Runes_Lv);

      Label_Selected_Rune_Upgrade_Persent.text = iRate + "%";

      // Upgrade is compared against GOLD and unequip against GEM. If funds are short, the sprite
      // is only dimmed to 0.3 alpha; the buttons stay active.
      if (GOLD >= Selected_Runes_Price_Upgrade) {
        Sprite_Selected_Rune_Upgrade.alpha = 1.0f;
      }
      else {
        Sprite_Selected_Rune_Upgrade.alpha = 0.3f;
      }


      if (GEM >= Selected_Runes_Price_Unequip) {
        Sprite_Selected_Rune_Unequip.alpha = 1.0f;
      }
      else {
        Sprite_Selected_Rune_Unequip.alpha = 0.3f;
      }


      // At or above the maximum level, both value texts are rewritten without a next value and MAX
      // buttons replace the upgrade buttons. This is why the check comes after the texts set
      // above.
      if (Selected_Runes_Lv >= DataBaseScript.instance.MAX_LV_RUNE()) {
        Label_Selected_Rune_Value.text = "[66FA33]" + sAB_TYPE[0] + Selected_Runes_Value_Now + sAB_TYPE[1];
        Label_Selected_Rune_Value_popup.text = "[66FA33]" + sAB_TYPE[0] + "" + Selected_Runes_Value_Now + sAB_TYPE[1];
        BTN_Selected_Rune_UPGRADE.SetActive(false);
        BTN_Selected_Rune_UPGRADE_POPUP.SetActive(false);
        BTN_Selected_Rune_MAX.SetActive(true);
        BTN_Selected_Rune_MAX_POPUP.SetActive(true);
      }
      else {
        BTN_Selected_Rune_UPGRADE.SetActive(true);
        BTN_Selected_Rune_UPGRADE_POPUP.SetActive(true);
        BTN_Selected_Rune_MAX.SetActive(false);
        BTN_Selected_Rune_MAX_POPUP.SetActive(false);
      }




      // An equipped rune shows EQUIPED and UNEQUIP. An inventory rune shows only EQUIP, and only
      // when the tab's slot is not locked.
      if (State_Rune_T_Select_Numb == 0) {
        if (Selected_Runes_Index == 0) {
          BTN_Selected_Rune_EQUIP.SetActive(false);
          BTN_Selected_Rune_EQUIPED.SetActive(false);
          BTN_Selected_Rune_UNEQUIP.SetActive(false);
        }
        else {
          BTN_Selected_Rune_EQUIP.SetActive(false);
          BTN_Selected_Rune_EQUIPED.SetActive(true);
          BTN_Selected_Rune_UNEQUIP.SetActive(true);
        }
      }
      else {
        BTN_Selected_Rune_EQUIPED.SetActive(false);
        BTN_Selected_Rune_UNEQUIP.SetActive(false);

        if (Selected_Runes_Equiped_Locked) {
          BTN_Selected_Rune_EQUIP.SetActive(false);
        }
        else {
          BTN_Selected_Rune_EQUIP.SetActive(true);
        }
      }

      // A locked rune cannot be sold and offers UNLOCK instead of LOCK.
      if (Selected_Runes_Locked) {
        BTN_Selected_Rune_TOLOCK.SetActive(false);
        BTN_Selected_Rune_TOUNLOCK.SetActive(true);
        BTN_Selected_Rune_SELL.SetActive(false);
      }
      else {
        BTN_Selected_Rune_TOLOCK.SetActive(true);
        BTN_Selected_Rune_TOUNLOCK.SetActive(false);


        // SELL is turned on and then off again for slot 0, so an equipped rune is never sellable
        // even when unlocked.
        BTN_Selected_Rune_SELL.SetActive(true);
        if (State_Rune_T_Select_Numb == 0) {
          BTN_Selected_Rune_SELL.SetActive(false);
        }
      }
    }

  }


  #region Team_Mergemon_System
  /// <summary>
  /// Shows all six team slots as locked, then unlocks the first Now_Max_Rare_Mergemon() slots. That
  /// count must not exceed six or the length of the slot arrays, because the second loop indexes
  /// them directly.
  /// </summary>
  void CheckUI_Team_Mergemon()
  {
    int iMax_Mm = DataBaseScript.instance.Now_Max_Rare_Mergemon();

    for (int i = 0; i < 6; i++) {
      // The lock overlay is shown and the slot collider disabled, so slots beyond the unlocked
      // count cannot be clicked.
      TEAM_OB_LOCK_[i].SetActive(true);
      TEAM_COLLIDER_LOCK_[i].enabled = false;

      TEAM_OB_LOCK_CLOSE[i].SetActive(true);
      TEAM_OB_LOCK_CLOSE_PLUS[i].SetActive(false);
    }
    for (int i = 0; i < iMax_Mm; i++) {
      TEAM_OB_LOCK_[ i].SetActive(false);
      TEAM_COLLIDER_LOCK_[ i].enabled=true;

      TEAM_OB_LOCK_CLOSE[ i].SetActive(false);
      TEAM_OB_LOCK_CLOSE_PLUS[ i].SetActive(false);

      // An unlocked slot with mergemon index 0 is empty and shows the plus marker.
      if (Index_MM_Rare[i] == 0) {
        TEAM_OB_LOCK_CLOSE_PLUS[ i].SetActive(true);
      }
    }
  }



  /// <summary>
  /// State_Skin_T_Select_Numb indexes refSkin, Trainer_Have and Trainer_Bool directly, so it must
  /// be a valid index for all three.
  /// </summary>
  void CheckUI_Skin()
  {
    int iForNameSend = DataTableManager.Instance.refSkin[State_Skin_T_Select_Numb].B_NAME;

    Label_Selected_Skin_Name.text = "" + DataTableManager.Instance.GetData_Name(iForNameSend);
    // Skin number 5 is shown as "No.5".
    Label_Selected_Skin_No.text = "No." + State_Skin_T_Select_Numb;
    Label_Selected_Skin_Num.text = "" + Singleton<DataManager>.Instance.gameData.Trainer_Have[State_Skin_T_Select_Numb];
    // A count below 1 leaves the count label blank instead of showing 0.
    if (Singleton<DataManager>.Instance.gameData.Trainer_Have[State_Skin_T_Select_Numb] < 1) {
      Label_Selected_Skin_Num.text = "";
    }

    // The icon sprite is named from the skin number, so skin 5 uses "c_5". The color is reset to
    // white before the lock check may turn it black.
    Sprite_Selected_Skin_Icon.spriteName = "c_" + State_Skin_T_Select_Numb;
    Sprite_Selected_Skin_Icon.color = Color.white;

    int iRare = DataTableManager.Instance.refSkin[State_Skin_T_Select_Numb].B_STAR;

    Sprite_Selected_Skin_Flame[0].color = DataBaseScript.instance.Get_Color_By_Star(iRare);
    Sprite_Selected_Skin_Flame[1].color = DataBaseScript.instance.Get_Color_By_Star(iRare);

    Label_Selected_Skin_Name.color = DataBaseScript.instance.Get_Color_By_Star(iRare);

    Ob_Selected_Skin_Star.SendMessage("SetStar", iRare, SendMessageOptions.RequireReceiver);

    // Three states: currently selected shows EQUIPPED, owned (Trainer_Bool true) shows EQUIP, and
    // otherwise the button shows LOCKED with a black silhouette icon and the lock overlay.
    if (State_Skin_T_Select_Numb == Singleton<DataManager>.Instance.gameData.Selected_Trainer)
    {
      BTN_OB_SKIN_SELECTED_EQUIP.SetActive(false);
      BTN_OB_SKIN_SELECTED_EQUIPPED.SetActive(true);
      BTN_OB_SKIN_SELECTED_LOCKED.SetActive(false);
      Ob_Selected_Skin_Lock.SetActive(false);
    }
    else
    {
      BTN_OB_SKIN_SELECTED_EQUIPPED.SetActive(false);
      if(Singleton<DataManager>.Instance.gameData.Trainer_Bool[State_Skin_T_Select_Numb])
      {
        BTN_OB_SKIN_SELECTED_EQUIP.SetActive(true);
        BTN_OB_SKIN_SELECTED_LOCKED.SetActive(false);
        Ob_Selected_Skin_Lock.SetActive(false);
      }
      else
      {
        BTN_OB_SKIN_SELECTED_EQUIP.SetActive(false);
        BTN_OB_SKIN_SELECTED_LOCKED.SetActive(true);
        Sprite_Selected_Skin_Icon.color = Color.black;
        Ob_Selected_Skin_Lock.SetActive(true);
      }
    }




    int iSaveB_Type = DataTableManager.Instance.refSkin[State_Skin_T_Select_Numb].B_TYPE;
    int iSaveB_Dam = DataTableManager.Instance.refSkin[State_Skin_T_Select_Numb].B_DAMAGE;
    float fSaveB_Reload = DataTableManager.Instance.refSkin[State_Skin_T_Select_Numb].B_RELOAD_TIME;
    float fSaveB_Cri_per = DataTableManager.Instance.refSkin[State_Skin_T_Select_Numb].B_CRI_PER;
    float fSaveB_Cri_Dam = DataTableManager.Instance.refSkin[State_Skin_T_Select_Numb].B_CRI_DAM;
    float fSaveB_Double_Per = DataTableManager.Instance.refSkin[State_Skin_T_Select_Numb].B_DOUBLE_PER;
    int iSaveB_Sp = DataTableManager.Instance.refSkin[State_Skin_T_Select_Numb].B_SP_INDEX;
    int iSaveB_Sp_Val = DataTableManager.Instance.refSkin[State_Skin_T_Select_Numb].B_SP_VALUE;
    // Base damage comes from trainer skill value 1, and the skin's bonus is appended as a
    // percentage. For example, base 10 with bonus 20 reads "10[99FF66] + 20%".
    float fBase_Dam = DataBaseScript.instance.Get_Trainer_Skill_Val(1); ;

    // Every stat label starts gray, except damage, which stays white. Each of reload, critical
    // chance, critical damage and double chance turns green when its value is above zero.
    LB_Selected_Bullet_Type.color = Color.gray;
    LB_Selected_Bullet_Dam.color = Color.white;
    LB_Selected_Bullet_ReloadTime.color = Color.gray;
    LB_Selected_Bullet_Cri_Per.color = Color.gray;
    LB_Selected_Bullet_Cri_Dam.color = Color.gray;
    LB_Selected_Bullet_Double_Per.color = Color.gray;
    LB_Selected_Bullet_Speacial_val.color = Color.gray;

    LB_Selected_Bullet_Type.text = "type = " + iSaveB_Type;
    LB_Selected_Bullet_Dam.text = fBase_Dam + "[99FF66] + " + iSaveB_Dam + "%";
    LB_Selected_Bullet_ReloadTime.text = "" + fSaveB_Reload + " Sec";
    LB_Selected_Bullet_Cri_Per.text = "+" + fSaveB_Cri_per + "%";
    LB_Selected_Bullet_Cri_Dam.text = "+" + fSaveB_Cri_Dam + "%";
    LB_Selected_Bullet_Double_Per.text = "+" + fSaveB_Double_Per + "%";
    if (fSaveB_Reload > 0) { LB_Selected_Bullet_ReloadTime.color = Color.green; }
    if (fSaveB_Cri_per > 0) { LB_Selected_Bullet_Cri_Per.color = Color.green; }
    if (fSaveB_Cri_Dam > 0) { LB_Selected_Bullet_Cri_Dam.color = Color.green; }
    if (fSaveB_Double_Per > 0) { LB_Selected_Bullet_Double_Per.color = Color.green; }
    // A special index of 0 means no special effect, so its name label is hidden and the value
    // cleared.
    if (iSaveB_Sp == 0) {
      LB_Selected_Bullet_Speacial_Name.gameObject.SetActive(false);
      LB_Selected_Bullet_Speacial_val.text = "";
    }
    else {
      LB_Selected_Bullet_Speacial_Name.gameObject.SetActive(true);
      LB_Selected_Bullet_Speacial_val.text = "" + DataBaseScript.instance.Get_String_Sp_Name(iSaveB_Sp);
      LB_Selected_Bullet_Speacial_val.color = Color.green;
    }
  }

  #endregion



  /// <summary>
  /// Draws the six team slots of the collapsed team view from Index_MM_Rare. A filled slot gets its
  /// sprite and rarity-colored frames; an empty one gets a hidden sprite and gray frames.
  /// </summary>
  public void CheckUI_Mergemon_CloseUI()
  {
    for (int i = 0; i < 6; i++) {
      int iTeamMMIndex = Index_MM_Rare[i];
      // The grade is read before the empty check, so MergeMon_Grade must contain index 0 for empty
      // slots as well.
      int iMmGrade = Singleton<DataManager>.Instance.gameData.MergeMon_Grade[iTeamMMIndex];
      int iMmRare = 0;

      if (iTeamMMIndex != 0) {
        // The frame color comes from the table rarity MM_RARE, and the sprite comes from the saved
        // grade.
        iMmRare = DataTableManager.Instance.refMergemon[iTeamMMIndex].MM_RARE;
        TEAM_SPRITE_MERGEMON_CLOSE[i].enabled = true;
        TEAM_SPRITE_MERGEMON_CLOSE[i].spriteName = DataBaseScript.instance.Get_String_Mergemon_Sprite_Name(iTeamMMIndex, iMmGrade);
        TEAM_SPRITE_MERGEMON_CLOSE[i].color = Color.white;
        TEAM_SPRITE_FLAME_CLOSE[i].color = DataBaseScript.instance.Get_Color_By_Star(iMmRare);
        TEAM_SPRITE_FLAME_ROUND_CLOSE[i].color = DataBaseScript.instance.Get_Color_By_Star(iMmRare);
      }
      else {
        // Empty slots still get the "mm_0" sprite name and white color, so the sprite is in a
        // known state when a later refresh enables it.
        TEAM_SPRITE_MERGEMON_CLOSE[i].enabled = false;
        TEAM_SPRITE_MERGEMON_CLOSE[i].spriteName = "mm_0";
        TEAM_SPRITE_MERGEMON_CLOSE[i].color = Color.white;
        TEAM_SPRITE_FLAME_CLOSE[i].color = Color.gray;
        TEAM_SPRITE_FLAME_ROUND_CLOSE[i].color = Color.gray;
      }
    }

  }
}
