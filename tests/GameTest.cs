using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh PlayerPrefs file and a reset engine holding the host's scenes.</summary>
public abstract class GameTest : IDisposable
{
	/// <summary>Every test rolls on this seed, so each run of a test rolls the same.</summary>
	protected const int Seed = 1;

	readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		Program.Start(Seed);
	}

	public void Dispose()
	{
		Engine.Reset();
		File.Delete(prefs);
		File.Delete(prefs + ".snapshots");
	}

	/// <summary>Saves the given changes to a fresh save, then starts the game again on it.</summary>
	protected static void StartWith(Action<DataManager.GameData> change)
	{
		Engine.Frame();
		change(DataManager.Instance.gameData);
		DataManager.Instance.SaveData();
		Program.Start(Seed);
	}

	protected static T Find<T>() where T : Component
	{
		return Engine.All().Select(go => go.GetComponent<T>()).FirstOrDefault(c => c != null);
	}

	protected static DataManager.GameData Saved { get { return PlayerPrefsPro2.GetClass<DataManager.GameData>("gameData"); } }

	/// <summary>Runs frames, a step at a time, until done holds or the seconds are up; done must hold.</summary>
	protected static void WaitFor(Func<bool> done, float seconds, float step = 0.1f)
	{
		for (float t = 0; t < seconds && !done(); t += step) Do(FormattableString.Invariant($"wait {step}"));
		Assert.True(done());
	}

	/// <summary>Types the commands and returns what the game and the stand-ins printed (ads, links, Play Games screens).</summary>
	protected static string Printed(params string[] commands)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try { foreach (string c in commands) Do(c); }
		finally { Console.SetOut(console); }
		return printed.ToString();
	}

	/// <summary>The message line (CLEAR, FAIL, red texts, rewards) while it shows.</summary>
	protected static string Message { get { UILabel label = EffectManager.instance.Label_Message; return label.gameObject.activeSelf ? label.text : ""; } }

	/// <summary>What `show` prints, a line each.</summary>
	protected static string[] Screen() { return Do("show").Split(Environment.NewLine); }

	/// <summary>The first object's T for which which holds (a row of a list screen).</summary>
	protected static T Row<T>(Func<T, bool> which) where T : Component
	{
		return Engine.All().Select(go => go.GetComponent<T>()).First(row => row != null && which(row));
	}

	/// <summary>Types a command into the host, as the player would, and returns what it printed.</summary>
	protected static string Do(string command)
	{
		StringWriter output = new StringWriter();
		Program.Execute(command, output);
		return output.ToString();
	}
}
