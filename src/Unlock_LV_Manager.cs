/*
 * Maps player levels to the feature-unlock text shown for them. The level thresholds are public
 * fields, mostly set from the Unity inspector, with a few given defaults here; Awake publishes
 * this component as the static instance. Get_Unlock_String_By_Level compares a level against those
 * thresholds in a fixed order and returns three lines built from language-table entries: a
 * bracketed heading, the feature name and an optional extra line.
 */
using UnityEngine;
using JsonFx.Json;

public class Unlock_Lv_Manager : MonoBehaviour
{
  public static Unlock_Lv_Manager instance;
  /// <summary>
  /// Fields without an initializer start at 0 unless the inspector sets them, so several can share
  /// a value; only the first matching branch below is used.
  /// </summary>
  public int LV_0_MONSTER_BTN;
  public int LV_1_LAB_BTN;
  public int LV_2_TRAINER_BTN;
  public int LV_3_SHOP_BTN;

  public int LV_8_BATTLE_BTN;
  public int LV_SKILL_TAP;

  public int LV_AUTO_MAKE = 5;

  public int LV_RUNE_TAP;
  public int LV_TRAININGBOOK_TAP;
  public int LV_SHOP_ITEM_TAP;
  public int LV_SHOP_MONSTER_TAP;
  public int LV_SOLDIER_UPGRADE_BTN;
  public int LV_BATTLE_2_TAP;
  public int LV_BATTLE_3_TAP;
  public int LV_BATTLE_4_TAP;
  public int LV_BATTLE_5_TOWER;
  public int LV_MAGICSHOP_TAP = 5;
  public int LV_RETURN;
  public int LV_QUEST_FIRST_GET_EVOL = 7;

  public int LV_RUSH;
  public int LV_EVENT_DAY7 = 5;
  void Awake()
  {
    // Most comparisons in Get_Unlock_String_By_Level read thresholds through instance, so this
    // must run before any call, and if several managers exist the last one to wake supplies those
    // thresholds.
    instance = this;
    SetIOS();
  }
  void SetIOS()
  {

  }

  public string[] Get_Unlock_String_By_Level(int level_p_)
  {
    // The result always has three entries and never holds null; a level that matches no threshold
    // returns three empty strings.
    string[] temp = new string[3];
    temp[0] = "";
    temp[1] = "";
    temp[2] = "";

    // Every branch uses language entry 542 in brackets as the first line, so only the second and
    // third lines differ per feature.
    if (level_p_ == this.LV_0_MONSTER_BTN)
    {
      temp[0] = "[" + DataTableManager.Instance.GetLanguageData(542) + "]";
      temp[1] = "" + DataTableManager.Instance.GetLanguageData(118);
      temp[2] = "";
    }
    else if (level_p_ == instance.LV_1_LAB_BTN)
    {
      temp[0] = "[" + DataTableManager.Instance.GetLanguageData(542) + "]";
      temp[1] = "" + DataTableManager.Instance.GetLanguageData(65);
      temp[2] = "";

    }
    else if (level_p_ == instance.LV_2_TRAINER_BTN)
    {
      temp[0] = "[" + DataTableManager.Instance.GetLanguageData(542) + "]";
      temp[1] = "" + DataTableManager.Instance.GetLanguageData(415);
      temp[2] = "" + DataTableManager.Instance.GetLanguageData(24);
    }
    else if (level_p_ == instance.LV_SKILL_TAP)
    {
      temp[0] = "[" + DataTableManager.Instance.GetLanguageData(542) + "]";
      temp[1] = "" + DataTableManager.Instance.GetLanguageData(416);
      temp[2] = "";

    }
    else if (level_p_ == instance.LV_8_BATTLE_BTN)
    {
      temp[0] = "[" + DataTableManager.Instance.GetLanguageData(542) + "]";
      // Battle tiers share entry 212 and append a tier-specific entry in parentheses, here 533;
      // the later tiers use 534, 535 and 537.
      temp[1] = DataTableManager.Instance.GetLanguageData(212) + "(" + DataTableManager.Instance.GetLanguageData(533) + ")";
      temp[2] = "";

    }
    else if (level_p_ == instance.LV_BATTLE_2_TAP)
    {
      temp[0] = "[" + DataTableManager.Instance.GetLanguageData(542) + "]";
      temp[1] = DataTableManager.Instance.GetLanguageData(212) + "(" + DataTableManager.Instance.GetLanguageData(534) + ")";
      temp[2] = "" + DataTableManager.Instance.GetLanguageData(488);
    }
    else if (level_p_ == instance.LV_BATTLE_3_TAP)
    {
      temp[0] = "[" + DataTableManager.Instance.GetLanguageData(542) + "]";
      temp[1] = DataTableManager.Instance.GetLanguageData(212) + "(" + DataTableManager.Instance.GetLanguageData(535) + ")";
      temp[2] = "";
    }
    else if (level_p_ == instance.LV_BATTLE_5_TOWER)
    {
      temp[0] = "[" + DataTableManager.Instance.GetLanguageData(542) + "]";
      temp[1] = DataTableManager.Instance.GetLanguageData(212) + "(" + DataTableManager.Instance.GetLanguageData(537) + ")";
      temp[2] = "";
    }
    else if (level_p_ == instance.LV_TRAININGBOOK_TAP)
    {
      temp[0] = "[" + DataTableManager.Instance.GetLanguageData(542) + "]";
      temp[1] = "" + DataTableManager.Instance.GetLanguageData(115);
      temp[2] = "";
    }
    else if (level_p_ == instance.LV_QUEST_FIRST_GET_EVOL)
    {
      temp[0] = "[" + DataTableManager.Instance.GetLanguageData(542) + "]";
			temp[1] = "" + DataTableManager.Instance.GetLanguageData(347);
		  temp[2] = "" + DataTableManager.Instance.GetLanguageData(95);
    }
    else if (level_p_  == instance.LV_RETURN)
    {
      temp[0] = "[" + DataTableManager.Instance.GetLanguageData(542) + "]";
      temp[1] = "" + DataTableManager.Instance.GetLanguageData(141);
      temp[2] = "";
    }
    else if (level_p_ == instance.LV_MAGICSHOP_TAP)
    {
      temp[0] = "[" + DataTableManager.Instance.GetLanguageData(542) + "]";
      temp[1] = "" + DataTableManager.Instance.GetLanguageData(599);
      temp[2] = "";
    }
    else if(level_p_ == instance.LV_AUTO_MAKE)
		{
		 temp[0] = "[" + DataTableManager.Instance.GetLanguageData(542) + "]";
		 temp[1] = "" + DataTableManager.Instance.GetLanguageData(452);
		 temp[2] = "" + DataTableManager.Instance.GetLanguageData(453);
		}
    
    return temp;
  }


}
