// Stand-ins for Prime31's Google billing and AdMob plug-ins. Billing answers unpaid: each purchase
// request is printed and refused through purchaseFailedEvent; only a test's own call (PayNext) lets the
// next one through, as purchaseSucceededEvent. AdMob has an interstitial always ready; a rewarded video
// is ready as soon as it is requested, plays to the end, rewards through rewardBasedAdRewardedUserEvent
// and is then used up. Each ad shown and each banner change is printed.
using System;

namespace Prime31
{
	public class GooglePurchase
	{
		public string productId;
	}

	/// <summary>The results of purchase requests.</summary>
	public static class GoogleIABManager
	{
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		/// <summary>The error text and Google's response code (1: the player did not pay).</summary>
		public static event Action<string, int> purchaseFailedEvent;

		internal static void Reset() { purchaseSucceededEvent = null; purchaseFailedEvent = null; GoogleIAB.paid = false; }

		internal static void Answer(string sku, bool paid)
		{
			Console.WriteLine("[billing] " + sku + (paid ? ": paid" : ": not paid"));
			if (paid) { if (purchaseSucceededEvent != null) purchaseSucceededEvent(new GooglePurchase { productId = sku }); }
			else if (purchaseFailedEvent != null) purchaseFailedEvent("not paid", 1);
		}
	}

	public static class GoogleIAB
	{
		internal static bool paid;

		/// <summary>For a test only: the next purchase request goes through.</summary>
		public static void PayNext() { paid = true; }

		public static void init(string publicKey) { }
		public static void queryInventory(string[] skus) { }
		public static void purchaseProduct(string sku, string developerPayload, string obfuscatedAccountId)
		{
			bool now = paid;
			paid = false;
			GoogleIABManager.Answer(sku, now);
		}
	}

	/// <summary>The reward of a rewarded video that played to the end: its type and amount.</summary>
	public static class AdMobAndroidManager
	{
		public static event Action<string, float> rewardBasedAdRewardedUserEvent;

		internal static void Reset() { rewardBasedAdRewardedUserEvent = null; AdMobAndroid.videoLoaded = false; }

		internal static void Rewarded() { if (rewardBasedAdRewardedUserEvent != null) rewardBasedAdRewardedUserEvent("reward", 1); }
	}

	public static class AdMobAndroid
	{
		internal static bool videoLoaded;

		public static bool isInterstitialReady() { return true; }
		public static void requestInterstitial(string adUnitId) { }
		public static void displayInterstitial() { Console.WriteLine("[ad] interstitial shown"); }
		public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement) { Console.WriteLine("[ad] banner at " + placement); }
		public static void hideBanner(bool shouldHide) { Console.WriteLine(shouldHide ? "[ad] banner hidden" : "[ad] banner shown"); }
		public static void destroyBanner() { Console.WriteLine("[ad] banner removed"); }
		public static bool isRewardBasedAdReady() { return videoLoaded; }
		public static void requestRewardBasedAd(string adUnitId)
		{
			Console.WriteLine("[ad] video requested");
			videoLoaded = true;
		}
		public static void showRewardBasedAd()
		{
			if (!videoLoaded) return;
			videoLoaded = false;
			Console.WriteLine("[ad] video shown to the end");
			AdMobAndroidManager.Rewarded();
		}
	}
}

public enum AdMobAndroidAd { Banner }
public enum AdMobAdPlacement { BottomCenter }
