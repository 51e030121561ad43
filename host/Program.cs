// The host: plays the engine's part. It loads "0_Logo", runs the frame loop and turns typed commands
// (stdin, or a file through --script FILE) into the player's taps, drags and waits.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		TextReader input = args.Length == 2 && args[0] == "--script" ? new StreamReader(args[1]) : Console.In;
		bool live = input == Console.In && !Console.IsInputRedirected;
		Start();
		Engine.Frame();
		BlockingCollection<string> lines = new BlockingCollection<string>();
		Thread reader = new Thread(() =>
		{
			for (string l; (l = input.ReadLine()) != null;) lines.Add(l);
			lines.CompleteAdding();
		}) { IsBackground = true };
		reader.Start();
		while (!Engine.QuitRequested)
		{
			string line;
			// At the keyboard the game runs on in real time while nothing is typed; from a script or a
			// pipe, time moves only through commands, so a run is repeatable.
			if (live ? !lines.TryTake(out line, (int)(Engine.FrameStep * 1000)) : !lines.TryTake(out line, -1))
			{
				if (lines.IsCompleted) break;
				Engine.Frame();
				continue;
			}
			if (!live) Console.WriteLine("> " + line);
			Execute(line, Console.Out);
		}
		Quit();
		return 0;
	}

	/// <summary>A fresh engine with the game's scenes and "0_Logo" loaded; its first frame is yet to run.
	/// Seed 0 rolls from the clock, as the host does; tests pass one fixed seed.</summary>
	public static void Start(int seed = 0)
	{
		Engine.Reset(seed);
		Scenes.Register();
		Engine.LoadScene("0_Logo");
	}

	/// <summary>The app ends: OnApplicationQuit, then no further frame; the teardown writes PlayerPrefs out.</summary>
	public static void Quit()
	{
		Engine.Broadcast("OnApplicationQuit");
		Engine.Reset();
	}

	/// <summary>One typed command: a tap (`Script method [arg]`), drag, back, wait, show, scene or quit.</summary>
	public static void Execute(string line, TextWriter output)
	{
		string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		switch (w[0])
		{
			case "quit":
				Application.Quit();
				return;
			case "scene":
				output.WriteLine(Application.loadedLevelName);
				return;
			case "show":
				foreach (GameObject go in Engine.All())
				{
					UILabel label = go.GetComponent<UILabel>();
					if (label != null && label.enabled && go.activeInHierarchy && label.text != "") output.WriteLine(go.name + ": " + label.text);
				}
				// What the camera shows on the field: the tagged objects a tap or a drag can reach.
				foreach (GameObject go in Engine.All())
					if (go.tag != "Untagged" && go.activeInHierarchy && go.GetComponent<Collider2D>() != null)
						output.WriteLine(go.name + " [" + go.tag + "] at " + go.transform.position.x.ToString("0.00", CultureInfo.InvariantCulture) + " " + go.transform.position.y.ToString("0.00", CultureInfo.InvariantCulture));
				return;
			case "wait":
				Engine.Run(Number(w, 1));
				return;
			case "back":
				Engine.Escape();
				Engine.Frame();
				return;
			case "drag":
				if (w.Length < 5) { output.WriteLine("drag x1 y1 x2 y2"); return; }
				float x1 = Number(w, 1), y1 = Number(w, 2), x2 = Number(w, 3), y2 = Number(w, 4);
				Engine.PointerDown(x1, y1);
				Engine.Frame();
				for (int i = 1; i <= 5; i++)
				{
					Engine.PointerMove(x1 + (x2 - x1) * i / 5f, y1 + (y2 - y1) * i / 5f);
					Engine.Frame();
				}
				Engine.PointerUp(x2, y2);
				Engine.Frame();
				return;
		}
		Tap(w, output);
	}

	static float Number(string[] w, int i)
	{
		float f;
		return w.Length > i && float.TryParse(w[i], NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : 0f;
	}

	/// <summary>An NGUI button: SendMessage(method, arg) to the object holding that script in the loaded scene.</summary>
	static void Tap(string[] w, TextWriter output)
	{
		if (w.Length < 2) { output.WriteLine("unknown command: " + w[0]); return; }
		// Billing's answer to a paid purchase, not a button: only a payment may call it.
		if (w[1] == "BuySuccess") { output.WriteLine("BuySuccess is billing's answer to a paid purchase, not a tap"); return; }
		Type type = typeof(DataManager).Assembly.GetType(w[0]) ?? typeof(Engine).Assembly.GetType(w[0]);
		Component target = type == null ? null : Engine.All().Select(go => go.GetComponent(type)).FirstOrDefault(c => c != null);
		if (target == null) { output.WriteLine("no " + w[0] + " in the scene"); return; }
		if (!target.gameObject.activeInHierarchy) { output.WriteLine(w[0] + " is hidden"); return; }
		object arg = null;
		if (w.Length > 2)
		{
			string a = string.Join(" ", w.Skip(2));
			int i;
			float f;
			if (int.TryParse(a, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) arg = i;
			else if (float.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) arg = f;
			else arg = a;
		}
		target.gameObject.SendMessage(w[1], arg);
		// A tap that quits (exit, reset) ends the app: no frame runs after it.
		if (!Engine.QuitRequested) Engine.Frame();
	}
}
