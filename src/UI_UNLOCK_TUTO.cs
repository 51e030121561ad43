/*
 * Shows an unlock notice over the lobby: Start closes the lobby UI and clears its UI_ACTIVE flag,
 * and DesThis, reached by Escape or a 20-second timer, plays a click sound, sets the flag back to
 * true and destroys the object.
 */
using System.Collections;
using UnityEngine;

using System.Collections.Generic;
using JsonFx.Json;




public class UI_UNLOCK_TUTO : MonoBehaviour {
   private int Numb_LV;

   public UILabel Label_Name;
   public UILabel Label_value;
   private string getstring_;


	void Start () {
    GameScript_Lobby_RENVATEC.instance.CloseUI();
    GameScript_Lobby_RENVATEC.instance.UI_ACTIVE = false;
    // The coroutine is started by name, so this string must match the WaitDelete method exactly.
    StartCoroutine("WaitDelete");
	}
   IEnumerator WaitDelete()
   {
     yield return new WaitForSeconds(20.0f);
     DesThis();
    
   }

   public void GetNum_( int lv_ins_)
   {
     Numb_LV = lv_ins_ ;
     SetUI();
   }

   void SetUI()
   {
     getstring_ = "";
     Label_value.text = "" + getstring_;
   }
   public void DesThis()
   {
     EffectManager_Click.instance.AudioPlay_Click(0);
     GameScript_Lobby_RENVATEC.instance.UI_ACTIVE = true;
     Destroy(this.gameObject);
   }
   public void Check_New_Tap(int nowlv_)
   {
   }
    void Update()
    {
      if(Input.GetKeyDown(KeyCode.Escape))
      {
        DesThis();
      }
    }

}
