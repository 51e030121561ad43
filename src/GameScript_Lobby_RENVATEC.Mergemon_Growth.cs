/*
 * Drives the lobby's mergemon screen: it redraws the team slots and the selected mergemon's
 * detail, upgrade and evolution panels, and it handles the button actions that spend gold, ruby,
 * soul stones or elemental stones. All state lives on the class and in the saved game data.
 * Index_MM_Rare holds the six team slots, State_Mergemon_T_Team is the slot being edited, and
 * State_Mergemon_T_Select_Numb is the chosen mergemon; in both, 0 means empty. Each action follows
 * the same pattern. It checks the currency against a DataBaseScript price, deducts it, changes the
 * saved arrays and calls PlayerData_Save. Only then does it redraw, through CheckUI_Mergemon_Rare
 * or SetUI, and play effects, so the screen always shows already-saved values.
 */
using UnityEngine;
using JsonFx.Json;

public partial class GameScript_Lobby_RENVATEC : MonoBehaviour
{
    /// <summary>
    /// Rebuilds the whole mergemon screen from current state and writes no game data, so callers
    /// run it after changing data. It draws the team row first, then calls
    /// CheckUI_Mergemon_CloseUI, then caches the selection and fills the panels. Index 0 stands for
    /// "none", yet arrays such as MergeMon_Grade and MergeMon_Lv are still read at index 0, so they
    /// need an entry there.
    /// </summary>
    public void CheckUI_Mergemon_Rare()
    {
        // Hides every slot highlight and then shows only the current slot's, so
        // State_Mergemon_T_Team must be a valid index into UI_INVEN_MERGEMON_TEAM_SELECT.
        for (int i = 0; i < UI_INVEN_MERGEMON_TEAM_SELECT.Length; i++)
        {
            UI_INVEN_MERGEMON_TEAM_SELECT[i].SetActive(false);
        }
        UI_INVEN_MERGEMON_TEAM_SELECT[State_Mergemon_T_Team].SetActive(true);

        double Power_Team_Sum = DataBaseScript.instance.Check_Now_Team_Power();
        TEAM_Label_Team_Power.text = "" + DataBaseScript.instance.Get_String_Number_Gold(Power_Team_Sum);

        // The slot count is fixed at six, so Index_MM_Rare and every TEAM_ widget array need at
        // least six entries.
        for (int i = 0; i < 6; i++)
        {
            int Numb = 0;
            int Numb_Star_ = 0;
            int Numb_Rare_ = 0;

            Numb = Index_MM_Rare[i];
            // The grade is read before the empty check, so an empty slot passes MergeMon_Grade[0]
            // to its star widget.
            Numb_Star_ = Singleton<DataManager>.Instance.gameData.MergeMon_Grade[Numb];

            if (Numb != 0)
            {
                Numb_Rare_ = DataTableManager.Instance.refMergemon[Numb].MM_RARE;
                TEAM_Label_Lv_Rare_MM[i].text = "Lv." + Singleton<DataManager>.Instance.gameData.MergeMon_Lv[Numb];
                // The plus total is blanked when it is 0, so "+0" never appears; the same rule is
                // repeated for the detail and upgrade labels below.
                TEAM_Label_Plus_Rare_MM[i].text = "+" + DataBaseScript.instance.Get_Plus_All(Numb);
                if (DataBaseScript.instance.Get_Plus_All(Numb) == 0)
                {
                    TEAM_Label_Plus_Rare_MM[i].text = "";
                }

                // The message name depends on rarity, and the grade is its argument.
                // DontRequireReceiver means no error is raised if the star object has no matching
                // handler.
                string Send_Message_ = DataBaseScript.instance.Get_String_Star_Send(Numb_Rare_);

                TEAM_OB_STAR[i].SendMessage(Send_Message_, Numb_Star_, SendMessageOptions.DontRequireReceiver);
                TEAM_SPRITE_MERGEMON[i].enabled = true;
                TEAM_SPRITE_MERGEMON[i].spriteName = DataBaseScript.instance.Get_String_Mergemon_Sprite_Name(Numb, Numb_Star_);
                TEAM_SPRITE_FLAME[i].color = DataBaseScript.instance.Get_Color_By_Star(Numb_Rare_);
                TEAM_SPRITE_FLAME_ROUND[i].color = DataBaseScript.instance.Get_Color_By_Star(Numb_Rare_);
            }
            else
            {
                TEAM_Label_Lv_Rare_MM[i].text = "";
                TEAM_Label_Plus_Rare_MM[i].text = "";

                TEAM_OB_STAR[i].SendMessage("SetStar", Numb_Star_, SendMessageOptions.DontRequireReceiver);
                TEAM_SPRITE_MERGEMON[i].enabled = true;
                // An empty slot shows the placeholder sprite "mm_0" with white frames and no level
                // or plus text.
                TEAM_SPRITE_MERGEMON[i].spriteName = "mm_0";
                TEAM_SPRITE_FLAME[i].color = Color.white;
                TEAM_SPRITE_FLAME_ROUND[i].color = Color.white;
            }
        }

        CheckUI_Mergemon_CloseUI();

        // Caches the selection's grade, rarity and element in fields. With no selection, the
        // rarity and element default to 1, so refMergemon is never indexed with 0 here.
        Index_Selected_Rare_Mergemon = State_Mergemon_T_Select_Numb;
        Star_Selected_Rare_Mergemon = Singleton<DataManager>.Instance.gameData.MergeMon_Grade[Index_Selected_Rare_Mergemon];

        if (Index_Selected_Rare_Mergemon != 0)
        {
            Rare_Selected_Rare_Mergemon = DataTableManager.Instance.refMergemon[Index_Selected_Rare_Mergemon].MM_RARE;
            Elemental_Selected_Rare_Mergemon = DataTableManager.Instance.refMergemon[Index_Selected_Rare_Mergemon].MM_ELEMENTAL;
        }
        else
        {
            Rare_Selected_Rare_Mergemon = 1;
            Elemental_Selected_Rare_Mergemon = 1;
        }

        int Numb_Select = State_Mergemon_T_Select_Numb;
        int Numb_Lv = Singleton<DataManager>.Instance.gameData.MergeMon_Lv[Numb_Select];
        int Numb_Star = Singleton<DataManager>.Instance.gameData.MergeMon_Grade[Numb_Select];
        int Numb_Name = 0;
        // The level-up price is taken from the current level before the branches. It is used only
        // by the level-up button further down.
        double upgrade_price = DataBaseScript.instance.Get_Price_Lvup_Mergemon_Rare(Numb_Lv);

        int Numb_mm_type = 0;
        int Numb_mm_element = 0;

        // Nothing is selected, so every detail label and button is blanked or hidden. The UPGRADE_
        // and Evol_ panels are not touched in this branch and keep what they last showed.
        if (State_Mergemon_T_Select_Numb == 0)
        {
            SELECTED_SPRITE_MERGEMON.enabled = false;
            SELECTED_SPRITE_FLAME[0].color = Color.gray;
            SELECTED_SPRITE_FLAME[1].color = Color.gray;
            SELECTED_OB_STAR.SetActive(false);
            SELECTED_Label_Lv_Rare_MM.text = "";
            SELECTED_Label_Plus_Rare_MM.text = "";
            SELECTED_Label_NAME.text = "";
            SELECTED_Label_RARE.text = "";
            SELECTED_Label_MAXLV.text = "";
            SELECTED_Label_DAMAGE.text = "";
            SELECTED_Label_HP.text = "";
            SELECTED_Label_DEFENSE.text = "";
            SELECTED_Label_TYPE.text = "";
            SELECTED_Label_ELEMENTAL.text = "";
            SELECTED_Label_SKILL.text = "";
            SELECTED_BTN_EQUIP.SetActive(false);
            SELECTED_BTN_EQUIPED.SetActive(false);
            SELECTED_BTN_UNEQUIP.SetActive(false);
            SELECTED_BTN_LVUP.SetActive(false);
            SELECTED_BTN_MAXLV.SetActive(false);
            SELECTED_BTN_UPGRADE.SetActive(false);
            SELECTED_BTN_TOLOCK.SetActive(false);
            SELECTED_BTN_TOUNLOCK.SetActive(false);
            SELECTED_OB_MERGEMON_LOCK.SetActive(false);
        }
        else
        {
            Numb_mm_type = DataTableManager.Instance.refMergemon[State_Mergemon_T_Select_Numb].MM_TYPE;
            Numb_mm_element = DataTableManager.Instance.refMergemon[State_Mergemon_T_Select_Numb].MM_ELEMENTAL;
            int mm_rare = DataTableManager.Instance.refMergemon[State_Mergemon_T_Select_Numb].MM_RARE;
            int mm_grade = Singleton<DataManager>.Instance.gameData.MergeMon_Grade[State_Mergemon_T_Select_Numb];
            int sp_numb = DataTableManager.Instance.refMergemon[State_Mergemon_T_Select_Numb].MM_SP1_INDEX;
            int sp_percent = DataTableManager.Instance.refMergemon[State_Mergemon_T_Select_Numb].MM_SP1_PERSENT;
            int sp_value = DataTableManager.Instance.refMergemon[State_Mergemon_T_Select_Numb].MM_SP1_VALUE;
            // mm_grade and Numb_Star come from the same MergeMon_Grade entry, so this cap matches
            // the one used for the level-up button below.
            int max_lv = DataBaseScript.instance.MAX_Lv_Mergemon_Rare(mm_grade);

            SELECTED_SPRITE_MERGEMON.enabled = true;
            SELECTED_SPRITE_MERGEMON.spriteName = DataBaseScript.instance.Get_String_Mergemon_Sprite_Name(State_Mergemon_T_Select_Numb, mm_grade);

            // When the MergeMon_Bool entry is false, the sprite is tinted black and the lock
            // overlay shown. The same flag later decides whether any action buttons appear.
            if (Singleton<DataManager>.Instance.gameData.MergeMon_Bool[State_Mergemon_T_Select_Numb])
            {
                SELECTED_SPRITE_MERGEMON.color = Color.white;
                SELECTED_OB_MERGEMON_LOCK.SetActive(false);
            }
            else
            {
                SELECTED_SPRITE_MERGEMON.color = Color.black;
                SELECTED_OB_MERGEMON_LOCK.SetActive(true);
            }

            SELECTED_SPRITE_FLAME[0].color = DataBaseScript.instance.Get_Color_By_Star(mm_rare);
            SELECTED_SPRITE_FLAME[1].color = DataBaseScript.instance.Get_Color_By_Star(mm_rare);
            SELECTED_OB_STAR.SetActive(true);
            string Send_Message_ = DataBaseScript.instance.Get_String_Star_Send(mm_rare);
            SELECTED_OB_STAR.SendMessage(Send_Message_, mm_grade, SendMessageOptions.DontRequireReceiver);
            SELECTED_Label_Lv_Rare_MM.text = "Lv." + Singleton<DataManager>.Instance.gameData.MergeMon_Lv[State_Mergemon_T_Select_Numb];

            SELECTED_Label_Plus_Rare_MM.text = "+" + DataBaseScript.instance.Get_Plus_All(State_Mergemon_T_Select_Numb);
            if (DataBaseScript.instance.Get_Plus_All(State_Mergemon_T_Select_Numb) == 0)
            {
                SELECTED_Label_Plus_Rare_MM.text = "";
            }

            Numb_Name = DataTableManager.Instance.refMergemon[State_Mergemon_T_Select_Numb].MM_NAME_INT;
            SELECTED_Label_NAME.text = "" + DataTableManager.Instance.GetData_Name(Numb_Name);
            SELECTED_Label_NAME.color = DataBaseScript.instance.Get_Color_By_Star(mm_rare);
            SELECTED_Label_RARE.text = "" + DataBaseScript.instance.Get_Name_Rare(mm_rare);
            SELECTED_Label_RARE.color = DataBaseScript.instance.Get_Color_By_Star(mm_rare);
            SELECTED_Label_MAXLV.text = "MAX LV : " + max_lv;

            // Each stat is computed at the current level and the next one to build a "now -> next"
            // preview. For example, level 9 shows Total_Damage_MMR_By_Lv at 9 followed by its
            // value at 10. The bracketed hex in the label text is a colour tag for the part after
            // the arrow.
            int T_Damage = DataBaseScript.instance.Total_Damage_MMR_By_Lv(State_Mergemon_T_Select_Numb, Numb_Lv, Numb_Star);
            int T_Damage_P = DataBaseScript.instance.Total_Damage_MMR_By_Lv(State_Mergemon_T_Select_Numb, Numb_Lv + 1, Numb_Star);
            double T_Hp = DataBaseScript.instance.Total_Hp_MMR_By_Lv(State_Mergemon_T_Select_Numb, Numb_Lv, Numb_Star);
            double T_Hp_P = DataBaseScript.instance.Total_Hp_MMR_By_Lv(State_Mergemon_T_Select_Numb, Numb_Lv + 1, Numb_Star);
            int T_Defense = DataBaseScript.instance.Total_Defense_MMR_By_Lv(State_Mergemon_T_Select_Numb, Numb_Lv, Numb_Star);
            int T_Defense_P = DataBaseScript.instance.Total_Defense_MMR_By_Lv(State_Mergemon_T_Select_Numb, Numb_Lv + 1, Numb_Star);

            SELECTED_Label_DAMAGE.text = "" + T_Damage + " -> [66FA33]" + T_Damage_P;
            SELECTED_Label_HP.text = "" + DataBaseScript.instance.Get_String_Number_Gold(T_Hp) + " -> [66FA33]" + DataBaseScript.instance.Get_String_Number_Gold(T_Hp_P);
            SELECTED_Label_DEFENSE.text = "" + T_Defense + " -> [66FA33]" + T_Defense_P;
            SELECTED_Label_TYPE.text = "" + DataBaseScript.instance.Get_Name_Type(Numb_mm_type);
            SELECTED_Label_ELEMENTAL.text = "" + DataBaseScript.instance.Get_Name_Elemental(Numb_mm_element);
            SELECTED_Label_SKILL.text = DataBaseScript.instance.Get_Skill_Name_With_Star(sp_numb, Numb_Star);
            SELECTED_Label_SKILL.color = Color.magenta;
            // The skill label is magenta from grade 2 up and red below grade 2.
            if (Numb_Star < 2)
            {
                SELECTED_Label_SKILL.color = Color.red;
            }
            // Lock buttons appear only when the MergeMon_Bool entry is true. The one shown is the
            // action that flips the current MergeMon_Lock value.
            if (Singleton<DataManager>.Instance.gameData.MergeMon_Bool[State_Mergemon_T_Select_Numb])
            {
                if (Singleton<DataManager>.Instance.gameData.MergeMon_Lock[State_Mergemon_T_Select_Numb])
                {
                    SELECTED_BTN_TOLOCK.SetActive(false);
                    SELECTED_BTN_TOUNLOCK.SetActive(true);
                }
                else
                {
                    SELECTED_BTN_TOLOCK.SetActive(true);
                    SELECTED_BTN_TOUNLOCK.SetActive(false);
                }
            }
            else
            {
                SELECTED_BTN_TOLOCK.SetActive(false);
                SELECTED_BTN_TOUNLOCK.SetActive(false);
            }



            // Unlike the detail sprite, the upgrade panel builds its sprite name from the index
            // alone, without the grade.
            UPGRADE_SPRITE_MERGEMON.spriteName = "mm_" + State_Mergemon_T_Select_Numb;

            UPGRADE_SPRITE_FLAME[0].color = DataBaseScript.instance.Get_Color_By_Star(mm_rare);
            UPGRADE_SPRITE_FLAME[1].color = DataBaseScript.instance.Get_Color_By_Star(mm_rare);
            UPGRADE_OB_STAR.SetActive(true);
            string Send_Message_2 = DataBaseScript.instance.Get_String_Star_Send(mm_rare);
            UPGRADE_OB_STAR.SendMessage(Send_Message_2, mm_grade, SendMessageOptions.DontRequireReceiver);

            UPGRADE_Label_Lv_Rare_MM.text = "Lv." + Singleton<DataManager>.Instance.gameData.MergeMon_Lv[State_Mergemon_T_Select_Numb];
            UPGRADE_Label_Plus_Rare_MM.text = "+" + DataBaseScript.instance.Get_Plus_All(State_Mergemon_T_Select_Numb);
            if (DataBaseScript.instance.Get_Plus_All(State_Mergemon_T_Select_Numb) == 0)
            {
                UPGRADE_Label_Plus_Rare_MM.text = "";
            }
            UPGRADE_Label_NAME.text = "" + DataTableManager.Instance.GetData_Name(Numb_Name);
            UPGRADE_Label_NAME.color = DataBaseScript.instance.Get_Color_By_Star(mm_rare);
            UPGRADE_Label_RARE.text = "" + DataBaseScript.instance.Get_Name_Rare(mm_rare);
            UPGRADE_Label_RARE.color = DataBaseScript.instance.Get_Color_By_Star(mm_rare);

            // Each line shows the base stat for the current level and grade plus the percentage
            // bonus from plus upgrades.
            UPGRADE_Label_DAMAGE.text = "" + DataBaseScript.instance.Get_Damage_By_Lv_Star_(State_Mergemon_T_Select_Numb, Singleton<DataManager>.Instance.gameData.MergeMon_Lv[State_Mergemon_T_Select_Numb], Numb_Star) + " + [FF9933]" + DataBaseScript.instance.Get_Plus_Damage_Persent_By_Upgrade(State_Mergemon_T_Select_Numb) + "%";
            UPGRADE_Label_HP.text = "" + DataBaseScript.instance.Get_Hp_By_Lv_Star_(State_Mergemon_T_Select_Numb, Singleton<DataManager>.Instance.gameData.MergeMon_Lv[State_Mergemon_T_Select_Numb], Numb_Star) + " + [FF9933]" + DataBaseScript.instance.Get_Plus_Hp_Persent_By_Upgrade(State_Mergemon_T_Select_Numb) + "%";
            UPGRADE_Label_DEFENSE.text = "" + DataBaseScript.instance.Get_Defense_By_Lv_Star_(State_Mergemon_T_Select_Numb, Singleton<DataManager>.Instance.gameData.MergeMon_Lv[State_Mergemon_T_Select_Numb], Numb_Star) + " + [FF9933]" + DataBaseScript.instance.Get_Plus_Defense_Persent_By_Upgrade(State_Mergemon_T_Select_Numb) + "%";

            UPGRADE_Label_TYPE.text = "" + DataBaseScript.instance.Get_Name_Type(Numb_mm_type);

            UPGRADE_Label_ELEMENTAL.text = "" + DataBaseScript.instance.Get_Name_Elemental(Numb_mm_element);
            UPGRADE_Label_ELEMENTAL.color = DataBaseScript.instance.Get_Color_Tribe_By_Numb(Numb_mm_element);

            UPGRADE_Label_CRI_PER.text = "" + DataBaseScript.instance.Default_Cri_Per() + "% + [FF9933]" + DataBaseScript.instance.Get_Plus_Cri_Per_Persent_By_Upgrade(State_Mergemon_T_Select_Numb) + "%";
            UPGRADE_Label_CRI_DAM.text = "" + DataBaseScript.instance.Default_Cri_Dam() + "% + [FF9933]" + DataBaseScript.instance.Get_Plus_Cri_Dam_Persent_By_Upgrade(State_Mergemon_T_Select_Numb) + "%";
            UPGRADE_Label_TRUE_DAMAGE.text = "" + DataBaseScript.instance.Default_True_Dam() + "% + [FF9933]" + DataBaseScript.instance.Get_Plus_True_Dam_Persent_By_Upgrade(State_Mergemon_T_Select_Numb) + "%";

            UPGRADE_Label_SKILL.text = DataBaseScript.instance.Get_Skill_Name_With_Star(sp_numb, Numb_Star);

            // Dims element stone icons 1 to 5, then brings the mergemon's own element to full
            // alpha. Entry 0 is left as it is, and the element value must index the array.
            for (int i = 1; i < 6; i++)
            {
                UPGRADE_SPRITE_ELE_STONE_ALPHA[i].alpha = 0.4f;
            }
            UPGRADE_SPRITE_ELE_STONE_ALPHA[Numb_mm_element].alpha = 1;

            // The three entries are read in this order below: copies owned, soul stones and gold.
            // They follow the order toevolve checks them in.
            double[] need_price = DataBaseScript.instance.Get_Need_Price_Evolution(Numb_Star);

            Evol_Sprite_Mat_MM.spriteName = "mm_" + State_Mergemon_T_Select_Numb;
            Evol_Sprite_Now_MM.spriteName = DataBaseScript.instance.Get_String_Mergemon_Sprite_Name(State_Mergemon_T_Select_Numb, Numb_Star);
            // The next-grade preview always uses grade + 1. At grade 5 or higher, the block
            // further down swaps the "can evolve" group for the max group.
            Evol_Sprite_Next_MM.spriteName = DataBaseScript.instance.Get_String_Mergemon_Sprite_Name(State_Mergemon_T_Select_Numb, Numb_Star + 1);

            Evol_OB_STAR_Now.SetActive(true);
            Evol_OB_STAR_Next.SetActive(true);
            Evol_OB_Can.SetActive(true);
            Evol_OB_Max.SetActive(false);
            Evol_OB_STAR_Now.SendMessage(Send_Message_2, Numb_Star, SendMessageOptions.DontRequireReceiver);
            Evol_OB_STAR_Next.SendMessage(Send_Message_2, Numb_Star + 1, SendMessageOptions.DontRequireReceiver);

            Evol_Label_Name.text = "" + DataTableManager.Instance.GetData_Name(Numb_Name);
            Evol_Label_Name.color = DataBaseScript.instance.Get_Color_By_Star(mm_rare);
            Evol_Label_RARE.text = "" + DataBaseScript.instance.Get_Name_Rare(mm_rare);
            Evol_Label_RARE_Next.text = "" + DataBaseScript.instance.Get_Name_Rare(mm_rare);
            Evol_Label_RARE.color = DataBaseScript.instance.Get_Color_By_Star(mm_rare);
            Evol_Label_RARE_Next.color = DataBaseScript.instance.Get_Color_By_Star(mm_rare);

            for (int i = 0; i < Evol_Sprite_Flame_All.Length; i++)
            {
                Evol_Sprite_Flame_All[i].color = DataBaseScript.instance.Get_Color_By_Star(mm_rare);
            }

            // Can_Evol only changes the button's alpha; the button itself stays active, and
            // toevolve checks the costs again. For example, 3 copies against a need of 5 gives a
            // red "3 / 5" and alpha 0.3. A gold shortfall lowers Can_Evol without recolouring any
            // label.
            bool Can_Evol = true;

            if (Singleton<DataManager>.Instance.gameData.MergeMon_Have[State_Mergemon_T_Select_Numb] >= need_price[0])
            {
                Evol_Label_Need_Mergemon.color = Color.green;
            }
            else
            {
                Evol_Label_Need_Mergemon.color = Color.red;
                Can_Evol = false;
            }

            if (Singleton<DataManager>.Instance.gameData.SoulStone >= need_price[1])
            {
                Evol_Label_Need_Material.color = Color.green;
            }
            else
            {
                Evol_Label_Need_Material.color = Color.red;
                Can_Evol = false;
            }

            if (GOLD >= need_price[2])
            {
            }
            else
            {
                Can_Evol = false;
            }

            Evol_Label_Need_Mergemon.text = "" + Singleton<DataManager>.Instance.gameData.MergeMon_Have[State_Mergemon_T_Select_Numb] + " / " + need_price[0];
            Evol_Label_Need_Material.text = "" + Singleton<DataManager>.Instance.gameData.SoulStone + " / " + need_price[1];
            Label_Evolv_Price.text = "" + DataBaseScript.instance.Get_String_Number_Gold(need_price[2]);

            if (Can_Evol)
            {
                Evol_Sprite_Btn.alpha = 1f;
            }
            else
            {
                Evol_Sprite_Btn.alpha = 0.3f;
            }

            // Runs after the prices are filled, so at grade 5 or higher the max overlay hides the
            // whole cost group.
            if (Numb_Star >= 5)
            {
                Evol_OB_Can.SetActive(false);
                Evol_OB_Max.SetActive(true);
            }

            //업그레이드 버튼 셋팅--------------------------------------------------------------------

            if (Singleton<DataManager>.Instance.gameData.MergeMon_Bool[State_Mergemon_T_Select_Numb])
            {
                // The selected mergemon already sits in the current slot. Unequip is offered only
                // for slots other than 0, so slot 0 cannot be emptied from here.
                if (Index_MM_Rare[State_Mergemon_T_Team] == State_Mergemon_T_Select_Numb)
                {
                    SELECTED_BTN_EQUIP.SetActive(false);
                    SELECTED_BTN_EQUIPED.SetActive(true);

                    if (State_Mergemon_T_Team == 0)
                    {
                        SELECTED_BTN_UNEQUIP.SetActive(false);
                    }
                    else
                    {
                        SELECTED_BTN_UNEQUIP.SetActive(true);
                    }
                }
                else
                {
                    SELECTED_BTN_EQUIP.SetActive(true);
                    SELECTED_BTN_EQUIPED.SetActive(false);
                    SELECTED_BTN_UNEQUIP.SetActive(false);

                    // Hides Equip when the current slot is empty, is not slot 0, and the selection
                    // is slot 0's mergemon. Traced through toequip_mmr with slots [7,0,…], slot 2
                    // and selection 7: slot 2 would become 7 and slot 0 would get the old value of
                    // slot 2, which is 0, leaving slot 0 empty.
                    if (State_Mergemon_T_Team != 0 && State_Mergemon_T_Select_Numb == Index_MM_Rare[0] && Index_MM_Rare[State_Mergemon_T_Team] == 0)
                    {
                        SELECTED_BTN_EQUIP.SetActive(false);
                    }
                }

                SELECTED_BTN_UPGRADE.SetActive(true);

                // The level cap depends on grade. At the cap, the level-up button gives way to the
                // max marker, and the stat labels drop the arrow preview to show only current
                // values.
                if (Numb_Lv < DataBaseScript.instance.MAX_Lv_Mergemon_Rare(Numb_Star))
                {
                    SELECTED_BTN_LVUP.SetActive(true);
                    SELECTED_BTN_MAXLV.SetActive(false);

                    Label_Price_Lvup.text = DataBaseScript.instance.Get_String_Number_Gold(upgrade_price);
                    // Alpha only signals whether the price is affordable; tolvup_mm checks the
                    // gold again before spending it.
                    if (GOLD >= upgrade_price)
                    {
                        SPRITE_BTN_LVUP.alpha = 1f;
                    }
                    else
                    {
                        SPRITE_BTN_LVUP.alpha = 0.3f;
                    }
                }
                else
                {
                    SELECTED_BTN_LVUP.SetActive(false);
                    SELECTED_BTN_MAXLV.SetActive(true);

                    SELECTED_Label_DAMAGE.text = "[66FA33]" + T_Damage;
                    SELECTED_Label_HP.text = "[66FA33]" + DataBaseScript.instance.Get_String_Number_Gold(T_Hp);
                    SELECTED_Label_DEFENSE.text = "[66FA33]" + T_Defense;
                }

                // Runs only for mergemons whose MergeMon_Bool entry is true, after the buttons are
                // set.
                OnOff_UI_Plus();
            }
            else
            {
                SELECTED_BTN_EQUIP.SetActive(false);
                SELECTED_BTN_EQUIPED.SetActive(false);
                SELECTED_BTN_UNEQUIP.SetActive(false);
                SELECTED_BTN_LVUP.SetActive(false);
                SELECTED_BTN_MAXLV.SetActive(false);
                SELECTED_BTN_UPGRADE.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Deactivating and then reactivating the object in the same frame makes Unity run OnDisable
    /// and then OnEnable on its components, which restarts whatever they do on enable.
    /// </summary>
    void OnOff_UI_Plus()
    {
        UI_ONOFF_PLUS.SetActive(false);
        UI_ONOFF_PLUS.SetActive(true);
    }

    /// <summary>
    /// Levels up the selected mergemon for gold. The price comes from its current level, and with
    /// too little gold nothing happens. The level and the Infor_MM_Lvup counter both rise by one
    /// and are saved before the screen, the materials, the team view and the inventory toggles are
    /// redrawn.
    /// </summary>
    void tolvup_mm()
    {
        int Numb_Lv = Singleton<DataManager>.Instance.gameData.MergeMon_Lv[State_Mergemon_T_Select_Numb];
        double upgrade_price = DataBaseScript.instance.Get_Price_Lvup_Mergemon_Rare(Numb_Lv);
        if(GOLD >= upgrade_price)
        {
            GOLD -= upgrade_price;
            Singleton<DataManager>.Instance.gameData.MergeMon_Lv[State_Mergemon_T_Select_Numb]++;
            Singleton<DataManager>.Instance.gameData.Infor_MM_Lvup++;
            PlayerData_Save();
            CheckUI_Mergemon_Rare();
            SetUI_Material();
            CheckUI_Team_Mergemon();
            SetUI_Soldier_Inven_Onoff_All();

            EffectManager.instance.AudioPlay_Success(0);
            UIEF_W_Script.instance.Make_UI_Effect(0);
            UIEF_W_Script.instance.MAKE_NGUI_EF_UPGRADE_MERGEMON(4);
            Lobby_UI_Script.instance.Check_Red_Icon();
        }
    }

    /// <summary>
    /// The same flow for the mergemon index passed in, using the Normal price table. It redraws
    /// with SetUI instead of the separate CheckUI calls.
    /// </summary>
    void tolvup_mm_normal(int index_)
    {
        int Numb_Lv = Singleton<DataManager>.Instance.gameData.MergeMon_Lv[index_];
        double upgrade_price = DataBaseScript.instance.Get_Price_Lvup_Mergemon_Normal(Numb_Lv);
        if (GOLD >= upgrade_price)
        {
            GOLD -= upgrade_price;
            Singleton<DataManager>.Instance.gameData.MergeMon_Lv[index_]++;
            Singleton<DataManager>.Instance.gameData.Infor_MM_Lvup++;
            PlayerData_Save();
            SetUI();

            EffectManager.instance.AudioPlay_Success(0);
            UIEF_W_Script.instance.LVUP_MM_Normal(index_);
            UIEF_W_Script.instance.Make_UI_Effect(0);
        }
    }

    /// <summary>
    /// Numb_index_ picks one of the six MergeMon_Plus_N arrays, numbered 1 to 6, for the selected
    /// mergemon. The cost is paid in the stone of its element. For example, a mergemon whose entry
    /// in the chosen plus array is 4 pays Get_Price_Upgrade_Mergemon_Rare(4) from
    /// Elemental_Stone[element], and that entry becomes 5.
    /// </summary>
    void upgrade_plus(int Numb_index_)
    {
        int Numb_MergemonElemental = 0;

        int Numb_Now_Index = 0;
        double Numb_Need_Stone = 0;
        double Numb_Now_Stone = 0;

        switch (Numb_index_)
        {
            case 1:
                Numb_Now_Index = Singleton<DataManager>.Instance.gameData.MergeMon_Plus_1[State_Mergemon_T_Select_Numb];
                break;
            case 2:
                Numb_Now_Index = Singleton<DataManager>.Instance.gameData.MergeMon_Plus_2[State_Mergemon_T_Select_Numb];
                break;
            case 3:
                Numb_Now_Index = Singleton<DataManager>.Instance.gameData.MergeMon_Plus_3[State_Mergemon_T_Select_Numb];
                break;
            case 4:
                Numb_Now_Index = Singleton<DataManager>.Instance.gameData.MergeMon_Plus_4[State_Mergemon_T_Select_Numb];
                break;
            case 5:
                Numb_Now_Index = Singleton<DataManager>.Instance.gameData.MergeMon_Plus_5[State_Mergemon_T_Select_Numb];
                break;
            case 6:
                Numb_Now_Index = Singleton<DataManager>.Instance.gameData.MergeMon_Plus_6[State_Mergemon_T_Select_Numb];
                break;
        }
        Numb_MergemonElemental = DataTableManager.Instance.refMergemon[State_Mergemon_T_Select_Numb].MM_ELEMENTAL;

        // Stones are pooled by element, so the mergemon's MM_ELEMENTAL must index Elemental_Stone.
        Numb_Now_Stone = Elemental_Stone[Numb_MergemonElemental];

        Numb_Need_Stone = DataBaseScript.instance.Get_Price_Upgrade_Mergemon_Rare(Numb_Now_Index);

        // The stones are deducted before the counter is raised, and both happen before the save.
        if (Numb_Need_Stone <= Numb_Now_Stone)
        {
            Elemental_Stone[Numb_MergemonElemental] -= Numb_Need_Stone;

            switch (Numb_index_)
            {
                case 1:
                    Singleton<DataManager>.Instance.gameData.MergeMon_Plus_1[State_Mergemon_T_Select_Numb]++;
                    break;
                case 2:
                    Singleton<DataManager>.Instance.gameData.MergeMon_Plus_2[State_Mergemon_T_Select_Numb]++;
                    break;
                case 3:
                    Singleton<DataManager>.Instance.gameData.MergeMon_Plus_3[State_Mergemon_T_Select_Numb]++;
                    break;
                case 4:
                    Singleton<DataManager>.Instance.gameData.MergeMon_Plus_4[State_Mergemon_T_Select_Numb]++;
                    break;
                case 5:
                    Singleton<DataManager>.Instance.gameData.MergeMon_Plus_5[State_Mergemon_T_Select_Numb]++;
                    break;
                case 6:
                    Singleton<DataManager>.Instance.gameData.MergeMon_Plus_6[State_Mergemon_T_Select_Numb]++;
                    break;
            }

            PlayerData_Save();
            SetUI();

            EffectManager.instance.AudioPlay_Success(0);
            UIEF_W_Script.instance.UPGRADE_PLUS_Rare(Numb_index_);
            UIEF_W_Script.instance.Make_UI_Effect(0);
        }
    }

    /// <summary>
    /// Repeats the three cost checks from the evolution panel, since the button stays clickable
    /// when costs are not met. On success it spends the copies, soul stones and gold, raises the
    /// grade by one, saves, spawns the evolution effect and closes the UI.
    /// </summary>
    void toevolve()
    {
        bool Can_Evol = true;

        int Numb_Star = Singleton<DataManager>.Instance.gameData.MergeMon_Grade[State_Mergemon_T_Select_Numb];
        double[] need_price = DataBaseScript.instance.Get_Need_Price_Evolution(Numb_Star);
        //need_price[0] = 몬스터
        //need_price[1] = 소울스톤
        //need_price[2] = 골드

        if (need_price[0] > Singleton<DataManager>.Instance.gameData.MergeMon_Have[State_Mergemon_T_Select_Numb])
        {
            Can_Evol = false;
        }
        if (need_price[1] > Singleton<DataManager>.Instance.gameData.SoulStone)
        {
            Can_Evol = false;
        }
        if (need_price[2] > GOLD)
        {
            Can_Evol = false;
        }

        if (Can_Evol)
        {
            // The copy and soul stone costs are cast to int because those counts are integers,
            // while gold stays a double.
            Singleton<DataManager>.Instance.gameData.MergeMon_Have[State_Mergemon_T_Select_Numb] -= (int)need_price[0];
            SOULSTONE -= (int)need_price[1];
            GOLD -= need_price[2];
            Singleton<DataManager>.Instance.gameData.MergeMon_Grade[State_Mergemon_T_Select_Numb]++;
            PlayerData_Save();

            // The effect object receives {index, new grade}. The grade is read after the
            // increment, so the effect shows the evolved form.
            GameObject OB_Get_MM = (GameObject)Instantiate(EffectManager.instance.OB_GET_Mergemon_With_Evol);
            int[] MMss = new int[2];
            MMss[0] = State_Mergemon_T_Select_Numb;
            MMss[1] = Singleton<DataManager>.Instance.gameData.MergeMon_Grade[State_Mergemon_T_Select_Numb];

            OB_Get_MM.SendMessage("GetMergemonData", MMss, SendMessageOptions.DontRequireReceiver);

            UIEF_W_Script.instance.Make_UI_Effect(0);

            CloseUI();
        }
    }

    /// <summary>
    /// Stores the chosen skin index as the selected trainer and saves it. It then updates the skin
    /// list, the battle skin and the tank's bullet data, in that order.
    /// </summary>
    void toequip_skin()
    {
        Singleton<DataManager>.Instance.gameData.Selected_Trainer = State_Skin_T_Select_Numb;

        PlayerData_Save();

        CheckUI_Skin();
        GameScript_Lobby_Battle.instance.SetSkin(Singleton<DataManager>.Instance.gameData.Selected_Trainer);
        Tank_Script.instance.Set_Bullet_Data();
        EffectManager_Click.instance.AudioPlay_Click(0);
    }

    /// <summary>
    /// Places the selection in the current slot, swapping when the mergemon already sits in another
    /// slot. For example, slots [3,5,…] with slot 0 chosen and 5 selected become [5,3,…]. If the
    /// selection is already in the current slot, both writes put back the same value.
    /// </summary>
    void toequip_mmr()
    {
        bool Is_Used = false;
        int Index_Used = 0;
        int Reser_index = Index_MM_Rare[State_Mergemon_T_Team];

        // The scan does not stop at a match, so if the index appears more than once, the last slot
        // wins.
        for (int i = 0; i < 6; i++)
        {
            if (Index_MM_Rare[i] == State_Mergemon_T_Select_Numb)
            {
                Is_Used = true;
                Index_Used = i;
            }
        }

        if (Is_Used)
        {
            Index_MM_Rare[State_Mergemon_T_Team] = State_Mergemon_T_Select_Numb;
            Index_MM_Rare[Index_Used] = Reser_index;
        }
        else
        {
            Index_MM_Rare[State_Mergemon_T_Team] = State_Mergemon_T_Select_Numb;
        }

        PlayerData_Save();
        CheckUI_Mergemon_Rare();
        SetUI_Material();
        CheckUI_Team_Mergemon();
        SetUI_Soldier_Inven_Onoff_All();
        EffectManager_Click.instance.AudioPlay_Click(0);

        // Runs after the save and the redraw, so it sees the new team layout.
        Changed_Monster();
    }

    /// <summary>
    /// Clears the current slot and resets the selection to 0. That makes the redraw take the
    /// nothing-selected branch.
    /// </summary>
    void toeunquip_mmr()
    {
        Index_MM_Rare[State_Mergemon_T_Team] = 0;
        PlayerData_Save();
        State_Mergemon_T_Select_Numb = 0;
        CheckUI_Mergemon_Rare();
        SetUI_Material();
        CheckUI_Team_Mergemon();
        SetUI_Soldier_Inven_Onoff_All();
        EffectManager_Click.instance.AudioPlay_Click(0);
    }

    /// <summary>
    /// Switches the top tab to 2 and then restarts the plus-upgrade UI.
    /// </summary>
    void toupgrade_mmr()
    {
        select_mergemon_top(2);
        OnOff_UI_Plus();
    }

    /// <summary>
    /// Sets the lock flag for the selected mergemon, saves it and redraws.
    /// </summary>
    void tolock_mergemon()
    {
        Singleton<DataManager>.Instance.gameData.MergeMon_Lock[State_Mergemon_T_Select_Numb] = true;
        PlayerData_Save();
        SetUI();
        EffectManager_Click.instance.AudioPlay_Click(0);
    }

    /// <summary>
    /// Clears the lock flag for the selected mergemon, saves it and redraws.
    /// </summary>
    void tounlock_mergemon()
    {
        Singleton<DataManager>.Instance.gameData.MergeMon_Lock[State_Mergemon_T_Select_Numb] = false;
        PlayerData_Save();
        SetUI();
        EffectManager_Click.instance.AudioPlay_Click(0);
    }

    /// <summary>
    /// Lab_Value[1] is the gold price for the lab entry's current level. On success, the level
    /// rises by one and is saved. The lab-dependent data is then refreshed: the data stream, the
    /// egg data and the auto-make setting.
    /// </summary>
    void toupgrade_lab_1_gold(int index_)
    {
        int Lab_Now_ = Singleton<DataManager>.Instance.gameData.Lab_Upgrade_Lv[index_];
        float[] Lab_Value = DataBaseScript.instance.Get_Data_Lab_Value(index_, Lab_Now_);

        if (GOLD >= Lab_Value[1])
        {
            GOLD -= Lab_Value[1];
            Singleton<DataManager>.Instance.gameData.Lab_Upgrade_Lv[index_]++;
            PlayerData_Save();
            SetUI();
            EffectManager.instance.AudioPlay_Success(0);
            UIEF_W_Script.instance.Make_UI_Effect(0);
            UIEF_W_Script.instance.UPGRADE_LAB(index_);
            DataStreamManager.instance.GetDataStream_Change();
            Get_Data_Egg();
            Game_Option.instance.SetAuto_Make();
        }
    }

    /// <summary>
    /// Same flow as the gold version, but the price is paid in RUBY.
    /// </summary>
    void toupgrade_lab_1(int index_)
    {
        int Lab_Now_ = Singleton<DataManager>.Instance.gameData.Lab_Upgrade_Lv[index_];
        float[] Lab_Value = DataBaseScript.instance.Get_Data_Lab_Value(index_, Lab_Now_);

        if (RUBY >= Lab_Value[1])
        {
            RUBY -= Lab_Value[1];
            Singleton<DataManager>.Instance.gameData.Lab_Upgrade_Lv[index_]++;
            PlayerData_Save();
            SetUI();
            EffectManager.instance.AudioPlay_Success(0);
            UIEF_W_Script.instance.Make_UI_Effect(0);
            UIEF_W_Script.instance.UPGRADE_LAB(index_);
            DataStreamManager.instance.GetDataStream_Change();
            Get_Data_Egg();
            Game_Option.instance.SetAuto_Make();
        }
    }
}
