// Stand-ins for Prime31's Google billing and AdMob plug-ins. Billing answers unpaid: no purchase ever
// goes through (the request is only recorded). AdMob has an ad ready at once and shows it to the end.
using System;

namespace Prime31
{
	public static class GoogleIAB
	{
		public static void init(string publicKey) { }
		public static void queryInventory(string[] skus) { }
		public static void purchaseProduct(string sku, string developerPayload, string obfuscatedAccountId)
		{
			Console.WriteLine("[billing] " + sku + ": not paid");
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
