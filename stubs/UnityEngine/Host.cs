// Stand-in of the Unity engine: the host side that the engine keeps to itself (scenes, the frame loop,
// the life-cycle callbacks, Instantiate and Destroy), with the calls that the game's start makes.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, MethodInfo> callbacks = new Dictionary<string, MethodInfo>();
		static GameObject prefabs;
		static bool loading;

		public const float Step = 1f / 30f;
		public static int Errors { get; private set; }
		public static bool QuitRequested { get; internal set; }

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		public static void LoadLevel(string name)
		{
			Application.loadedLevelName = name;
			LoadAdditive(name);
		}

		internal static void LoadAdditive(string name)
		{
			int first = components.Count;
			loading = true;
			try { scenes[name](); }
			finally { loading = false; }
			foreach (Component c in components.GetRange(first, components.Count - first).ToArray())
				Awake(c);
		}

		// an object of the scenes' prefabs: kept out of the scene, it runs only as a copy
		public static GameObject Prefab(string name)
		{
			// Prefabs here are scene objects under an inactive root, not assets kept outside the
			// scene as in Unity.
			if (prefabs == null) { prefabs = new GameObject("prefabs"); prefabs.selfActive = false; }
			GameObject go = new GameObject(name);
			go.transform.SetParentRaw(prefabs.transform);
			return go;
		}

		// one frame: input, Start, Update, LateUpdate, the physics step, the end-of-frame destroys
		public static void Frame()
		{
			Time.Advance();
			Input.BeginFrame();
			foreach (Component c in components.ToArray())
				if (Runs(c) && !c.started) { c.started = true; Call(c, "Start"); }
			foreach (Component c in components.ToArray()) if (Runs(c) && c.started) Call(c, "Update");
			foreach (Component c in components.ToArray()) if (Runs(c) && c.started) Call(c, "LateUpdate");
			// The physics step runs after LateUpdate here, while Unity runs it before Update.
			Physics.Step();
			EndOfFrame();
		}

		// the device events, applied with the next frame
		public static void FingerDown(int finger, Vector2 at) { Input.Queue(() => Input.Finger(finger, TouchPhase.Began, at)); }
		public static void FingerMove(int finger, Vector2 at) { Input.Queue(() => Input.Finger(finger, TouchPhase.Moved, at)); }
		public static void FingerUp(int finger) { Input.Queue(() => Input.Lift(finger)); }
		public static void Key(KeyCode key) { Input.Queue(() => Input.Press(key)); }
		public static void Orientation(DeviceOrientation o) { Input.deviceOrientation = o; }

		public static void Pause(bool paused)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && c.go.activeInHierarchy) Call(c, "OnApplicationPause", paused);
		}

		public static void Quit()
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && c.go.activeInHierarchy) Call(c, "OnApplicationQuit");
		}

		// a new run in the same process: the scenes go, the saved PlayerPrefs stay
		public static void Reset()
		{
			objects.Clear(); components.Clear(); doomed.Clear();
			prefabs = null; Errors = 0; QuitRequested = false;
			Time.Reset(); Input.Reset();
			Application.loadedLevelName = null;
		}

		static bool Runs(Component c)
		{
			return c is MonoBehaviour && !c.destroyed && ((Behaviour)c).enabled && c.go.activeInHierarchy;
		}

		internal static void Attach(GameObject go, Component c)
		{
			c.go = go;
			go.components.Add(c);
			components.Add(c);
		}

		internal static void AwakeTree(GameObject root)
		{
			if (loading || !root.activeInHierarchy) return;
			foreach (Component c in components.ToArray())
				if (!c.awoken && Within(c.go.transform, root.transform)) Awake(c);
		}

		internal static bool Within(Transform t, Transform root)
		{
			for (; t != null; t = t.parent) if (t == root) return true;
			return false;
		}

		static void Awake(Component c)
		{
			if (c.awoken || c.destroyed || !c.go.activeInHierarchy) return;
			c.awoken = true;
			if (c is MonoBehaviour) Call(c, "Awake");
		}

		// callbacks are found by name whatever their access; an exception is printed and the frame goes on
		static void Call(Component c, string name, params object[] args)
		{
			MethodInfo m = Find(c.GetType(), name, args.Length);
			if (m == null) return;
			try { m.Invoke(c, args); }
			catch (TargetInvocationException e)
			{
				Errors++;
				Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + c.GetType().Name + "." + name + ")\n" + e.InnerException.StackTrace);
			}
		}

		static MethodInfo Find(Type type, string name, int args)
		{
			string key = type.FullName + "." + name;
			MethodInfo found;
			if (callbacks.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == args) { found = m; break; }
			return callbacks[key] = found;
		}

		internal static void Destroy(Object obj)
		{
			if (obj) doomed.Add(obj);
		}

		static void EndOfFrame()
		{
			foreach (Object o in doomed.ToArray())
			{
				if (o is GameObject) Remove((GameObject)o);
				else if (o is Component) Remove((Component)o);
				o.destroyed = true;
			}
			doomed.Clear();
		}

		static void Remove(GameObject go)
		{
			foreach (Transform child in go.transform) Remove(child.gameObject);
			foreach (Component c in go.components.ToArray()) Remove(c);
			go.transform.SetParentRaw(null);
			objects.Remove(go);
			go.destroyed = true;
		}

		static void Remove(Component c)
		{
			c.go.components.Remove(c);
			components.Remove(c);
			c.destroyed = true;
		}

		internal static Object FindObjectOfType(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed && c.go.activeInHierarchy) return c;
			return null;
		}

		// Instantiate: the object with its children and components, their fields pointed into the copy
		internal static Object Clone(Object original)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : original as GameObject;
			if (source == null) return original.MemberwiseCloneOf();
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<Component>();
			GameObject copy = CopyTree(source, null, map, pairs);
			copy.transform.position = source.transform.position;
			foreach (Component c in pairs)
			{
				Component d = (Component)map[c];
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsNotSerialized && !f.IsInitOnly && (f.IsPublic || t.Namespace == "UnityEngine"))
							f.SetValue(d, Remap(f.GetValue(c), map));
				d.OnCloned();
			}
			AwakeTree(copy);
			return (Object)map[original];
		}

		static GameObject CopyTree(GameObject s, Transform parent, Dictionary<object, object> map, List<Component> pairs)
		{
			GameObject d = new GameObject(parent == null ? s.name + "(Clone)" : s.name);
			d.layer = s.layer;
			d.selfActive = s.selfActive;
			d.transform.SetParentRaw(parent);
			d.transform.localPosition = s.transform.localPosition;
			d.transform.localScale = s.transform.localScale;
			d.transform.eulerAngles = s.transform.eulerAngles;
			map[s] = d;
			map[s.transform] = d.transform;
			foreach (Component c in s.components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				Attach(d, n);
				map[c] = n;
				pairs.Add(c);
			}
			foreach (Transform child in s.transform) CopyTree(child.gameObject, d.transform, map, pairs);
			return d;
		}

		static object Remap(object v, Dictionary<object, object> map)
		{
			object m;
			if (v is Object && map.TryGetValue(v, out m)) return m;
			Array a = v as Array;
			if (a == null || a.Rank != 1) return v;
			a = (Array)a.Clone();
			if (!a.GetType().GetElementType().IsValueType)
				for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
			return a;
		}
	}
}
