// Stand-ins for Unity's bridge to Android's Java classes. There is no Java machine here: the objects
// hold nothing, and a static field read gives nothing.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className, params object[] args) { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
		public T GetStatic<T>(string fieldName) { return default(T); }
	}
}

namespace UnityEngine.UI
{
	/// <summary>The game names this namespace in a using; nothing of Unity's own UI is called.</summary>
	public static class Unused { }
}

namespace UnityEngine.SocialPlatforms
{
	/// <summary>The game names this namespace in a using; nothing of it is called.</summary>
	public static class Unused { }
}
