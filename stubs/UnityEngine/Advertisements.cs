// Stand-in for Unity Ads, an ad service: every ad is ready and plays to the end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public static class Advertisement
	{
		/// <summary>Shows the ad of that placement; `finished` hears how it ended.</summary>
		public static void Show(string placementId, Action<ShowResult> finished)
		{
			Console.WriteLine("[ad] " + placementId + " shown to the end");
			if (finished != null) finished(ShowResult.Finished);
		}
	}
}
