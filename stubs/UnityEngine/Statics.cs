// Stand-ins for Unity's static services: Time, Input, Camera, Application, PlayerPrefs (kept in a
// JSON file), Debug, SystemInfo, Screen, GUI.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		internal static Vector3 pointer;
		internal static bool down, up, escape;
		public static Vector3 mousePosition { get { return pointer; } }
		/// <summary>
		/// Only button 0 can ever read as pressed here, unlike Unity, which also reports the other
		/// mouse buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		/// <summary>
		/// Only Escape can read as pressed here, unlike Unity, where any key can.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && escape; }
		internal static void EndFrame() { down = up = escape = false; }
	}

	/// <summary>The one orthographic camera: a screen point is the world point (x, y).</summary>
	public class Camera : Behaviour
	{
		static Camera main_;
		public static Camera main
		{
			get
			{
				if (main_ == null)
				{
					GameObject go = new GameObject("Main Camera", false);
					go.transform.position = new Vector3(0f, 0f, -10f);
					main_ = new Camera();
					main_.Attach(go);
					go.components.Add(main_);
				}
				return main_;
			}
		}
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(new Vector3(position.x, position.y, -10f), Vector3.forward); }
		/// <summary>
		/// The z given is ignored and the result lies at z 0, unlike Unity, where z is the distance
		/// from the camera.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) { return new Vector3(position.x, position.y, 0f); }
	}

	public enum SystemLanguage { English, Korean, Japanese, Chinese, Thai, Indonesian, Russian, Vietnamese, Portuguese, German, Unknown }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static SystemLanguage systemLanguage { get; internal set; } = SystemLanguage.English;
		/// <summary>Kept only: the host's frame step is fixed.</summary>
		public static int targetFrameRate = -1;
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }
		public static void Quit() { Engine.QuitRequested = true; }
		public static void OpenURL(string url) { Console.WriteLine("open URL " + url); }
	}

	/// <summary>Kept in the file named by PLAYERPREFS_FILE (default playerprefs.json in the working folder).</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> store;
		static string loadedFrom;
		static bool dirty;

		static string FilePath
		{
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") is string p && p != "" ? p : "playerprefs.json"; }
		}

		static Dictionary<string, JsonElement> Store
		{
			get
			{
				if (store == null)
				{
					loadedFrom = FilePath;
					store = File.Exists(FilePath)
						? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
						: new Dictionary<string, JsonElement>();
				}
				return store;
			}
		}

		/// <summary>Writes what is pending to the file it was read from, then reads the current file anew.</summary>
		internal static void Reload() { Flush(); store = null; }
		internal static void Flush()
		{
			if (!dirty) return;
			File.WriteAllText(loadedFrom, JsonSerializer.Serialize(store));
			dirty = false;
		}

		static void Set(string key, object value) { Store[key] = JsonSerializer.SerializeToElement(value); dirty = true; }

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key)
		{
			JsonElement e;
			return Store.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out int v) ? v : 0;
		}
		public static string GetString(string key)
		{
			JsonElement e;
			return Store.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.String ? e.GetString() : "";
		}
		public static bool HasKey(string key) { return Store.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Store.Remove(key)) dirty = true; }
		public static void DeleteAll() { Store.Clear(); dirty = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class SystemInfo
	{
		public static string deviceModel { get { return "Host"; } }
	}

	public static class Screen
	{
		/// <summary>
		/// This is a fixed 720, unlike Unity, which gives the real screen width in pixels.
		/// </summary>
		public static int width { get { return 720; } }
	}

	/// <summary>Immediate-mode GUI is never drawn here: no button is ever pressed.</summary>
	public static class GUI
	{
		public static bool Button(Rect position, string text) { return false; }
		public static void Label(Rect position, string text) { }
	}
}
