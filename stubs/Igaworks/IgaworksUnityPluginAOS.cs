// Stand-in for the Igaworks (Adpopcorn offerwall) plug-in, an ad service: the offerwall opens and
// closes at once (printed), and hands out nothing by itself: only the rewards a test queued with
// QueueReward, until the game confirms each with didGiveRewardItem.
using System.Collections.Generic;

namespace IgaworksUnityAOS
{
	public static class IgaworksUnityPluginAOS
	{
		public delegate void onClosedOfferwallPage();
		public delegate void onGetRewardInfo(string campaignkey, string campaignname, string quantity, string cv, string rewardkey);
		public delegate void onDidGiveRewardItemRequestResult(bool isSuccess, string rewardkey);

		public static onClosedOfferwallPage OnClosedOfferwallPage;
		public static onGetRewardInfo OnGetRewardInfo;
		public static onDidGiveRewardItemRequestResult OnDidGiveRewardItemRequestResult;

		static readonly List<string[]> pending = new List<string[]>();
		internal static void Reset() { pending.Clear(); OnClosedOfferwallPage = null; OnGetRewardInfo = null; OnDidGiveRewardItemRequestResult = null; }

		/// <summary>For a test: a reward the offerwall will hand back (campaign key, name, quantity, reward key).</summary>
		public static void QueueReward(string campaignkey, string campaignname, int quantity, string rewardkey)
		{
			pending.Add(new[] { campaignkey, campaignname, quantity.ToString(), "cv-" + rewardkey, rewardkey });
		}

		public static void InitPlugin() { }

		public static class Common
		{
			public static void startApplication() { }
		}

		public static class Adpopcorn
		{
			public static void setClientRewardEventListener() { }
			public static void setAdpopcornOfferwallEventListener() { }

			public static void openOfferwall()
			{
				System.Console.WriteLine("[offerwall] opened and closed");
				if (OnClosedOfferwallPage != null) OnClosedOfferwallPage();
			}

			public static void getClientPendingRewardItems()
			{
				foreach (string[] r in pending.ToArray())
					if (OnGetRewardInfo != null) OnGetRewardInfo(r[0], r[1], r[2], r[3], r[4]);
			}

			/// <summary>The game confirms a reward: it is no longer pending.</summary>
			public static void didGiveRewardItem(string cv, string rewardkey)
			{
				pending.RemoveAll(r => r[4] == rewardkey);
				if (OnDidGiveRewardItemRequestResult != null) OnDidGiveRewardItemRequestResult(true, rewardkey);
			}
		}
	}

	public interface IgawLiveOpsPopupUnityEventListener { }

	/// <summary>Carries the game's popup listener to the Java side (there is none here).</summary>
	public class AJPLiveOpsPopupUnityEventListener
	{
		public readonly IgawLiveOpsPopupUnityEventListener listener;
		public AJPLiveOpsPopupUnityEventListener(IgawLiveOpsPopupUnityEventListener listener) { this.listener = listener; }
	}
}
