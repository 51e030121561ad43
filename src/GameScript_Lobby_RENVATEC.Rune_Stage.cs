/*
 * Handles the lobby's player actions. It claims trainer book gems, turns spare monsters into
 * soulstones, and manages the four rune types: equip, unequip, upgrade, sell, lock and unlock. It
 * also takes monsters from the warehouse and rare eggs, starts game modes, pays the stage reset
 * reward, opens tutorial pages and fills the 4-skin mix. Most actions follow the same order:
 * change Singleton<DataManager>.Instance.gameData and the lobby's currency fields, call
 * PlayerData_Save, then redraw with SetUI and play a click or effect. Rune data lives in parallel
 * Index, Lv and Locked arrays per type. An index of 0 means an empty place or slot.
 * State_Rune_T_Select_Numb 0 points at the worn rune rather than the inventory.
 */
using UnityEngine;

public partial class GameScript_Lobby_RENVATEC
{
/// <summary>
/// Adds the gem reward of trainer book entry index_ to GEM, marks that entry as claimed, saves,
/// redraws, and shows the amount with a click sound and a UI effect.
/// </summary>
private void togetgem_book_skin(int index_)
{
    int gem = DataBaseScript.instance.Get_Gem_Book_by_Trainer_index(index_);
    
    GEM += gem;
    
    // This method does not read the claimed flag itself, so whatever calls it decides whether the
    // entry is still open.
    Singleton<DataManager>.Instance.gameData.Trainer_Book_Reward[index_] = true;
    
    // The new GEM total and the claim flag are saved before the lobby is redrawn, and the "+gem"
    // message then shows the amount just added.
    PlayerData_Save();
    
    SetUI();
    
    EffectManager.instance.SystemMessage_Gem("+"+gem, 0);
    
    EffectManager_Click.instance.AudioPlay_Click(0);

    UIEF_W_Script.instance.Make_UI_Effect(0);
}
/// <summary>
/// Converts one owned copy of the monster selected in the book into soulstones, by that monster's
/// rarity.
/// </summary>
private void toconversion()
{
    // Nothing happens when no copy is owned, so the count never goes below zero here.
    if(Singleton<DataManager>.Instance.gameData.MergeMon_Have[Selected_Mergemon_Book_Index] > 0)
    {
        // The rarity comes from the monster table row with the same index as the owned-count
        // array. The soulstone amount for that rarity comes from DataBaseScript.
        int mm_rare = DataTableManager.Instance.refMergemon[Selected_Mergemon_Book_Index].MM_RARE;

        int soul = DataBaseScript.instance.Get_Soul_By_Rare(mm_rare);
        
        // Exactly one copy is spent per call, whatever the owned count.
        Singleton<DataManager>.Instance.gameData.MergeMon_Have[Selected_Mergemon_Book_Index]--;
        
        SOULSTONE += soul;
        
        PlayerData_Save();
        
        SetUI();

        UIEF_W_Script.instance.Make_UI_Effect(0);

        EffectManager_Click.instance.AudioPlay_Click(0);

        EffectManager.instance.SystemMessage_Soulstone("+"+soul, 0);
    }
}
/// <summary>
/// Moves the rune that the selected monster (State_Mergemon_T_Select_Numb) wears in slot type_ into
/// inventory place 1. The slot is then cleared. A type_ outside 0 to 3 matches no case and changes
/// nothing.
/// </summary>
private void Unequip_Rune(int type_)
{
    switch(type_)
    {
    case 0:
        // Shifts every inventory entry one place toward the end, walking from the last place down
        // to place 1 so that no entry is read after being overwritten. With five places, [4]=[3],
        // [3]=[2], [2]=[1], [1]=[0], and the entry that was in the last place is overwritten.
        // Place 0 keeps its value.
        for(int i=Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_1.Length - 1;i>0;i--)
        {
            Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_1[i] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_1[i-1];
            Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_1[i] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_1[i-1];
            Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_1[i] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_1[i-1];
        }
        
        // Place 1 receives the worn rune's index, level and lock flag, replacing the copy of place
        // 0 that the loop left there.
        Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_1[1] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_1[State_Mergemon_T_Select_Numb];
        Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_1[1] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Lv_1[State_Mergemon_T_Select_Numb];
        Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_1[1] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Locked_1[State_Mergemon_T_Select_Numb];
        
        // Index 0 marks an empty slot; toequip_rune reads a nonzero value as "already wearing a
        // rune".
        Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_1[State_Mergemon_T_Select_Numb] = 0;
        Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Lv_1[State_Mergemon_T_Select_Numb] = 0;
        Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Locked_1[State_Mergemon_T_Select_Numb] = false;
        break;
    // The same steps as case 0, on the type 2 inventory and slot arrays.
    case 1:
        for(int i=Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_2.Length - 1;i>0;i--)
        {
            Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_2[i] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_2[i-1];
            Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_2[i] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_2[i-1];
            Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_2[i] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_2[i-1];
        }
        
        Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_2[1] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_2[State_Mergemon_T_Select_Numb];
        Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_2[1] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Lv_2[State_Mergemon_T_Select_Numb];
        Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_2[1] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Locked_2[State_Mergemon_T_Select_Numb];
        
        Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_2[State_Mergemon_T_Select_Numb] = 0;
        Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Lv_2[State_Mergemon_T_Select_Numb] = 0;
        Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Locked_2[State_Mergemon_T_Select_Numb] = false;
        break;
    // The same steps as case 0, on the type 3 arrays.
    case 2:
        for(int i=Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_3.Length - 1;i>0;i--)
        {
            Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_3[i] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_3[i-1];
            Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_3[i] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_3[i-1];
            Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_3[i] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_3[i-1];
        }
        
        Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_3[1] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_3[State_Mergemon_T_Select_Numb];
        Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_3[1] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Lv_3[State_Mergemon_T_Select_Numb];
        Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_3[1] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Locked_3[State_Mergemon_T_Select_Numb];
        
        Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_3[State_Mergemon_T_Select_Numb] = 0;
        Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Lv_3[State_Mergemon_T_Select_Numb] = 0;
        Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Locked_3[State_Mergemon_T_Select_Numb] = false;
        break;
    // The same steps as case 0, on the type 4 arrays.
    case 3:
        for(int i=Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4.Length - 1;i>0;i--)
        {
            Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4[i] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4[i-1];
            Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_4[i] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_4[i-1];
            Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_4[i] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_4[i-1];
        }
        
        Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4[1] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_4[State_Mergemon_T_Select_Numb];
        Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_4[1] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Lv_4[State_Mergemon_T_Select_Numb];
        Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_4[1] = Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Locked_4[State_Mergemon_T_Select_Numb];
        
        Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_4[State_Mergemon_T_Select_Numb] = 0;
        Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Lv_4[State_Mergemon_T_Select_Numb] = 0;
        Singleton<DataManager>.Instance.gameData.Mergemon_Rune_Equiped_Locked_4[State_Mergemon_T_Select_Numb] = false;
        break;
    }
}
/// <summary>
/// Removes inventory place inven_numb_ of rune type type_ and closes the gap. A type_ outside 0 to
/// 3 changes nothing.
/// </summary>
private void Delete_Rune(int type_, int inven_numb_)
{
    switch(type_)
    {
        case 0:
            // Each later entry moves one place toward the front. With five places and inven_numb_
            // 2: [2]=[3], [3]=[4]. If inven_numb_ is the last place, the loop does not run.
            for(int i=inven_numb_;i<Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_1.Length -1; i++)
            {
                Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_1[i] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_1[i+1];
                Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_1[i] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_1[i+1];
                Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_1[i] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_1[i+1];
            }
            // The last place is emptied after the shift, so the inventory keeps its length and
            // empties gather at the end. The Index array's length is used for all three arrays, so
            // they must be equally long.
            Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_1[Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_1.Length - 1] = 0;
            Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_1[Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_1.Length - 1] = 0;
            Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_1[Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_1.Length - 1] = false;
            break;
        // The same steps as case 0, on the type 2 inventory arrays.
        case 1:
            for(int i=inven_numb_;i<Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_2.Length -1; i++)
            {
                Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_2[i] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_2[i+1];
                Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_2[i] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_2[i+1];
                Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_2[i] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_2[i+1];
            }
            Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_2[Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_2.Length - 1] = 0;
            Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_2[Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_2.Length - 1] = 0;
            Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_2[Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_2.Length - 1] = false;
            break;
        // The same steps as case 0, on the type 3 inventory arrays.
        case 2:
            for(int i=inven_numb_;i<Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_3.Length -1; i++)
            {
                Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_3[i] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_3[i+1];
                Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_3[i] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_3[i+1];
                Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_3[i] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_3[i+1];
            }
            Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_3[Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_3.Length - 1] = 0;
            Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_3[Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_3.Length - 1] = 0;
            Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_3[Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_3.Length - 1] = false;
            break;
        // The same steps as case 0, on the type 4 inventory arrays.
        case 3:
            for(int i=inven_numb_;i<Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4.Length -1; i++)
            {
                Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4[i] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4[i+1];
                Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_4[i] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_4[i+1];
                Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_4[i] = Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_4[i+1];
            }
            Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4[Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4.Length - 1] = 0;
            Singleton<DataManager>.Instance.gameData.Inven_Rune_Lv_Type_4[Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4.Length - 1] = 0;
            Singleton<DataManager>.Instance.gameData.Inven_Rune_Locked_Type_4[Singleton<DataManager>.Instance.gameData.Inven_Rune_Index_Type_4.Length - 1] = false;
            break;
    }
}
/// <summary>
/// The save's Index, Lv and Locked arrays of rune type type_ (0 to 3), the ones Unequip_Rune and
/// Delete_Rune name case by case: the monsters' slots (Mergemon_Rune_Equiped_*) when equiped_, else
/// the inventory (Inven_Rune_*).
/// </summary>
public void Get_Rune_Arrays(int type_, bool equiped_, out int[] index_, out int[] lv_, out bool[] locked_)
{
    // Each branch builds a four-entry array of arrays and takes entry type_. A type_ outside 0 to
    // 3 therefore throws IndexOutOfRangeException, where Unequip_Rune and Delete_Rune would
    // quietly do nothing. The out arrays are the save's own array objects, so writes into them
    // change gameData directly.
    DataManager.GameData data_ = Singleton<DataManager>.Instance.gameData;
    if(equiped_)
    {
        index_ = new int[][] { data_.Mergemon_Rune_Equiped_1, data_.Mergemon_Rune_Equiped_2, data_.Mergemon_Rune_Equiped_3, data_.Mergemon_Rune_Equiped_4 }[type_];
        lv_ = new int[][] { data_.Mergemon_Rune_Equiped_Lv_1, data_.Mergemon_Rune_Equiped_Lv_2, data_.Mergemon_Rune_Equiped_Lv_3, data_.Mergemon_Rune_Equiped_Lv_4 }[type_];
        locked_ = new bool[][] { data_.Mergemon_Rune_Equiped_Locked_1, data_.Mergemon_Rune_Equiped_Locked_2, data_.Mergemon_Rune_Equiped_Locked_3, data_.Mergemon_Rune_Equiped_Locked_4 }[type_];
    }
    else
    {
        index_ = new int[][] { data_.Inven_Rune_Index_Type_1, data_.Inven_Rune_Index_Type_2, data_.Inven_Rune_Index_Type_3, data_.Inven_Rune_Index_Type_4 }[type_];
        lv_ = new int[][] { data_.Inven_Rune_Lv_Type_1, data_.Inven_Rune_Lv_Type_2, data_.Inven_Rune_Lv_Type_3, data_.Inven_Rune_Lv_Type_4 }[type_];
        locked_ = new bool[][] { data_.Inven_Rune_Locked_Type_1, data_.Inven_Rune_Locked_Type_2, data_.Inven_Rune_Locked_Type_3, data_.Inven_Rune_Locked_Type_4 }[type_];
    }
}
/// <summary>
/// Where the picked rune lies, as CheckUI_Rune reads it: State_Rune_T_Select_Numb 0 is the rune the
/// selected monster wears in slot State_Rune_T_Top, any other value that place of the inventory.
/// </summary>
private int Get_Selected_Rune_Place(out int[] lv_, out bool[] locked_)
{
    int[] index_;
    // The index array is fetched only to fill the out parameter and is then dropped. Callers
    // change just the level or the lock flag.
    Get_Rune_Arrays(State_Rune_T_Top, State_Rune_T_Select_Numb == 0, out index_, out lv_, out locked_);
    // For a worn rune, the place in the slot arrays is the monster's own number. For an inventory
    // rune, it is the selected place itself.
    if(State_Rune_T_Select_Numb == 0)
        return State_Mergemon_T_Select_Numb;
    return State_Rune_T_Select_Numb;
}
/// <summary>
/// The monster screen's rune tab (State_Mergemon_T_Top 4) for the selected monster, on the rune it
/// wears of the last picked type.
/// </summary>
private void torune_mmr()
{
    // The selection goes back to the worn rune and the popup back to 0. State_Rune_T_Top is kept,
    // so the tab reopens on the last rune type.
    State_Mergemon_T_Top = 4;
    State_Rune_T_Select_Numb = 0;
    State_Rune_T_Select_Popup = 0;
    SetUI();
    // SetUI_Rune_Inven_Onoff runs after SetUI with the current type, as in every rune action in
    // this file.
    SetUI_Rune_Inven_Onoff(State_Rune_T_Top);
    EffectManager_Click.instance.AudioPlay_Click(0);
}
/// <summary>
/// A rune type tab (0 to 3): its inventory, and the rune the monster wears of that type.
/// </summary>
private void torune_type(int type_)
{
    // Changing the type resets the selection to 0, because a place chosen in another type's
    // inventory would point at a different rune.
    State_Rune_T_Top = type_;
    State_Rune_T_Select_Numb = 0;
    SetUI();
    SetUI_Rune_Inven_Onoff(State_Rune_T_Top);
    EffectManager_Click.instance.AudioPlay_Click(0);
}
/// <summary>
/// A place of the open rune inventory (Btn_Rune_Inven), or 0 for the rune the monster wears.
/// </summary>
public void Select_Rune_Inven(int numb_)
{
    // Only the rune panel is redrawn, through SetUI_Just_Rune, because selecting a place changes
    // no saved data.
    State_Rune_T_Select_Numb = numb_;
    SetUI_Just_Rune();
    EffectManager_Click.instance.AudioPlay_Click(0);
}
/// <summary>
/// Which rune popup shows (an index into UI_INVEN_RUNE_POPUP), such as the upgrade popup that holds
/// BTN_Selected_Rune_UPGRADE_POPUP.
/// </summary>
public void Select_Rune_Popup(int numb_)
{
    // As with Select_Rune_Inven, only the rune panel is redrawn.
    State_Rune_T_Select_Popup = numb_;
    SetUI_Just_Rune();
    EffectManager_Click.instance.AudioPlay_Click(0);
}
/// <summary>
/// Puts the picked inventory rune on the selected monster. A rune it already wears of that type
/// goes back to the inventory first, at place 1, so the picked one moves one place on before it
/// leaves the inventory.
/// </summary>
private void toequip_rune()
{
    int[] inven_, inven_lv_, equiped_, equiped_lv_;
    bool[] inven_locked_, equiped_locked_;
    // Both the inventory arrays and the slot arrays of the open type are fetched as references
    // into the save, so the writes below land in gameData.
    Get_Rune_Arrays(State_Rune_T_Top, false, out inven_, out inven_lv_, out inven_locked_);
    Get_Rune_Arrays(State_Rune_T_Top, true, out equiped_, out equiped_lv_, out equiped_locked_);
    int numb_ = State_Rune_T_Select_Numb;
    // The picked rune's values are read before Unequip_Rune and Delete_Rune shift the inventory,
    // since afterwards place numb_ may hold another rune.
    int index_ = inven_[numb_];
    int lv_ = inven_lv_[numb_];
    bool locked_ = inven_locked_[numb_];

    // A nonzero index in the monster's slot means it already wears a rune of this type.
    if(equiped_[State_Mergemon_T_Select_Numb] != 0)
    {
        Unequip_Rune(State_Rune_T_Top);
        // Unequip_Rune inserts the worn rune at place 1 and pushes everything from there back by
        // one. For example, a rune picked at place 3 sits at place 4 afterwards, so numb_ is
        // raised to delete the right entry.
        numb_++;
    }
    // Removing the picked rune closes its gap; with no rune worn, numb_ is still the original
    // place.
    Delete_Rune(State_Rune_T_Top, numb_);

    // The picked rune's saved index, level and lock flag go into the monster's slot through the
    // references fetched above.
    equiped_[State_Mergemon_T_Select_Numb] = index_;
    equiped_lv_[State_Mergemon_T_Select_Numb] = lv_;
    equiped_locked_[State_Mergemon_T_Select_Numb] = locked_;
    // The panel goes on to the rune now worn.
    State_Rune_T_Select_Numb = 0;

    PlayerData_Save();
    SetUI();
    SetUI_Rune_Inven_Onoff(State_Rune_T_Top);
    EffectManager_Click.instance.AudioPlay_Click(0);
}
/// <summary>
/// Takes the worn rune of the open type back into the inventory for its price in gems. Low gems
/// only dim the button (CheckUI_Rune), so they are checked here.
/// </summary>
private void tounequip_rune()
{
    // Nothing happens, not even a sound, when GEM is below the unequip price.
    if(GEM >= Selected_Runes_Price_Unequip)
    {
        GEM -= Selected_Runes_Price_Unequip;
        // The gem cost is taken before the rune moves. Both changes are saved together by the
        // PlayerData_Save call that follows.
        Unequip_Rune(State_Rune_T_Top);

        PlayerData_Save();
        SetUI();
        SetUI_Rune_Inven_Onoff(State_Rune_T_Top);
        EffectManager_Click.instance.AudioPlay_Click(0);
    }
}
/// <summary>
/// One try to raise the picked rune a level, for the upgrade gold, which is spent either way; it
/// succeeds with the chance shown (Get_Rune_Upgrade_Persent). Low gold only dims the button
/// (CheckUI_Rune), so it is checked here.
/// </summary>
private void toupgrade_rune()
{
    // Nothing happens when GOLD is below the upgrade price.
    if(GOLD >= Selected_Runes_Price_Upgrade)
    {
        GOLD -= Selected_Runes_Price_Upgrade;
        // A return value of 1 counts as success. The chance depends on the rune's star and current
        // level as held in Selected_Runes_Star and Selected_Runes_Lv.
        if(DataBaseScript.instance.Get_Success_Rune_Upgrade(Selected_Runes_Star, Selected_Runes_Lv) == 1)
        {
            int[] lv_;
            bool[] locked_;
            // The level rises in whichever array holds the picked rune: the monster's slot when
            // the selection is 0, otherwise the inventory place.
            int place_ = Get_Selected_Rune_Place(out lv_, out locked_);
            lv_[place_]++;
            // Only successful upgrades add to the save's rune level-up counter.
            Singleton<DataManager>.Instance.gameData.Infor_Rune_Lvup++;

            EffectManager.instance.AudioPlay_Success(0);
            UIEF_W_Script.instance.Make_UI_Effect(0);
        }
        else
        {
            // A failed try plays only the ordinary click, with no success sound or effect.
            EffectManager_Click.instance.AudioPlay_Click(0);
        }

        // The save runs on both outcomes, because the gold was spent either way.
        PlayerData_Save();
        SetUI();
        SetUI_Rune_Inven_Onoff(State_Rune_T_Top);
    }
}
/// <summary>
/// Sells the picked inventory rune for its price in gold.
/// </summary>
private void tosell_rune()
{
    // The sell price is added as it stands and is not worked out here, so
    // Selected_Runes_Price_Sell must already belong to the picked rune. The inventory shift
    // happens after it.
    GOLD += Selected_Runes_Price_Sell;
    Delete_Rune(State_Rune_T_Top, State_Rune_T_Select_Numb);

    PlayerData_Save();
    SetUI();
    SetUI_Rune_Inven_Onoff(State_Rune_T_Top);
    EffectManager_Click.instance.AudioPlay_Click(0);
}
/// <summary>
/// Sets the lock flag of the picked rune, worn or in the inventory, then saves and redraws. Locking
/// an already locked rune leaves it unchanged.
/// </summary>
private void tolock_rune()
{
    int[] lv_;
    bool[] locked_;
    int place_ = Get_Selected_Rune_Place(out lv_, out locked_);
    locked_[place_] = true;

    PlayerData_Save();
    SetUI();
    SetUI_Rune_Inven_Onoff(State_Rune_T_Top);
    EffectManager_Click.instance.AudioPlay_Click(0);
}
/// <summary>
/// Clears the lock flag of the picked rune, worn or in the inventory, then saves and redraws.
/// </summary>
private void tounlock_rune()
{
    int[] lv_;
    bool[] locked_;
    int place_ = Get_Selected_Rune_Place(out lv_, out locked_);
    locked_[place_] = false;

    PlayerData_Save();
    SetUI();
    SetUI_Rune_Inven_Onoff(State_Rune_T_Top);
    EffectManager_Click.instance.AudioPlay_Click(0);
}
/// <summary>
/// Takes one stored monster of index index_ out of the warehouse and makes it directly on the
/// board, if Can_Possible_Make allows it.
/// </summary>
public void towarehouse_get(int index_)
{
    if(Singleton<DataManager>.Instance.gameData.MergeMon_Warehouse[index_] > 0)
    {
        // When Can_Possible_Make returns false, the warehouse count is left untouched. The UI
        // closes and a red message is built from language entries 214 and 215.
        if(Can_Possible_Make())
        {
            UIEF_W_Script.instance.Make_UI_Effect(0);
            
            int no = index_;
            
            // The warehouse count drops before Make_Merge_Mon_Direct_Tier runs with that same
            // index, and the save follows.
            Singleton<DataManager>.Instance.gameData.MergeMon_Warehouse[index_]--;
            
            instance.Make_Merge_Mon_Direct_Tier(no);
            
            instance.PlayerData_Save();

            instance.SetUI();
        }
        else
        {
            CloseUI();
            string message = DataTableManager.Instance.GetLanguageData(214) + " (" + DataTableManager.Instance.GetLanguageData(215) + ")";

            UIEF_W_Script.instance.TextUP(message,Color.red);
        }
    }
}
/// <summary>
/// Opens one rare egg of kind index_ and adds the monster it draws to the collection.
/// </summary>
public void towarehouse_get_rare(int index_)
{
    if(RARE_EGG[index_] > 0)
    {
        UIEF_W_Script.instance.Make_UI_Effect(0);
        
        int rare = 1;

        // Kind 0 draws a rarity at random. Kinds 1 to 5 give rarity 1 to 5. Any other kind keeps
        // the starting value of 1.
        switch(index_)
        {
        case 0:
            // Random.Range with int arguments leaves out the upper bound, so this yields 1, 2 or
            // 3.
            rare = UnityEngine.Random.Range (1, 4);
            break;
        case 1:
            rare = 1;
            break;
        case 2:
            rare = 2;
            break;
        case 3:
            rare = 3;
            break;
        case 4:
            rare = 4;
            break;
        case 5:
            rare = 5;
            break;
        }
    
        // The monster number comes from a rarity drawn by Draw_Rare_Normal together with the
        // rarity chosen above.
        int no = DataBaseScript.instance.Get_Index_Draw_Mergemon_With_Type(DataBaseScript.instance.Draw_Rare_Normal(), rare);
        
        RARE_EGG[index_]--;
        
        // A monster not yet unlocked becomes unlocked at grade 1. One already unlocked instead
        // adds a copy to the owned count, the same count toconversion spends.
        if(!Singleton<DataManager>.Instance.gameData.MergeMon_Bool[no])
        {
            Singleton<DataManager>.Instance.gameData.MergeMon_Bool[no] = true;
            Singleton<DataManager>.Instance.gameData.MergeMon_Grade[no] = 1;
        }
        else
            Singleton<DataManager>.Instance.gameData.MergeMon_Have[no]++;
        
        instance.PlayerData_Save();
        
        instance.SetUI();

        instance.CloseUI ();

        // A new instance of the egg-hatch effect object is created after the UI closes.
        GameObject newob = (GameObject)Instantiate(EffectManager.instance.OB_GET_Mergemon_With_Egg);

        // The effect receives a two-value array: the monster number and 1.
        int[] inttem = new int[2];

        inttem[0] = no;
        inttem[1] = 1;

        // SendMessage with DontRequireReceiver raises no error if no component on the new object
        // handles GetMergemonData.
        newob.SendMessage("GetMergemonData", inttem,SendMessageOptions.DontRequireReceiver);

        // A cloud save runs only while the player is signed in to Play Games Services. The local
        // save above runs in every case.
        if(Prime31.PlayGameServices.isSignedIn())
        {
            Singleton<DataManager>.Instance.SaveData_Cloud();
        }
    }
}
/// <summary>
/// Switches to shop tab 1, item shop page 1, where tickets are sold.
/// </summary>
private void toticket()
{
    State_UI = 3;
    State_UI_SHOP = 1;
    State_UI_SHOP_2_ITEMSHOP = 1;
    SetUI();
    EffectManager_Click.instance.AudioPlay_Click(0);
}
/// <summary>
/// Starts mode 0 on the given stage, but only while ticket 0 is above zero. The ticket count is not
/// changed here.
/// </summary>
private void togo_explore(int stage_numb_)
{
    if(Ticket[0] > 0)
    {
        PlayerData_Save();
        
        // The game scene learns the mode and stage only through these PlayerPrefs keys, so they
        // must be set before the loading scene starts.
        PlayerPrefs.SetInt("MODE",0);
        
        PlayerPrefs.SetInt("STAGE_NUMB", stage_numb_);
        
        Application.LoadLevel("4_Loading_togame");
    }
}
/// <summary>
/// Starts mode 1 on the given stage when ticket 1 is above zero and Check_Rune_Inven_Empty returns
/// true.
/// </summary>
private void togo_golem(int stage_numb_)
{
    if(Ticket[1] > 0)
    {
        if(DataBaseScript.instance.Check_Rune_Inven_Empty())
        {
            PlayerData_Save();
        
            PlayerPrefs.SetInt("MODE",1);
            
            PlayerPrefs.SetInt("STAGE_NUMB",stage_numb_);
            
            Application.LoadLevel ("4_Loading_togame");
        }
        else
        {
            // The failure path shows the same 214/215 message as towarehouse_get.
            CloseUI();
            string message = DataTableManager.Instance.GetLanguageData(214) + " (" + DataTableManager.Instance.GetLanguageData(215) + ")";

            UIEF_W_Script.instance.TextUP(message,Color.red);
        }
    }
}
/// <summary>
/// Starts mode 2 on the given stage, with ticket 2 and the same rune inventory check as togo_golem.
/// </summary>
private void togo_nazaric(int stage_numb_)
{
    if(Ticket[2] > 0)
    {
        if(DataBaseScript.instance.Check_Rune_Inven_Empty())
        {
            PlayerData_Save();
        
            PlayerPrefs.SetInt("MODE",2);
        
            PlayerPrefs.SetInt("STAGE_NUMB",stage_numb_);
        
            Application.LoadLevel ("4_Loading_togame");
        }
        else
        {
            CloseUI();
            string message = DataTableManager.Instance.GetLanguageData(214) + " (" + DataTableManager.Instance.GetLanguageData(215) + ")";

            UIEF_W_Script.instance.TextUP(message,Color.red);
        }
    }
}
/// <summary>
/// Starts mode 3 on the given stage. It checks no ticket and calls no PlayerData_Save before
/// loading.
/// </summary>
private void togo_event(int stage_numb_)
{
    PlayerPrefs.SetInt("MODE",3);
    PlayerPrefs.SetInt("STAGE_NUMB",stage_numb_);
    Application.LoadLevel ("4_Loading_togame");
}
/// <summary>
/// Starts mode 4 at the stage currently chosen for the selected difficulty,
/// State_UI_BATTLE_5_MIDDLE, when the tower ticket count is above zero.
/// </summary>
private void togo_tower()
{
    if(Ticket_Tower > 0)
    {
        PlayerData_Save();
        
        // NowStage_Tower keeps one stage number per difficulty. The scene receives that stage as
        // STAGE_NUMB and the difficulty as STAGE_DIFFICULT.
        int numb_ = NowStage_Tower[State_UI_BATTLE_5_MIDDLE];
        
        int numb_2 = State_UI_BATTLE_5_MIDDLE;
        
        PlayerPrefs.SetInt("MODE",4);
        
        PlayerPrefs.SetInt("STAGE_NUMB",numb_);
        PlayerPrefs.SetInt("STAGE_DIFFICULT",numb_2);
        
        Application.LoadLevel ("4_Loading_togame");
    }
}
/// <summary>
/// Steps the tower stage of the current difficulty up by one and redraws the tower page. No bound
/// is checked in this method.
/// </summary>
private void toright_tower()
{
    NowStage_Tower[State_UI_BATTLE_5_MIDDLE]++;
    
    SetUI_Battle_Tower();
}
/// <summary>
/// Steps the tower stage of the current difficulty down by one and redraws the tower page. No bound
/// is checked in this method.
/// </summary>
private void toleft_tower()
{
    NowStage_Tower[State_UI_BATTLE_5_MIDDLE]--;
    
    SetUI_Battle_Tower();
}
/// <summary>
/// Pays the reset reward for the current battle stage, records the run, sets the stage back to 1
/// and loads the map-select scene.
/// </summary>
private void togo_Return()
{
    // From the uses here, the reward array has gold at [0], elemental stone amounts at [1] to [5],
    // and the gem cost of the doubled reset at [6].
    double[] return_reward = DataBaseScript.instance.Get_Return_Reward(GameScript_Lobby_Battle.instance.NowStage);
    
    // The copy leaves out gold at [0], so Elemental_Stone[0] never receives anything here.
    double[] return_reward2 = new double[6];
    double return_gold = return_reward[0];
    
    return_reward2[0] = 0d;
    return_reward2[1] = return_reward[1];
    return_reward2[2] = return_reward[2];
    return_reward2[3] = return_reward[3];
    return_reward2[4] = return_reward[4];
    return_reward2[5] = return_reward[5];
    
    GOLD += return_gold;
    
    Elemental_Stone[1] += return_reward2[1];
    Elemental_Stone[2] += return_reward2[2];
    Elemental_Stone[3] += return_reward2[3];
    Elemental_Stone[4] += return_reward2[4];
    Elemental_Stone[5] += return_reward2[5];
    
    // PlayerData_Save runs before Max_Stage, the counters and Now_Stage change. Those changes are
    // then written by DataManager.SaveData.
    PlayerData_Save();
    
    // Max_Stage only ever rises. A stage at or below the record leaves it as it is.
    if(Singleton<DataManager>.Instance.gameData.Max_Stage < GameScript_Lobby_Battle.instance.NowStage)
    {
        Singleton<DataManager>.Instance.gameData.Max_Stage = GameScript_Lobby_Battle.instance.NowStage;
    }

    // Both counters rise by one per reset, plain or doubled.
    Singleton<DataManager>.Instance.gameData.Infor_Return_Number++;
    Singleton<DataManager>.Instance.gameData.Total_Return_Number++;
    
    // Now_Stage goes back to 1 before the save and the scene change.
    Singleton<DataManager>.Instance.gameData.Now_Stage = 1;

    Singleton<DataManager>.Instance.SaveData();
    
    togo_Return_Scene();
}
/// <summary>
/// Works like togo_Return but pays twice the gold and stones, for a gem cost. With too few gems,
/// nothing happens.
/// </summary>
private void togo_Return_2x()
{
    double[] return_reward = DataBaseScript.instance.Get_Return_Reward(GameScript_Lobby_Battle.instance.NowStage);
    
    // The cost is truncated to a whole number. For example, 12.7 becomes 12 gems.
    int return_cost = (int)return_reward[6];

    if(GEM >= return_cost)
    {
        double[] return_reward2 = new double[6];
        double return_gold = return_reward[0];
        
        return_reward2[0] = 0d;
        return_reward2[1] = return_reward[1];
        return_reward2[2] = return_reward[2];
        return_reward2[3] = return_reward[3];
        return_reward2[4] = return_reward[4];
        return_reward2[5] = return_reward[5];
        
        GEM -= return_cost;
        
        // Only the paid amounts double. The counters still rise by one and the stage still resets
        // to 1.
        GOLD += return_gold*2;
        Elemental_Stone[1] += return_reward2[1]*2;
        Elemental_Stone[2] += return_reward2[2]*2;
        Elemental_Stone[3] += return_reward2[3]*2;
        Elemental_Stone[4] += return_reward2[4]*2;
        Elemental_Stone[5] += return_reward2[5]*2;
        
        PlayerData_Save();
        
        if(Singleton<DataManager>.Instance.gameData.Max_Stage < GameScript_Lobby_Battle.instance.NowStage)
        {
            Singleton<DataManager>.Instance.gameData.Max_Stage = GameScript_Lobby_Battle.instance.NowStage;
        }
        
        Singleton<DataManager>.Instance.gameData.Infor_Return_Number++;
        Singleton<DataManager>.Instance.gameData.Total_Return_Number++;
        
        Singleton<DataManager>.Instance.gameData.Now_Stage = 1;

        Singleton<DataManager>.Instance.SaveData();
        
        togo_Return_Scene();
    }
}
/// <summary>
/// Loads the map-select loading scene by name. Both reset paths save before calling it.
/// </summary>
private void togo_Return_Scene()
{
    Application.LoadLevel("8_Loading_toselectmap");
}
/// <summary>
/// Reacts to the player reaching level lv_ins_. Each unlock level shows a tutorial message, levels
/// 15 to 45 in steps of 5 open the level quest page, and the return level selects bottom tab 9.
/// </summary>
public void Open_New_Lv( int lv_ins_)
{
    // Only the first matching branch of this chain runs. If two Unlock_Lv_Manager levels were
    // equal, the later one's reaction would be skipped.
    if(lv_ins_ == Unlock_Lv_Manager.instance.LV_0_MONSTER_BTN)
    {
        EffectManager.instance.SystemMessage_Tuto_View(1);
    }
    else if(lv_ins_ == Unlock_Lv_Manager.instance.LV_1_LAB_BTN)
    {
        EffectManager.instance.SystemMessage_Tuto_View(2);
    }
    else if(lv_ins_ == Unlock_Lv_Manager.instance.LV_2_TRAINER_BTN)
    {
        EffectManager.instance.SystemMessage_Tuto_View(3);
    }
    else if(lv_ins_ == Unlock_Lv_Manager.instance.LV_8_BATTLE_BTN)
    {
        EffectManager.instance.SystemMessage_Tuto_View(5);
    }
    else if(lv_ins_ == Unlock_Lv_Manager.instance.LV_BATTLE_2_TAP)
    {
        EffectManager.instance.SystemMessage_Tuto_View(6);
    }
    else if(lv_ins_ == Unlock_Lv_Manager.instance.LV_TRAININGBOOK_TAP)
    {
        EffectManager.instance.SystemMessage_Tuto_View(7);
    }
    else if(lv_ins_ == Unlock_Lv_Manager.instance.LV_SKILL_TAP)
    {
        EffectManager.instance.SystemMessage_Tuto_View(8);
    }
    else if(lv_ins_ == Unlock_Lv_Manager.instance.LV_BATTLE_3_TAP)
    {
        EffectManager.instance.SystemMessage_Tuto_View(9);
    }
    else if(lv_ins_ == Unlock_Lv_Manager.instance.LV_BATTLE_5_TOWER)
    {
        EffectManager.instance.SystemMessage_Tuto_View(11);
    }
    else if(lv_ins_ == Unlock_Lv_Manager.instance.LV_QUEST_FIRST_GET_EVOL)
    {
        EffectManager.instance.SystemMessage_Tuto_View(13);
    }
    else if((lv_ins_ == 15) ||
        (lv_ins_ == 20) ||
        (lv_ins_ == 25) ||
        (lv_ins_ == 30) ||
        (lv_ins_ == 35) ||
        (lv_ins_ == 40) ||
        (lv_ins_ == 45))
    {
        // The fixed levels 15, 20, 25, 30, 35, 40 and 45 are compared only after every named
        // unlock level above.
        Open_Quest_Level();
    }
    else if(lv_ins_ == Unlock_Lv_Manager.instance.LV_RETURN)
    {
        Select_Bot(9);
    }
    
    // This check stands outside the chain, so the auto-make check and message 15 still run when an
    // earlier branch also matched.
    if(lv_ins_ == Unlock_Lv_Manager.instance.LV_AUTO_MAKE)
    {
        Game_Option.instance.Check_Can_Auto_Make();
        EffectManager.instance.SystemMessage_Tuto_View(15);
    }
    
}
/// <summary>
/// Shows tutorial message 12 when this is called.
/// </summary>
public void First_Hatch_7tier()
{
    EffectManager.instance.SystemMessage_Tuto_View(12);
}
/// <summary>
/// Opens the quest page on middle tab 1. Open_Quest_Level differs only by choosing middle tab 0.
/// </summary>
public void Open_Quest_Discovery()
{
    State_All = 1;
    State_UI = 5;
    State_UI_QUEST = 0;
    State_UI_QUEST_1_MIDDLE = 1;
    
    SetUI();
}
/// <summary>
/// Opens the quest page on middle tab 0, the page levels 15 to 45 lead to.
/// </summary>
public void Open_Quest_Level()
{
    State_All = 1;
    State_UI = 5;
    State_UI_QUEST = 0;
    State_UI_QUEST_1_MIDDLE = 0;
    SetUI();
}
/// <summary>
/// Opens the UI page a tutorial number refers to. Case 4 does nothing.
/// </summary>
public void ViewTutorial_Set(int numb_)
{
    switch(numb_)
    {
    // Tutorial 0 does not change the page state and hands off to Check_Lv_0_Finger.
    case 0:
        Check_Lv_0_Finger();
        break;
    case 1:
        State_All = 1;
        State_UI = 0;
        
        State_Mergemon_T_Top = 1;
        
        SetUI();
        break;
    case 2:

        State_All = 1;
        State_UI = 1;
        
        State_UI_TRAINER = 0;
        State_UI_TRAINER_1_Lab = 0;
    
        SetUI();
        break;
    case 3:
        State_All = 1;
        State_UI = 3;
        State_UI_SHOP = 1;
        State_UI_SHOP_2_ITEMSHOP = 0;
        SetUI();
        break;
    case 4:
        break;
    case 5:
        State_All = 1;
        State_UI = 8;
        State_UI_BATTLE = 0;
        SetUI();
        break;
    case 6:
        State_All = 1;
        State_UI = 8;
        State_UI_BATTLE = 1;
        SetUI();
        break;
    case 7:
        State_All = 1;
        State_UI = 1;
        State_UI_TRAINER = 1;
        SetUI();
        break;
    case 8:
        State_All = 1;
        State_UI = 2;
        State_UI_SKIN = 3;
        SetUI();
        break;
    case 9:
        State_All = 1;
        State_UI = 8;
        State_UI_BATTLE = 2;
        SetUI();
        break;
    case 10:
        State_All = 1;
        State_UI = 8;
        State_UI_BATTLE = 3;
        SetUI();
        break;
    case 11:
        State_All = 1;
        State_UI = 8;
        State_UI_BATTLE = 4;
        SetUI();
        break;
    // The same page state as Open_Quest_Discovery, set inline.
    case 12:
        State_All = 1;
        State_UI = 5;
        State_UI_QUEST = 0;
        State_UI_QUEST_1_MIDDLE = 1;
        SetUI();
        break;
    // Cases 13, 14 and 15 all end on the level quest page, 15 by setting the same fields inline.
    case 13:
        Open_Quest_Level();
        break;
    case 14:
        Open_Quest_Level();
        break;
    case 15:
        State_All = 1;
        State_UI = 5;
        State_UI_QUEST = 0;
        State_UI_QUEST_1_MIDDLE = 0;
        SetUI();
        break;
    }
}
/// <summary>
/// Draws both skin mix panels from Index_Skin_Mix_4x_Array and Index_Skin_Mix_44x_Array, and dims
/// each mix button whose Can_Mix flag is false.
/// </summary>
public void SetUI_Skin_Mix()
{
    for(int i=0;i<4;i++)
    {
        // Each of the four slots is first reset to visible, gray and locked. A filled slot then
        // overrides this, while an empty one only hides its sprite.
        Sprite_Skin_Mix_4x[i].enabled = true;
        Sprite_Skin_Mix_4x_Frame_Back[i].color = Color.gray;
        Sprite_Skin_Mix_4x_Frame_Round[i].color = Color.gray;
        
        Ob_Skin_Mix_4x_Lock[i].SetActive(true);
        
        if(Index_Skin_Mix_4x_Array[i] == 0)
        {
            Sprite_Skin_Mix_4x[i].enabled = false;
        }
        else
        {
            int star = DataTableManager.Instance.refSkin[Index_Skin_Mix_4x_Array[i]].B_STAR;
            
            Ob_Skin_Mix_4x_Lock[i].SetActive(false);
            // A slot's sprite name is "c_" followed by the skin index, and its frame color follows
            // the skin's star count.
            Sprite_Skin_Mix_4x[i].spriteName = "c_" + Index_Skin_Mix_4x_Array[i];
            Sprite_Skin_Mix_4x_Frame_Back[i].color = DataBaseScript.instance.Get_Color_By_Star(star);
            Sprite_Skin_Mix_4x_Frame_Round[i].color = DataBaseScript.instance.Get_Color_By_Star(star);
        }
    }
    
    if(Can_Mix_Skin_4x)
    {
        FX_ON_Skin_Mix_4x.SetActive(true);
        
        // The mix button is fully opaque with its effect on when mixing is allowed, otherwise
        // faded to 0.3 alpha.
        Sprite_Btn_Mix_4x.alpha = 1f;
    }
    else
    {
        FX_ON_Skin_Mix_4x.SetActive(false);
        
        Sprite_Btn_Mix_4x.alpha = 0.3f;
    }
    
    // num_ counts the nonzero entries among the 44 places. The widgets written inside the loop are
    // only entries 0 and 1.
    int num_ = 0;
    
    for(int i=0;i<44;i++)
    {
        Ob_Skin_Mix_44x_On[0].SetActive(true);
        Ob_Skin_Mix_44x_On[1].SetActive(false);
        
        Sprite_Skin_Mix_44x_Frame[0].color = Color.gray;
        Sprite_Skin_Mix_44x_Frame[1].color = Color.gray;
        
        if(Index_Skin_Mix_44x_Array[i] == 0)
        {
            continue;
        }
        else
        {
            int star = DataTableManager.Instance.refSkin[Index_Skin_Mix_44x_Array[i]].B_STAR;
            
            Sprite_Skin_Mix_44x_Frame[0].color = DataBaseScript.instance.Get_Color_By_Star(star);
            Sprite_Skin_Mix_44x_Frame[1].color = DataBaseScript.instance.Get_Color_By_Star(star);
            
            num_++;
        }
    }
    
    // The label reads, for example, "12 / 44" and turns green only when Can_Mix_Skin_44x is set.
    Label_numb_Mix_44x.text = num_ + " / 44";
    
    if(Can_Mix_Skin_44x)
    {
        FX_ON_Skin_Mix_44x.SetActive(true);
        
        Sprite_Btn_Mix_44x.alpha = 1f;
        Label_numb_Mix_44x.color = Color.green;
    }
    else
    {
        FX_ON_Skin_Mix_44x.SetActive(false);
        
        Sprite_Btn_Mix_44x.alpha = 0.3f;
        Label_numb_Mix_44x.color = Color.gray;
    }
}
/// <summary>
/// Empties every place of both mix arrays, clears both Can_Mix flags and redraws the panel.
/// </summary>
public void toreset_skin_mix()
{
    for(int i=0;i<Index_Skin_Mix_4x_Array.Length;i++)
    {
        Index_Skin_Mix_4x_Array[i] = 0;
    }
    
    for(int i=0;i<Index_Skin_Mix_44x_Array.Length;i++)
    {
        Index_Skin_Mix_44x_Array[i] = 0;
    }
    
    Can_Mix_Skin_4x = false;
    Can_Mix_Skin_44x = false;
    
    SetUI_Skin_Mix();
}
/// <summary>
/// Fills the four mix slots with owned skins of the star count on the open star tab, then redraws.
/// </summary>
private void to_into_skinmix()
{
    // Star tabs start at 0, so tab 0 selects 1-star skins.
    int starnumb = State_UI_SKIN_2_star + 1;
    
    for(int i=0;i<Index_Skin_Mix_4x_Array.Length;i++)
    {
        Index_Skin_Mix_4x_Array[i] = 0;
    }
    
    Can_Mix_Skin_4x = true;
    int numb = 0;
    // Skin numbers start at 1, so 0 stays free to mean an empty slot.
    for(int i=1;i<Singleton<DataManager>.Instance.gameData.Trainer_Have.Length;i++)
    {
        if(Singleton<DataManager>.Instance.gameData.Trainer_Have[i] > 0)
        {
            // Every owned copy counts separately, in skin number order. For example, 3 copies of
            // skin 7 and 2 of skin 9, both of the right star count, fill the slots as 7, 7, 7, 9.
            for(int ii=0;ii<Singleton<DataManager>.Instance.gameData.Trainer_Have[i];ii++)
            {
                int star = DataTableManager.Instance.refSkin[i].B_STAR;
                
                if(starnumb == star && numb < 4)
                {
                    Index_Skin_Mix_4x_Array[numb] = i;
                    numb++;
                }
            }
        }
    }
    
    // Mixing is allowed only when all four slots are filled. One empty slot clears the flag that
    // was set to true above.
    for(int i=0;i<4;i++)
    {
        if(Index_Skin_Mix_4x_Array[i] == 0)
        {
            Can_Mix_Skin_4x = false;
        }
    }
    
    SetUI_Skin_Mix();
    
    EffectManager_Click.instance.AudioPlay_Click(0);
}
}
