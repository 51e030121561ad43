// Stand-ins for Prime31's Google billing and AdMob plug-ins. Billing answers unpaid: each purchase
// request is printed and refused through purchaseFailedEvent; only a test's own call (PayNext) lets the
// next one through, as purchaseSucceededEvent. AdMob has an ad ready at once and shows it to the end.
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

	public static class AdMobAndroid
	{
		public static bool isInterstitialReady() { return true; }
		public static void requestInterstitial(string adUnitId) { }
		public static void displayInterstitial() { Console.WriteLine("[ad] interstitial shown"); }
		public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement) { }
		public static void hideBanner(bool shouldHide) { }
		public static void destroyBanner() { }
		public static bool isRewardBasedAdReady() { return true; }
		public static void requestRewardBasedAd(string adUnitId) { }
		public static void showRewardBasedAd() { Console.WriteLine("[ad] video shown"); }
	}
}

public enum AdMobAndroidAd { Banner }
public enum AdMobAdPlacement { BottomCenter }
