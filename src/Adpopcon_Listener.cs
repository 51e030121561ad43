/*
 * Starts the IGAWorks Android plugin and routes its offerwall callbacks to this component. When
 * the offerwall closes, pending rewards are fetched. Each reward callback confirms delivery to the
 * plugin, then forwards the quantity as a GetGold message to SENDGETGOLDOB, at most once per
 * reward key.
 */
using UnityEngine;
using IgaworksUnityAOS;

public class Adpopcon_Listener:MonoBehaviour
{
	public GameObject SENDGETGOLDOB;
	/// <summary>
	/// Running sum of received quantities, drawn on screen only when TestMode is on.
	/// </summary>
	int GetGoldTest;

	public bool TestMode;
	void OnGUI ()
	{
		if (TestMode) {
			GUI.Label (new Rect (100, 200, 100, 100), GetGoldTest.ToString ());
			
		}
	}
	
	
	void Awake ()
	{
		GetGoldTest = 0;
		Debug.Log (":::::: AWAKE ::::::");
		
		/*
		* 아이거 초기화 하더라
		*/
		IgaworksUnityPluginAOS.InitPlugin ();
		IgaworksUnityPluginAOS.Common.startApplication ();
		
		
		/*
		* 중복적립 방지를 위한 Listener 해제, android only
		* 이벤트 중복 실행 방지를 위해서,
		* 앱 실행하고 IgawCommon.startApplication 다음 부분에서 호출
		* wait all event is destroyed.
		*/
		IgaworksUnityPluginAOS.Adpopcorn.setClientRewardEventListener ();
		IgaworksUnityPluginAOS.Adpopcorn.setAdpopcornOfferwallEventListener ();
		
		
		// Delegates are assigned after the listeners are registered, so the plugin's closed,
		// reward-info and give-result events reach the three handlers below.
		IgaworksUnityPluginAOS.OnClosedOfferwallPage = new IgaworksUnityPluginAOS.onClosedOfferwallPage (this.mOnClosedOfferwallPage);
		IgaworksUnityPluginAOS.OnGetRewardInfo = new IgaworksUnityPluginAOS.onGetRewardInfo (this.mOnGetRewardInfo);
		IgaworksUnityPluginAOS.OnDidGiveRewardItemRequestResult = new IgaworksUnityPluginAOS.onDidGiveRewardItemRequestResult (this.mOnDidGiveRewardItemRequestResult);
	}
	
	void mOnGetRewardInfo (string campaignkey, string campaignname, string quantity, string cv, string rewardkey)
	{
		Debug.Log (":::::: mOnGetRewardInfo :::::: RewardInfo >>>>> " + campaignname + " // " + quantity);
		GetGoldTest = GetGoldTest + int.Parse (quantity);
		
		int tempint = int.Parse (quantity);
		
		
		/*
		* 보상지급 성공을 알리는 함수.
		*/
		IgaworksUnityPluginAOS.Adpopcorn.didGiveRewardItem (cv, rewardkey);
		
		// PlayerPrefs returns 0 for an unknown key, so a reward key pays only on its first
		// arrival; storing 1 blocks repeats, even across app restarts.
		if (PlayerPrefs.GetInt (rewardkey) == 0) {
			SENDGETGOLDOB.SendMessage ("GetGold", tempint);
			PlayerPrefs.SetInt (rewardkey, 1);
		}
		
	}
	
	void mOnDidGiveRewardItemRequestResult (bool isSuccess, string rewardkey)
	{
		Debug.Log (":::::: mOnDidGiveRewardItemRequestResult :::::: ");
		Debug.Log (":::::: isSuccess >>>>> " + isSuccess);
		Debug.Log (":::::: rewardkey >>>>> " + rewardkey);
	}
	
	void mOnClosedOfferwallPage ()
	{
		// Asks for rewards still owed, which come back through mOnGetRewardInfo.
		IgaworksUnityPluginAOS.Adpopcorn.getClientPendingRewardItems ();
	}
}
