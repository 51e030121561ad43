/*
 * Redraws the lobby screen from integer state fields: for each group of panels it hides every
 * panel and grays every tab button, then shows the panel picked by that group's State_ index and
 * tints its button. SetUI walks all the groups in a fixed order, then calls the content refreshers
 * (mergemon rarity, skin, material, team, rune, tower) and finishes with the red-icon check.
 * SetUI_Just_Rune is a narrower refresh that touches only the rune popup and rune inventory.
 * SetUI_Battle_Tower fills the tower panel from the refAdv_4 row of the floor being viewed for the
 * selected difficulty. No State_ index is range-checked, so each one must be a valid index into
 * its arrays.
 */
using UnityEngine;

public partial class GameScript_Lobby_RENVATEC : MonoBehaviour
{
    /// <summary>
    /// Sends the message "SETUI" to every object in one of the four rune inventory arrays, chosen
    /// by numb_ from 0 to 3, so that each item redraws itself. Any other value matches no case and
    /// nothing is updated. With RequireReceiver, Unity logs an error for an object that has no
    /// component with a SETUI method.
    /// </summary>
    public void SetUI_Rune_Inven_Onoff(int numb_)
    {
        switch (numb_)
        {
            // The case number is one less than the array's suffix: case 0 drives All_Rune_Inven_1,
            // and case 3 drives All_Rune_Inven_4.
            case 0:
                for (int i = 0; i < All_Rune_Inven_1.Length; i++)
                {
                    All_Rune_Inven_1[i].SendMessage("SETUI", SendMessageOptions.RequireReceiver);
                }
                break;
            case 1:
                for (int i = 0; i < All_Rune_Inven_2.Length; i++)
                {
                    All_Rune_Inven_2[i].SendMessage("SETUI", SendMessageOptions.RequireReceiver);
                }
                break;
            case 2:
                for (int i = 0; i < All_Rune_Inven_3.Length; i++)
                {
                    All_Rune_Inven_3[i].SendMessage("SETUI", SendMessageOptions.RequireReceiver);
                }
                break;
            case 3:
                for (int i = 0; i < All_Rune_Inven_4.Length; i++)
                {
                    All_Rune_Inven_4[i].SendMessage("SETUI", SendMessageOptions.RequireReceiver);
                }
                break;
        }
    }

    /// <summary>
    /// Redraws only the rune part of the screen. It switches the popup to
    /// State_Rune_T_Select_Popup, runs CheckUI_Rune, and then refreshes the inventory that matches
    /// State_Rune_T_Top. A State_Rune_T_Top of 4 or more reaches no case in SetUI_Rune_Inven_Onoff,
    /// so no inventory items get redrawn.
    /// </summary>
    public void SetUI_Just_Rune()
    {
        for (int i = 0; i < UI_INVEN_RUNE_POPUP.Length; i++)
        {
            UI_INVEN_RUNE_POPUP[i].SetActive(false);
        }
        // Deactivating every popup first leaves exactly one active. This index must be below
        // UI_INVEN_RUNE_POPUP.Length, or the line throws after all popups are already hidden.
        UI_INVEN_RUNE_POPUP[State_Rune_T_Select_Popup].SetActive(true);
        CheckUI_Rune();
        SetUI_Rune_Inven_Onoff(State_Rune_T_Top);
    }
    
    /// <summary>
    /// Rebuilds the whole lobby view from the current State_ fields. Each block follows the same
    /// pattern: deactivate all panels and gray all buttons, then activate the selected panel and
    /// tint its button green. Most UI_ arrays are paired with a SPRITE_ array read at the same
    /// index i, so each sprite array must be at least as long as its panel array.
    /// </summary>
    public void SetUI()
    {
        // The outer screen (State_All) and the inventory section (State_UI) are chosen first; the
        // blocks that follow set the sub-tabs inside them, and they keep their own selections even
        // while they are inactive.
        for (int i = 0; i < UI_ALL.Length; i++)
        {
            UI_ALL[i].SetActive(false);
        }
        UI_ALL[State_All].SetActive(true);
        for (int i = 0; i < UI_INVEN.Length; i++)
        {
            UI_INVEN[i].SetActive(false);
        }
        UI_INVEN[State_UI].SetActive(true);

        // The loop bound comes only from UI_INVEN_RUNE, but the same i also indexes the button
        // sprites and the top markers. Both of those arrays need at least UI_INVEN_RUNE.Length
        // entries.
        for (int i = 0; i < UI_INVEN_RUNE.Length; i++){
            UI_INVEN_RUNE[i].SetActive (false);

            Sprite_Btn_Rune_Selected_Type_Middle [i].color = Color.gray;
            Rune_Selected_Type_Top [i].SetActive (false);
        }
        // The rune tab is picked by State_Rune_T_Top, the same index SetUI_Just_Rune uses to
        // choose which rune inventory to refresh.
        UI_INVEN_RUNE[State_Rune_T_Top].SetActive (true);
        Sprite_Btn_Rune_Selected_Type_Middle [State_Rune_T_Top].color = DataBaseScript.instance.Get_Color_Green();
        Rune_Selected_Type_Top [State_Rune_T_Top].SetActive (true);
        
        for (int i = 0; i < UI_INVEN_RUNE_POPUP.Length; i++)
        {
            UI_INVEN_RUNE_POPUP[i].SetActive(false);            
        }
        UI_INVEN_RUNE_POPUP[State_Rune_T_Select_Popup].SetActive(true);

        for (int i = 0; i < UI_INVEN_MERGEMON_WAREHOUSE.Length; i++)
        {
            UI_INVEN_MERGEMON_WAREHOUSE[i].SetActive(false);

            SPRITE_INVEN_MERGEMON_WAREHOUSE[i].color = Color.gray;
        }
        UI_INVEN_MERGEMON_WAREHOUSE[State_UI_MERGEMON_WAREHOUSE].SetActive(true);
        SPRITE_INVEN_MERGEMON_WAREHOUSE[State_UI_MERGEMON_WAREHOUSE].color = DataBaseScript.instance.Get_Color_Green();

        for (int i = 0; i < UI_INVEN_TRAINER.Length; i++)
        {
            UI_INVEN_TRAINER[i].SetActive(false);

            SPRITE_INVEN_TRAINER[i].color = Color.gray;
        }
        UI_INVEN_TRAINER[State_UI_TRAINER].SetActive(true);
        SPRITE_INVEN_TRAINER[State_UI_TRAINER].color = DataBaseScript.instance.Get_Color_Green();

        for (int i = 0; i < UI_INVEN_TRAINER_1_Lab.Length; i++)
        {
            UI_INVEN_TRAINER_1_Lab[i].SetActive(false);

            SPRITE_INVEN_TRAINER_1_Lab[i].color = Color.gray;
        }
        UI_INVEN_TRAINER_1_Lab[State_UI_TRAINER_1_Lab].SetActive(true);
        SPRITE_INVEN_TRAINER_1_Lab[State_UI_TRAINER_1_Lab].color = DataBaseScript.instance.Get_Color_Green();

        for (int i = 0; i < UI_INVEN_TRAINER_4_Lab_Rush.Length; i++)
        {
            UI_INVEN_TRAINER_4_Lab_Rush[i].SetActive(false);

            SPRITE_INVEN_TRAINER_4_Lab_Rush[i].color = Color.gray;
        }
        UI_INVEN_TRAINER_4_Lab_Rush[State_UI_TRAINER_4_Lab_Rush].SetActive(true);
        SPRITE_INVEN_TRAINER_4_Lab_Rush[State_UI_TRAINER_4_Lab_Rush].color = DataBaseScript.instance.Get_Color_Green();

        for (int i = 0; i < UI_INVEN_SKIN.Length; i++)
        {
            UI_INVEN_SKIN[i].SetActive(false);

            SPRITE_INVEN_SKIN[i].color = Color.gray;
        }
        UI_INVEN_SKIN[State_UI_SKIN].SetActive(true);
        SPRITE_INVEN_SKIN[State_UI_SKIN].color = DataBaseScript.instance.Get_Color_Green();

        for (int i = 0; i < UI_INVEN_SKIN_1_Skin.Length; i++)
        {
            UI_INVEN_SKIN_1_Skin[i].SetActive(false);

            SPRITE_INVEN_SKIN_1_Skin[i].color = Color.gray;
        }
        UI_INVEN_SKIN_1_Skin[State_UI_SKIN_1_Skin].SetActive(true);
        SPRITE_INVEN_SKIN_1_Skin[State_UI_SKIN_1_Skin].color = DataBaseScript.instance.Get_Color_Green();

        for (int i = 0; i < UI_INVEN_SKIN_2_mix.Length; i++)
        {
            UI_INVEN_SKIN_2_mix[i].SetActive(false);

            SPRITE_INVEN_SKIN_2_mix[i].color = Color.gray;
        }
        // The selected mix button is tinted orange rather than the green used by every other
        // group.
        UI_INVEN_SKIN_2_mix[State_UI_SKIN_2_mix].SetActive(true);
        SPRITE_INVEN_SKIN_2_mix[State_UI_SKIN_2_mix].color = DataBaseScript.instance.Get_Color_Orange_New();
        // The star row has button sprites but no panels. Only its colours change, and the
        // highlight follows State_UI_SKIN_2_star independently of the mix selection.
        for (int i = 0; i < SPRITE_INVEN_SKIN_2_star.Length; i++)
        {
            SPRITE_INVEN_SKIN_2_star[i].color = Color.gray;
        }
        SPRITE_INVEN_SKIN_2_star[State_UI_SKIN_2_star].color = DataBaseScript.instance.Get_Color_Green();

        for (int i = 0; i < UI_INVEN_OPTION.Length; i++)
        {
            UI_INVEN_OPTION[i].SetActive(false);

            SPRITE_INVEN_OPTION[i].color = Color.gray;
        }
        UI_INVEN_OPTION[State_UI_OPTION].SetActive(true);
        SPRITE_INVEN_OPTION[State_UI_OPTION].color = DataBaseScript.instance.Get_Color_Green();

        for (int i = 0; i < UI_INVEN_INFOR.Length; i++)
        {
            UI_INVEN_INFOR[i].SetActive(false);

            SPRITE_INVEN_INFOR[i].color = Color.gray;
        }
        UI_INVEN_INFOR[State_UI_INFOR].SetActive(true);
        SPRITE_INVEN_INFOR[State_UI_INFOR].color = DataBaseScript.instance.Get_Color_Green();
        
        for (int i = 0; i < UI_INVEN_BATTLE.Length; i++)
        {
            UI_INVEN_BATTLE[i].SetActive(false);

            SPRITE_INVEN_BATTLE[i].color = Color.gray;
        }
        UI_INVEN_BATTLE[State_UI_BATTLE].SetActive(true);
        SPRITE_INVEN_BATTLE[State_UI_BATTLE].color = DataBaseScript.instance.Get_Color_Green();

        for (int i = 0; i < UI_INVEN_BATTLE_1_MIDDLE.Length; i++)
        {
            UI_INVEN_BATTLE_1_MIDDLE[i].SetActive(false);

            SPRITE_INVEN_BATTLE_1_MIDDLE[i].color = Color.gray;
        }
        UI_INVEN_BATTLE_1_MIDDLE[State_UI_BATTLE_1_MIDDLE].SetActive(true);
        SPRITE_INVEN_BATTLE_1_MIDDLE[State_UI_BATTLE_1_MIDDLE].color = DataBaseScript.instance.Get_Color_Green();

        for (int i = 0; i < UI_INVEN_BATTLE_2_MIDDLE.Length; i++)
        {
            UI_INVEN_BATTLE_2_MIDDLE[i].SetActive(false);

            SPRITE_INVEN_BATTLE_2_MIDDLE[i].color = Color.gray;
        }
        UI_INVEN_BATTLE_2_MIDDLE[State_UI_BATTLE_2_MIDDLE].SetActive(true);
        SPRITE_INVEN_BATTLE_2_MIDDLE[State_UI_BATTLE_2_MIDDLE].color = DataBaseScript.instance.Get_Color_Green();

        for (int i = 0; i < UI_INVEN_BATTLE_3_MIDDLE.Length; i++)
        {
            UI_INVEN_BATTLE_3_MIDDLE[i].SetActive(false);

            SPRITE_INVEN_BATTLE_3_MIDDLE[i].color = Color.gray;
        }
        UI_INVEN_BATTLE_3_MIDDLE[State_UI_BATTLE_3_MIDDLE].SetActive(true);
        SPRITE_INVEN_BATTLE_3_MIDDLE[State_UI_BATTLE_3_MIDDLE].color = DataBaseScript.instance.Get_Color_Green();

        for (int i = 0; i < UI_INVEN_BATTLE_5_MIDDLE.Length; i++)
        {
            UI_INVEN_BATTLE_5_MIDDLE[i].SetActive(false);

            SPRITE_INVEN_BATTLE_5_MIDDLE[i].color = Color.gray;
        }
        UI_INVEN_BATTLE_5_MIDDLE[State_UI_BATTLE_5_MIDDLE].SetActive(true);
        SPRITE_INVEN_BATTLE_5_MIDDLE[State_UI_BATTLE_5_MIDDLE].color = DataBaseScript.instance.Get_Color_Green();

        for (int i = 0; i < UI_INVEN_SHOP.Length; i++)
        {
            UI_INVEN_SHOP[i].SetActive(false);

            SPRITE_INVEN_SHOP[i].color = Color.gray;
        }
        UI_INVEN_SHOP[State_UI_SHOP].SetActive(true);
        SPRITE_INVEN_SHOP[State_UI_SHOP].color = DataBaseScript.instance.Get_Color_Green();

        for (int i = 0; i < UI_INVEN_SHOP_1_GEMSHOP.Length; i++)
        {
            UI_INVEN_SHOP_1_GEMSHOP[i].SetActive(false);

            SPRITE_INVEN_SHOP_1_GEMSHOP[i].color = Color.gray;
        }
        UI_INVEN_SHOP_1_GEMSHOP[State_UI_SHOP_1_GEMSHOP].SetActive(true);
        SPRITE_INVEN_SHOP_1_GEMSHOP[State_UI_SHOP_1_GEMSHOP].color = DataBaseScript.instance.Get_Color_Green();

        for (int i = 0; i < UI_INVEN_SHOP_2_ITEMSHOP.Length; i++)
        {
            UI_INVEN_SHOP_2_ITEMSHOP[i].SetActive(false);

            SPRITE_INVEN_SHOP_2_ITEMSHOP[i].color = Color.gray;
        }
        UI_INVEN_SHOP_2_ITEMSHOP[State_UI_SHOP_2_ITEMSHOP].SetActive(true);
        SPRITE_INVEN_SHOP_2_ITEMSHOP[State_UI_SHOP_2_ITEMSHOP].color = DataBaseScript.instance.Get_Color_Green();

        for (int i = 0; i < UI_INVEN_SHOP_3_MM.Length; i++)
        {
            UI_INVEN_SHOP_3_MM[i].SetActive(false);

            SPRITE_INVEN_SHOP_3_MM[i].color = Color.gray;
        }
        UI_INVEN_SHOP_3_MM[State_UI_SHOP_3_MM].SetActive(true);
        SPRITE_INVEN_SHOP_3_MM[State_UI_SHOP_3_MM].color = DataBaseScript.instance.Get_Color_Green();

        for (int i = 0; i < UI_INVEN_SHOP_4_Mileage.Length; i++)
        {
            UI_INVEN_SHOP_4_Mileage[i].SetActive(false);

            SPRITE_INVEN_SHOP_4_Mileage[i].color = Color.gray;
        }
        UI_INVEN_SHOP_4_Mileage[State_UI_SHOP_4_Mileage].SetActive(true);
        SPRITE_INVEN_SHOP_4_Mileage[State_UI_SHOP_4_Mileage].color = DataBaseScript.instance.Get_Color_Green();

        for (int i = 0; i < UI_INVEN_QUEST.Length; i++)
        {
            UI_INVEN_QUEST[i].SetActive(false);

            SPRITE_INVEN_QUEST[i].color = Color.gray;
        }
        UI_INVEN_QUEST[State_UI_QUEST].SetActive(true);
        SPRITE_INVEN_QUEST[State_UI_QUEST].color = DataBaseScript.instance.Get_Color_Green();

        for (int i = 0; i < UI_INVEN_QUEST_1_MIDDLE.Length; i++)
        {
            UI_INVEN_QUEST_1_MIDDLE[i].SetActive(false);

            SPRITE_INVEN_QUEST_1_MIDDLE[i].color = Color.gray;
        }
        UI_INVEN_QUEST_1_MIDDLE[State_UI_QUEST_1_MIDDLE].SetActive(true);
        SPRITE_INVEN_QUEST_1_MIDDLE[State_UI_QUEST_1_MIDDLE].color = DataBaseScript.instance.Get_Color_Green();

        for (int i = 0; i < UI_INVEN_BOOK.Length; i++)
        {
            UI_INVEN_BOOK[i].SetActive(false);

            SPRITE_INVEN_BOOK[i].color = Color.gray;
        }
        UI_INVEN_BOOK[State_UI_BOOK].SetActive(true);
        SPRITE_INVEN_BOOK[State_UI_BOOK].color = DataBaseScript.instance.Get_Color_Green();

        for (int i = 0; i < UI_INVEN_BOOK_1_MIDDLE.Length; i++)
        {
            UI_INVEN_BOOK_1_MIDDLE[i].SetActive(false);

            SPRITE_INVEN_BOOK_1_MIDDLE[i].color = Color.gray;
        }
        UI_INVEN_BOOK_1_MIDDLE[State_UI_BOOK_1_MIDDLE].SetActive(true);
        SPRITE_INVEN_BOOK_1_MIDDLE[State_UI_BOOK_1_MIDDLE].color = DataBaseScript.instance.Get_Color_Green();

        for (int i = 0; i < UI_INVEN_BOOK_2_MIDDLE.Length; i++)
        {
            UI_INVEN_BOOK_2_MIDDLE[i].SetActive(false);

            SPRITE_INVEN_BOOK_2_MIDDLE[i].color = Color.gray;
        }
        UI_INVEN_BOOK_2_MIDDLE[State_UI_BOOK_2_MIDDLE].SetActive(true);
        SPRITE_INVEN_BOOK_2_MIDDLE[State_UI_BOOK_2_MIDDLE].color = DataBaseScript.instance.Get_Color_Green();

        for (int i = 0; i < UI_INVEN_MERGEMON.Length; i++)
        {
            UI_INVEN_MERGEMON[i].SetActive(false);

            SPRITE_INVEN_MERGEMON[i].color = Color.gray;
        }
        // The mergemon top tab uses State_Mergemon_T_Top, which is separate from State_Rune_T_Top.
        UI_INVEN_MERGEMON[State_Mergemon_T_Top].SetActive(true);
        SPRITE_INVEN_MERGEMON[State_Mergemon_T_Top].color = DataBaseScript.instance.Get_Color_Green();
        // The inner inventory tabs are chosen by State_Mergemon_T_Select_Inven and are redrawn
        // whichever top tab is shown.
        for (int i = 0; i < UI_INVEN_MERGEMON_IN_INVEN.Length; i++)
        {
            UI_INVEN_MERGEMON_IN_INVEN[i].SetActive(false);

            SPRITE_INVEN_MERGEMON_IN_INVEN[i].color = Color.gray;
        }
        UI_INVEN_MERGEMON_IN_INVEN[State_Mergemon_T_Select_Inven].SetActive(true);
        SPRITE_INVEN_MERGEMON_IN_INVEN[State_Mergemon_T_Select_Inven].color = DataBaseScript.instance.Get_Color_Green();

        // These calls run after every panel's visibility has been set, so each refresher works on
        // the final layout.
        CheckUI_Mergemon_Rare();
        CheckUI_Skin();
        SetUI_Material();
        CheckUI_Team_Mergemon();
        
        // The rune contents are rebuilt here only when mergemon top tab 4 is selected;
        // SetUI_Just_Rune calls CheckUI_Rune without this condition.
        if(State_Mergemon_T_Top==4){//rune
            CheckUI_Rune ();
        }

        SetUI_Battle_Tower();

        // This runs last, after every panel and content refresh above has finished.
        Lobby_UI_Script.instance.Check_Red_Icon();

    }

    /// <summary>
    /// Fills the tower stage panel for one difficulty. State_UI_BATTLE_5_MIDDLE picks the
    /// difficulty; NowStage_Tower holds the floor being viewed and NowCleared_Tower the highest
    /// cleared floor. The floor's rewards are read from refAdv_4, and the cleared marks, go/lock
    /// buttons, reward icons and arrow buttons are set from them.
    /// </summary>
    public void SetUI_Battle_Tower()
    {
        // The label prints the raw stored floor, even 0, while the lookup below clamps the floor
        // to at least 1.
        Label_Tower_Label.text = DataBaseScript.instance.Get_String_Mode(4) + " " + NowStage_Tower[State_UI_BATTLE_5_MIDDLE];
        Label_Tower_Difficult.text = "" + DataBaseScript.instance.Get_String_Difficult(State_UI_BATTLE_5_MIDDLE);

        int Now_Stage_Battle_ = this.NowStage_Tower[State_UI_BATTLE_5_MIDDLE];
        // With a stored floor of 0 or less, row 1 is read instead. For example, a stored floor of
        // 0 displays floor 0 but shows the rewards of floor 1.
        if (Now_Stage_Battle_ <= 0)
        {
            Now_Stage_Battle_ = 1;
        }

        // refAdv_4 is indexed directly by floor number, so it must contain a row for every floor
        // that can be viewed.
        int STAGE_LV_B = DataTableManager.Instance.refAdv_4 [Now_Stage_Battle_].STAGE_LV_B;
        int STAGE_GETGOLD = DataTableManager.Instance.refAdv_4 [Now_Stage_Battle_].STAGE_GETGOLD;
        int STAGE_CRI_INDEX = DataTableManager.Instance.refAdv_4 [Now_Stage_Battle_].STAGE_CRI_INDEX;
        int STAGE_CRI_NUMB	 = DataTableManager.Instance.refAdv_4 [Now_Stage_Battle_].STAGE_CRI_NUMB	;
        int STAGE_EGG_INDEX = DataTableManager.Instance.refAdv_4 [Now_Stage_Battle_].STAGE_EGG_INDEX;
        int STAGE_EGG_NUMB = DataTableManager.Instance.refAdv_4 [Now_Stage_Battle_].STAGE_EGG_NUMB;

        // There are three outcomes, traced here with 5 floors cleared. Viewing floor 3 (at or
        // below 5) shows the cleared marks and the go button. Viewing floor 6 (cleared + 1) hides
        // the marks but still shows go. Viewing floor 7 or higher shows the lock instead of go.
        if (this.NowStage_Tower[State_UI_BATTLE_5_MIDDLE] <= this.NowCleared_Tower[State_UI_BATTLE_5_MIDDLE])
        {
            OB_CLEARED_TOWER[0].SetActive(true);
            OB_CLEARED_TOWER[1].SetActive(true);

            OB_TOWER_BTN_GO.SetActive(true);
            OB_TOWER_BTN_LOCK.SetActive(false);
        }
        else
        {
            OB_CLEARED_TOWER[0].SetActive(false);
            OB_CLEARED_TOWER[1].SetActive(false);

            if (this.NowStage_Tower[State_UI_BATTLE_5_MIDDLE] == this.NowCleared_Tower[State_UI_BATTLE_5_MIDDLE] + 1)
            {
                OB_TOWER_BTN_GO.SetActive(true);
                OB_TOWER_BTN_LOCK.SetActive(false);
            }
            else
            {
                OB_TOWER_BTN_GO.SetActive(false);
                OB_TOWER_BTN_LOCK.SetActive(true);
            }
        }

        // Having no tickets only dims the go button to 30% alpha; the button stays active.
        if(Ticket_Tower>0){
            Sprite_Tower_Btn_Go.alpha = 1;
        }else{
            Sprite_Tower_Btn_Go.alpha = 0.3f;
        }

        // Index 0 is gold, 1 is the CRI item and 2 is the egg. Labels are written every time, but
        // only rewards with a positive amount are shown further down.
        Label_Get_Items_Tower_Reward[0].text = "+" + DataBaseScript.instance.Get_String_Number_Gold(STAGE_GETGOLD);
        Label_Get_Items_Tower_Reward[1].text = "+" + STAGE_CRI_NUMB;
        Label_Get_Items_Tower_Reward[2].text = "+" + STAGE_EGG_NUMB;

        // Every reward slot is hidden first, so a slot from a previously viewed floor never stays
        // visible when this floor's amount is 0 or less.
        for (int i = 0; i < Ob_Get_Items_Tower_Reward.Length; i++)
        {
            Ob_Get_Items_Tower_Reward[i].SetActive(false);
        }
        
        if(STAGE_GETGOLD>0){
            Ob_Get_Items_Tower_Reward[0].SetActive(true);
        }
        if(STAGE_CRI_NUMB>0){
            Ob_Get_Items_Tower_Reward[1].SetActive(true);
        }
        if(STAGE_EGG_NUMB>0){
            Ob_Get_Items_Tower_Reward[2].SetActive(true);
        }

        // The icon name is built from the item index; for example, STAGE_CRI_INDEX 3 gives
        // "IMG_CRI_3". The frame, ring, glow and label all share the colour from Get_Color_By_Star
        // for that index. These are set even when the slot is hidden.
        Sprite_Get_Items_Tower_Reward[1].spriteName = "IMG_CRI_" + STAGE_CRI_INDEX;
        Sprite_Get_Items_Tower_Reward_Flame_Bg[1].color = DataBaseScript.instance.Get_Color_By_Star(STAGE_CRI_INDEX);
        Sprite_Get_Items_Tower_Reward_Flame_Round[1].color = DataBaseScript.instance.Get_Color_By_Star(STAGE_CRI_INDEX);
        Sprite_Glow_Ani_Tower_Reward[1].color = DataBaseScript.instance.Get_Color_By_Star(STAGE_CRI_INDEX);
        Label_Get_Items_Tower_Reward[1].color = DataBaseScript.instance.Get_Color_By_Star(STAGE_CRI_INDEX);

        // The egg slot works the same way with an "Egg_" sprite prefix and Get_Color_Egg_By_Numb
        // colours.
        Sprite_Get_Items_Tower_Reward[2].spriteName = "Egg_" + STAGE_EGG_INDEX;
        Sprite_Get_Items_Tower_Reward_Flame_Bg[2].color = DataBaseScript.instance.Get_Color_Egg_By_Numb(STAGE_EGG_INDEX);
        Sprite_Get_Items_Tower_Reward_Flame_Round[2].color = DataBaseScript.instance.Get_Color_Egg_By_Numb(STAGE_EGG_INDEX);
        Sprite_Glow_Ani_Tower_Reward[2].color = DataBaseScript.instance.Get_Color_Egg_By_Numb(STAGE_EGG_INDEX);
        Label_Get_Items_Tower_Reward[2].color = DataBaseScript.instance.Get_Color_Egg_By_Numb(STAGE_EGG_INDEX);

        // The left arrow is hidden on floor 1 and below, so the player cannot step below the first
        // floor.
        if (1 < this.NowStage_Tower[State_UI_BATTLE_5_MIDDLE])
        {
            OB_TOWER_BTN_LEFT.SetActive(true);
        }
        else
        {
            OB_TOWER_BTN_LEFT.SetActive(false);
        }

        // The right arrow appears only while the viewed floor is below MAX_TOWER_FLOOR; at the top
        // floor (or above it) it is hidden.
        if (DataBaseScript.instance.MAX_TOWER_FLOOR > this.NowStage_Tower[State_UI_BATTLE_5_MIDDLE])
        {
            OB_TOWER_BTN_RIGHT.SetActive(true);
        }
        else
        {
            OB_TOWER_BTN_RIGHT.SetActive(false);
        }

    }

    void CheckUI_Soldier(){
        
    }
}
