// Stand-in for Prime31's Google Play Games plug-in (a sign-in service): signed out until authenticate();
// snapshots are kept in a local file beside the PlayerPrefs file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Prime31
{
	public enum GPGSnapshotConflictPolicy { Manual, LongestPlaytime, LastKnownGood, MostRecentlyModified }

	public static class PlayGameServices
	{
		static bool signedIn;
		internal static void SignOut() { signedIn = false; }

		internal static string SnapshotFile
		{
			get
			{
				string prefs = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
				return (string.IsNullOrEmpty(prefs) ? "playerprefs.json" : prefs) + ".snapshots";
			}
		}

		public static bool isSignedIn() { return signedIn; }
		public static void authenticate() { signedIn = true; }

		public static void saveSnapshot(string snapshotName, bool createIfMissing, byte[] data, string description,
			GPGSnapshotConflictPolicy conflictPolicy, long playedTime, long progressValue)
		{
			Dictionary<string, string> all = File.Exists(SnapshotFile)
				? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(SnapshotFile))
				: new Dictionary<string, string>();
			all[snapshotName] = Convert.ToBase64String(data);
			File.WriteAllText(SnapshotFile, JsonSerializer.Serialize(all));
		}
	}
}
