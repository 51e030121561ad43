// Stand-in for Unity's Resources.Load and the TextAsset it hands back: a file under Resources/ in the
// program's output folder, named without its extension, as Unity names it.
using System;
using System.IO;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		/// <summary>Resources/&lt;path&gt;.&lt;any extension&gt;, or null when there is none (as in Unity).</summary>
		public static T Load<T>(string path) where T : Object
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
			string[] found = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*") : new string[0];
			if (found.Length == 0 || typeof(T) != typeof(TextAsset)) return null;
			return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(found[0]) } as T;
		}
	}
}
