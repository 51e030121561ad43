/*
 * Creates the Java-side IGAWorks LiveOps popup event manager for the current Unity activity,
 * passing it a proxy that forwards popup events to the given Unity listener.
 */
using UnityEngine;
using IgaworksUnityAOS;

namespace IgaworksUnityAOS
{
	internal class LiveOpsPopupEventManagerPlugin
	{
		AndroidJavaObject popupEventMgrAndroidObject;
		public LiveOpsPopupEventManagerPlugin (IgawLiveOpsPopupUnityEventListener listener)
		{   
			AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
			popupEventMgrAndroidObject = new AndroidJavaObject ("com.igaworks.unity.plugin.IgawLiveOpsPopupEventManager", currentActivity, new AJPLiveOpsPopupUnityEventListener (listener));
		}
	}
}
