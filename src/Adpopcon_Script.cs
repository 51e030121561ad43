/*
 * Receives offerwall rewards as GetGold messages, adds them to the lobby's gems, saves and closes
 * the UI. In test mode it adds a button that opens the offerwall.
 */
using UnityEngine;
using IgaworksUnityAOS;


public class Adpopcon_Script : MonoBehaviour
{
	public bool TestMode;
	private void Start ()
	{
		
	}

	private void GetGold (int getgoldint)
	{
		if (getgoldint != 0) {
			
			GameScript_Lobby_RENVATEC.instance.Plus_Gem (getgoldint);
			GameScript_Lobby_RENVATEC.instance.PlayerData_Save ();
			GameScript_Lobby_RENVATEC.instance.CloseUI ();
			EffectManager.instance.SystemMessage_Gem ("+" + getgoldint, 1);
		}
	}



	//테스트 
	void OnGUI ()
	{
		if (TestMode) {
			if (GUI.Button (new Rect (0, 0, 100, 100), "AD")) {

				ViewFreeShop ();


			}
		}

	}

	private void ViewFreeShop ()
	{
		IgaworksUnityPluginAOS.Adpopcorn.openOfferwall ();
	}
}
