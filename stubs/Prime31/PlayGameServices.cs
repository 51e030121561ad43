// Stand-in for Prime31's Google Play Games plug-in (a sign-in service): signed out until authenticate(),
// which always succeeds; snapshots are kept in a local file beside the PlayerPrefs file, and their
// save and load results come back through the two events on the next frame (as the Java side's
// messages do); scores and achievements are recorded, and its achievement and leaderboard screens
// list them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Prime31
{
	public enum GPGSnapshotConflictPolicy { Manual, LongestPlaytime, LastKnownGood, MostRecentlyModified }

	public class GPGPlayerInfo
	{
		public string name;
	}

	public static class PlayGameServices
	{
		static bool signedIn;
		/// <summary>A snapshot save finished (true) or failed (false).</summary>
		public static event Action<bool> snapshotSaved;
		/// <summary>A snapshot load finished: its bytes, or null when there is no such snapshot.</summary>
		public static event Action<byte[]> snapshotLoaded;
		/// <summary>What was reported, newest last: "score board value" and "achievement id".</summary>
		public static readonly List<string> Reported = new List<string>();

		internal static void SignOut()
		{
			signedIn = false;
			snapshotSaved = null;
			snapshotLoaded = null;
			Reported.Clear();
			results.Clear();
		}

		static readonly List<Action> results = new List<Action>();
		static Results receiver;

		/// <summary>Hands the results to the game on the frame after the call, as the plug-in's messages arrive.</summary>
		class Results : UnityEngine.MonoBehaviour
		{
			void Update()
			{
				Action[] now = results.ToArray();
				results.Clear();
				foreach (Action result in now) result();
			}
		}

		static void Later(Action result)
		{
			if (receiver == null)
			{
				UnityEngine.GameObject go = new UnityEngine.GameObject("PlayGameServices");
				UnityEngine.Object.DontDestroyOnLoad(go);
				receiver = go.AddComponent<Results>();
			}
			results.Add(result);
		}

		static string SnapshotFile
		{
			get
			{
				string prefs = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
				return (string.IsNullOrEmpty(prefs) ? "playerprefs.json" : prefs) + ".snapshots";
			}
		}

		static Dictionary<string, string> Snapshots()
		{
			return File.Exists(SnapshotFile)
				? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(SnapshotFile))
				: new Dictionary<string, string>();
		}

		public static bool isSignedIn() { return signedIn; }
		public static void authenticate() { signedIn = true; }
		public static GPGPlayerInfo getLocalPlayerInfo() { return new GPGPlayerInfo { name = "Player" }; }
		public static void showAchievements() { Console.WriteLine("[Play Games achievements: " + Shown("achievement ") + "]"); }
		public static void showLeaderboards() { Console.WriteLine("[Play Games leaderboards: " + Shown("score ") + "]"); }
		static string Shown(string kind) { return string.Join(", ", Reported.FindAll(r => r.StartsWith(kind)).ConvertAll(r => r.Substring(kind.Length))); }
		public static void showSnapshotList(int maxSnapshots, string title, bool allowAdd, bool allowDelete)
		{
			Console.WriteLine("[Play Games saved games: " + string.Join(", ", Snapshots().Keys) + "]");
		}
		public static void submitScore(string leaderboardId, long score) { Reported.Add("score " + leaderboardId + " " + score); }
		public static void unlockAchievement(string achievementId) { Reported.Add("achievement " + achievementId); }

		public static void saveSnapshot(string snapshotName, bool createIfMissing, byte[] data, string description,
			GPGSnapshotConflictPolicy conflictPolicy, long playedTime, long progressValue)
		{
			Dictionary<string, string> all = Snapshots();
			bool ok = signedIn && (createIfMissing || all.ContainsKey(snapshotName));
			if (ok)
			{
				all[snapshotName] = Convert.ToBase64String(data);
				File.WriteAllText(SnapshotFile, JsonSerializer.Serialize(all));
			}
			Later(() => { if (snapshotSaved != null) snapshotSaved(ok); });
		}

		public static void loadSnapshot(string snapshotName)
		{
			string data;
			byte[] bytes = signedIn && Snapshots().TryGetValue(snapshotName, out data) ? Convert.FromBase64String(data) : null;
			Later(() => { if (snapshotLoaded != null) snapshotLoaded(bytes); });
		}
	}
}
