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

	/// <summary>Types a command into the host, as the player would, and returns what it printed.</summary>
	protected static string Do(string command)
	{
		StringWriter output = new StringWriter();
		Program.Execute(command, output);
		return output.ToString();
	}
}
