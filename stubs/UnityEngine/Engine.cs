// The engine loop of the Unity stand-in: scenes built by the host, the inspector fill of an unedited
// scene, prefab templates, the frame (Start, physics, Update, coroutines, LateUpdate, destroys, scene
// loads), SendMessage by reflection, Instantiate's deep copy, and the count of logged errors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Each frame moves game time by exactly this step times Time.timeScale, however much real
		/// time passed, whereas Unity's deltaTime follows the real length of each frame; Run(1f)
		/// rounds 1 / (1/30) to 30 frames.
		/// </summary>
		public const float FrameStep = 1f / 30f;
		/// <summary>Errors logged since the last Reset (Unity's red console lines).</summary>
		public static int Errors { get; private set; }
		public static bool QuitRequested { get; internal set; }
		public static int FrameCount { get; private set; }
		internal static float Now;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly Dictionary<string, KeyValuePair<string, Action>> scenes =
			new Dictionary<string, KeyValuePair<string, Action>>(StringComparer.OrdinalIgnoreCase);
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<KeyValuePair<Object, float>> delayed = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> methodCache = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();
		static List<Component> built;
		static readonly HashSet<(Component, string)> leftEmpty = new HashSet<(Component, string)>();
		static string pendingScene;
		static int serials;

		internal static int NextSerial() { return ++serials; }

		/// <summary>Forgets every object, scene, prefab and setting, and reloads PlayerPrefs from its file.</summary>
		public static void Reset(int seed = 0)
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			objects.Clear(); sceneCache = null; behaviours.Clear(); scenes.Clear(); destroyQueue.Clear(); delayed.Clear();
			Physics2D.Reset();
			built = null; pendingScene = null; leftEmpty.Clear();
			Errors = 0; FrameCount = 0; Now = 0; QuitRequested = false;
			Time.timeScale = 1f; Time.deltaTime = 0f;
			Input.EndFrame();
			Application.loadedLevelName = "";
			Application.systemLanguage = SystemLanguage.English;
			Random.Seed(seed);
			PlayerPrefs.Reload();
			Prime31.PlayGameServices.SignOut();
			Prime31.GoogleIABManager.Reset();
			Prime31.AdMobAndroidManager.Reset();
			IgaworksUnityAOS.IgaworksUnityPluginAOS.Reset();
		}

		public static void AddScene(string name, Action builder)
		{
			scenes[name] = new KeyValuePair<string, Action>(name, builder);
		}

		/// <summary>Loads a scene now (the host's start); the game's own loads wait for the frame's end.</summary>
		public static void LoadScene(string name) { pendingScene = name; DoLoad(); }

		/// <summary>A prefab template: kept out of the scene (no Awake/Start/Update, not found by Find).</summary>
		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name);
			go.isPrefab = true;
			sceneCache = null;
			return go;
		}

		internal static void RequestLoad(string name) { pendingScene = name; }

		static void DoLoad()
		{
			string name = pendingScene;
			pendingScene = null;
			KeyValuePair<string, Action> scene;
			if (!scenes.TryGetValue(name, out scene))
			{
				Error("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in objects.ToList())
				if (!Root(go).persistent && go.transform.parent == null) DestroyNow(go);
			Application.loadedLevelName = scene.Key;
			Console.WriteLine("[scene " + scene.Key + "]");
			built = new List<Component>();
			try { scene.Value(); }
			catch (Exception e) { LogException(e); }
			for (int i = 0; i < built.Count; i++) Fill(built[i]);
			leftEmpty.Clear();
			List<Component> done = built;
			built = null;
			foreach (Component c in done)
				if (c is MonoBehaviour mb && !mb.destroyed && !IsPrefab(c.gameObject) && c.gameObject.activeInHierarchy) Wake(mb);
		}

		// ---------------------------------------------------------------- objects
		internal static void Register(GameObject go) { objects.Add(go); sceneCache = null; }

		internal static void Added(Component c)
		{
			if (c is MonoBehaviour mb) behaviours.Add(mb);
			Physics2D.Added(c);
			if (built != null) { built.Add(c); return; }
			if (c is MonoBehaviour b && !IsPrefab(c.gameObject) && c.gameObject.activeInHierarchy) Wake(b);
		}

		static GameObject Root(GameObject go) { return go.transform.root.gameObject; }
		internal static bool IsPrefab(GameObject go) { return Root(go).isPrefab; }

		static GameObject[] sceneCache;
		/// <summary>The scene's objects changed (made, destroyed, made a prefab, moved under another parent).</summary>
		internal static void Changed() { sceneCache = null; }

		/// <summary>A snapshot of the live objects of the scene and the kept ones, in the order they were made.</summary>
		internal static GameObject[] SceneObjects()
		{
			if (sceneCache == null) sceneCache = objects.Where(go => !go.destroyed && !IsPrefab(go)).ToArray();
			return sceneCache;
		}

		/// <summary>Every live object of the scene and the kept ones, in the order they were made.</summary>
		public static IEnumerable<GameObject> All() { return SceneObjects(); }

		static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake");
			}
			if (mb.enabledFlag && !mb.onEnableCalled && !mb.destroyed && mb.gameObject.activeInHierarchy)
			{
				mb.onEnableCalled = true;
				Call(mb, "OnEnable");
			}
		}

		static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform.children.ToList())
				foreach (GameObject g in Tree(child.gameObject)) yield return g;
		}

		internal static void ChangeActive(GameObject go, bool nowActive, bool wasActive)
		{
			if (IsPrefab(go) || built != null) return;
			if (nowActive && !wasActive && go.activeInHierarchy)
			{
				foreach (GameObject g in Tree(go).ToList())
					if (g.activeInHierarchy)
						foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList()) Wake(mb);
			}
			else if (!nowActive && wasActive)
			{
				foreach (GameObject g in Tree(go).ToList())
					if (g.activeInHierarchy)
						foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList()) Sleep(mb);
			}
		}

		static void Sleep(MonoBehaviour mb)
		{
			foreach (Coroutine co in mb.routines) co.done = true;
			mb.routines.Clear();
			if (mb.onEnableCalled)
			{
				mb.onEnableCalled = false;
				Call(mb, "OnDisable");
			}
		}

		internal static void ChangeEnabled(MonoBehaviour mb, bool value)
		{
			if (!mb.awoken || IsPrefab(mb.gameObject) || !mb.gameObject.activeInHierarchy) return;
			if (value) Wake(mb);
			else if (mb.onEnableCalled) { mb.onEnableCalled = false; Call(mb, "OnDisable"); }
		}

		internal static void ScheduleDestroy(Object obj, float t)
		{
			if (t <= 0f) destroyQueue.Add(obj);
			else delayed.Add(new KeyValuePair<Object, float>(obj, Now + t));
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (GameObject g in Tree(go).ToList())
				{
					foreach (Component c in g.components.ToList()) DestroyComponent(c);
					g.destroyed = true;
					objects.Remove(g);
					sceneCache = null;
				}
				if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
			}
			else if (obj is Component c)
			{
				DestroyComponent(c);
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c is MonoBehaviour mb && !mb.destroyed)
			{
				if (mb.gameObject.activeInHierarchy) Sleep(mb);
				if (mb.awoken) Call(mb, "OnDestroy");
				behaviours.Remove(mb);
			}
			c.destroyed = true;
		}

		// ---------------------------------------------------------------- the inspector fill
		static bool IsEngineType(Type t) { return t.Assembly == typeof(Engine).Assembly; }

		/// <summary>Fields the scene leaves empty (None, or an array of None slots) because the game fills
		/// them while it runs: the fill passes them by.</summary>
		public static void LeaveEmpty(Component c, params string[] fields)
		{
			foreach (string f in fields) leftEmpty.Add((c, f));
		}

		/// <summary>Fills the serialized fields an unedited scene of blank placeholders would set.</summary>
		static void Fill(Component c)
		{
			// Unlike Unity, where a public reference left unassigned stays null, each empty public
			// reference here gets a placeholder, except readonly, HideInInspector or LeaveEmpty
			// fields. The placeholder is a new asset made by its constructor, or a behaviour of
			// that type already in the scene (or in the same prefab), or else a new object
			// carrying that component. That new object goes under the owner when the owner is part
			// of a prefab or the type is not a game behaviour.
			Type type = c.GetType();
			if (IsEngineType(type) || c.destroyed) return;
			foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (IsEngineType(f.DeclaringType) || f.IsInitOnly || f.IsDefined(typeof(HideInInspector), true) || leftEmpty.Contains((c, f.Name))) continue;
				Type ft = f.FieldType;
				object value = f.GetValue(c);
				if (ft.IsArray && Fillable(ft.GetElementType()))
				{
					Type et = ft.GetElementType();
					// A null array becomes 64 placeholder slots, where Unity gives an unassigned
					// public array no elements; an array that already exists keeps its length, and
					// only its null or destroyed slots are filled.
					Array array = (Array)value ?? Array.CreateInstance(et, 64);
					for (int i = 0; i < array.Length; i++)
					{
						object slot = array.GetValue(i);
						if (slot == null || (slot is Object o && !o)) array.SetValue(Blank(et, f.Name + "[" + i + "]", c), i);
					}
					f.SetValue(c, array);
				}
				else if (Fillable(ft) && (value == null || (value is Object o && !o)))
					f.SetValue(c, Blank(ft, f.Name, c));
			}
		}

		static bool Fillable(Type t)
		{
			return t == typeof(string) || (typeof(Object).IsAssignableFrom(t) && !t.IsAbstract);
		}

		static object Blank(Type t, string name, Component owner)
		{
			if (t == typeof(string)) return "";
			if (!typeof(Component).IsAssignableFrom(t) && t != typeof(GameObject))
			{
				Object asset = (Object)Activator.CreateInstance(t);
				asset.name = name;
				return asset;
			}
			bool prefab = IsPrefab(owner.gameObject);
			if (typeof(MonoBehaviour).IsAssignableFrom(t) && !IsEngineType(t))
			{
				IEnumerable<GameObject> pool = prefab ? Tree(Root(owner.gameObject)) : SceneObjects();
				foreach (GameObject g in pool)
				{
					Component found = g.GetComponent(t);
					if (found != null) return found;
				}
			}
			GameObject go = new GameObject(name);
			if (prefab || !typeof(MonoBehaviour).IsAssignableFrom(t) || IsEngineType(t)) go.transform.parent = owner.transform;
			if (t == typeof(GameObject)) return go;
			if (t == typeof(Transform)) return go.transform;
			return go.AddComponent(t);
		}

		// ---------------------------------------------------------------- Instantiate
		internal static GameObject Copy(GameObject source, Vector3? position, Quaternion? rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(source, null, map);
			copy.name = source.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			List<Component> fresh = new List<Component>();
			foreach (GameObject g in Tree(copy)) fresh.AddRange(g.components);
			foreach (Component c in fresh) Remap(c, map);
			foreach (Component c in fresh)
			{
				if (c is MonoBehaviour mb) behaviours.Add(mb);
				Physics2D.Added(c);
			}
			if (built != null) { built.AddRange(fresh.Where(c => !(c is Transform))); return copy; }
			foreach (Component c in fresh)
				if (c is MonoBehaviour mb && c.gameObject.activeInHierarchy && !mb.destroyed) Wake(mb);
			return copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name);
			map[source] = go;
			go.tag = source.tag;
			go.layer = source.layer;
			go.activeSelfFlag = source.activeSelfFlag;
			go.components.Clear();
			foreach (Component c in source.components)
			{
				Component clone = c.CloneRaw();
				clone.ResetCopy(go);
				go.components.Add(clone);
				map[c] = clone;
			}
			Transform t = go.transform = (Transform)go.components[0];
			t.parentTransform = null;
			t.children.Clear();
			if (parent != null) { t.parentTransform = parent; parent.children.Add(t); }
			foreach (Transform child in source.transform.children) CopyTree(child.gameObject, t, map);
			return go;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != null && t != typeof(Component) && t != typeof(Transform); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
					else if (v is Array a && !(v is char[]))
					{
						Array clone = (Array)a.Clone();
						for (int i = 0; i < clone.Length; i++)
							if (clone.GetValue(i) is Object e && map.TryGetValue(e, out Object me)) clone.SetValue(me, i);
						f.SetValue(c, clone);
					}
				}
			}
		}

		// ---------------------------------------------------------------- messages
		internal static MethodInfo[] FindMethods(Type type, string name)
		{
			Dictionary<string, MethodInfo[]> byName;
			if (!methodCache.TryGetValue(type, out byName)) methodCache[type] = byName = new Dictionary<string, MethodInfo[]>();
			MethodInfo[] found;
			if (!byName.TryGetValue(name, out found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					list.AddRange(t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition));
				byName[name] = found = list.ToArray();
			}
			return found;
		}

		static bool Has(MonoBehaviour mb, string message) { return FindMethods(mb.GetType(), message).Length > 0; }

		internal static MethodInfo FindMethod(Type type, string name)
		{
			MethodInfo[] all = FindMethods(type, name);
			return all.Length > 0 ? all[0] : null;
		}

		/// <summary>As Unity: a given value goes to a one-parameter receiver, else the parameterless one is called.</summary>
		static MethodInfo Pick(MethodInfo[] methods, object value)
		{
			MethodInfo none = null, one = null;
			foreach (MethodInfo m in methods)
			{
				if (m.GetParameters().Length == 0) { if (none == null) none = m; continue; }
				if (value != null && m.GetParameters()[0].ParameterType.IsInstanceOfType(value)) return m;
				if (one == null) one = m;
			}
			return value == null ? none ?? one : one ?? none;
		}

		/// <summary>Calls a Unity message (Awake, Start, Update, ...) on one behaviour, logging what it throws.</summary>
		static void Call(MonoBehaviour mb, string message, object arg = null)
		{
			MethodInfo m = Pick(FindMethods(mb.GetType(), message), arg);
			if (m == null) return;
			object result = Invoke(mb, m, arg);
			if (result is IEnumerator routine && !mb.destroyed) mb.Begin(routine);
		}

		static object Invoke(MonoBehaviour mb, MethodInfo m, object arg)
		{
			ParameterInfo[] p = m.GetParameters();
			object[] args = null;
			if (p.Length == 1)
			{
				Type pt = p[0].ParameterType;
				object a = arg;
				if (a != null && !pt.IsInstanceOfType(a) && a is IConvertible && typeof(IConvertible).IsAssignableFrom(pt))
					a = Convert.ChangeType(a, pt, System.Globalization.CultureInfo.InvariantCulture);
				else if (a == null && pt.IsValueType) a = Activator.CreateInstance(pt);
				args = new[] { a };
			}
			try { return m.Invoke(mb, args); }
			catch (TargetInvocationException e) { LogException(e.InnerException ?? e); }
			catch (ArgumentException e) { Error("Failed to call function " + m.Name + " of class " + mb.GetType().Name + ": " + e.Message); }
			return null;
		}

		internal static void Send(GameObject go, string method, object value, SendMessageOptions options)
		{
			if (go.destroyed || !go.activeInHierarchy) return;
			bool received = false;
			foreach (Component c in go.components.ToList())
			{
				if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
				MethodInfo m = Pick(FindMethods(mb.GetType(), method), value);
				if (m == null) continue;
				received = true;
				Invoke(mb, m, value);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Error("SendMessage " + method + " has no receiver!");
		}

		/// <summary>Calls a message on every live behaviour (OnApplicationQuit, OnApplicationPause).</summary>
		public static void Broadcast(string message, object arg = null)
		{
			foreach (MonoBehaviour mb in behaviours.ToList())
				if (Live(mb)) Call(mb, message, arg);
		}

		internal static void Trigger(GameObject go, string message, object other)
		{
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
				if (mb.awoken && !mb.destroyed && go.activeInHierarchy) Call(mb, message, other);
		}

		// ---------------------------------------------------------------- errors
		internal static void Error(string message)
		{
			Errors++;
			Console.Error.WriteLine("Error: " + message);
		}

		internal static void LogException(Exception e)
		{
			Errors++;
			Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		// ---------------------------------------------------------------- the frame
		static bool Live(MonoBehaviour mb)
		{
			return mb.awoken && !mb.destroyed && mb.enabledFlag && mb.gameObject.activeInHierarchy && !IsPrefab(mb.gameObject);
		}

		/// <summary>One frame: Start, physics, Update, coroutines, LateUpdate, destroys, the pending scene load.</summary>
		public static void Frame()
		{
			Time.deltaTime = Time.timeScale * FrameStep;
			Now += Time.deltaTime;
			FrameCount++;
			for (int count = -1; count != behaviours.Count;)
			{
				count = behaviours.Count;
				foreach (MonoBehaviour mb in behaviours.ToList())
					if (!mb.started && Live(mb)) { mb.started = true; if (Has(mb, "Start")) Call(mb, "Start"); }
			}
			Physics2D.Step(Time.deltaTime);
			foreach (MonoBehaviour mb in behaviours.ToList())
				if (mb.started && Has(mb, "Update") && Live(mb)) Call(mb, "Update");
			foreach (MonoBehaviour mb in behaviours.ToList())
			{
				if (mb.routines.Count == 0) continue;
				foreach (Coroutine co in mb.routines.ToList())
					if (!co.done && FrameCount >= co.resumeFrame && Now >= co.resumeAt - 1e-4f && !mb.destroyed && mb.gameObject.activeInHierarchy) Step(mb, co);
				mb.routines.RemoveAll(co => co.done);
			}
			foreach (MonoBehaviour mb in behaviours.ToList())
				if (mb.started && Has(mb, "LateUpdate") && Live(mb)) Call(mb, "LateUpdate");
			EndFrame();
		}

		static void EndFrame()
		{
			foreach (KeyValuePair<Object, float> d in delayed.ToList())
				if (Now >= d.Value - 1e-4f) { destroyQueue.Add(d.Key); delayed.Remove(d); }
			while (destroyQueue.Count > 0)
			{
				Object o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				DestroyNow(o);
			}
			if (pendingScene != null) DoLoad();
			PlayerPrefs.Flush();
			Input.EndFrame();
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameStep);
			for (int i = 0; i < frames && !QuitRequested; i++) Frame();
		}

		internal static void Step(MonoBehaviour mb, Coroutine co)
		{
			while (!co.done)
			{
				if (co.stack.Count == 0) { co.done = true; break; }
				IEnumerator top = co.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { LogException(e); co.done = true; break; }
				if (!moved) { co.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				// Any yielded value other than a nested enumerator or a WaitForSeconds, null
				// included, resumes on the next frame, so a WaitForEndOfFrame, which Unity resumes
				// at the end of the same frame, waits one whole frame here.
				co.resumeAt = y is WaitForSeconds w ? Now + w.seconds : 0f;
				co.resumeFrame = y is WaitForSeconds ? 0 : FrameCount + 1;
				break;
			}
		}

		// ---------------------------------------------------------------- the host's input
		public static void PointerDown(float x, float y) { Input.pointer = new Vector3(x, y, 0f); Input.down = true; }
		public static void PointerMove(float x, float y) { Input.pointer = new Vector3(x, y, 0f); }
		public static void PointerUp(float x, float y) { Input.pointer = new Vector3(x, y, 0f); Input.up = true; }
		public static void Escape() { Input.escape = true; }
	}
}
