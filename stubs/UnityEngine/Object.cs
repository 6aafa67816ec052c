// Stand-in of the Unity engine (UnityEngine): Object, GameObject, Component, Behaviour, MonoBehaviour
// and Transform, written from the calls that the game's scripts and its start make, so that the
// scripts run off the engine. Not the engine: no serialization, no native side.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		[NonSerialized] string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return ReferenceEquals(o, null) ? IsNull(this) : ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Gives the bare name, where Unity also appends the type in parentheses.
		/// </summary>
		public override string ToString() { return name; }
		internal Object MemberwiseCloneOf() { Object o = (Object)MemberwiseClone(); o.destroyed = false; return o; }

		public static Object Instantiate(Object original) { return Host.Clone(original); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Host.Clone(original);
			Transform t = copy is GameObject ? ((GameObject)copy).transform : ((Component)copy).transform;
			t.position = position;
			// Unity applies the given rotation, but this stub drops it.
			t.eulerAngles = Vector3.zero; // the scripts pass Quaternion.identity
			return copy;
		}

		public static void Destroy(Object obj) { Host.Destroy(obj); }
		/// <summary>
		/// The delay is ignored and the object goes at once, whereas Unity waits the given seconds.
		/// </summary>
		public static void Destroy(Object obj, float t) { Host.Destroy(obj); }
		public static Object FindObjectOfType(Type type) { return Host.FindObjectOfType(type); }
		/// <summary>
		/// This is empty, whereas Unity keeps the target alive across scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { } // scenes are only ever added here
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> components = new List<Component>();
		[NonSerialized] internal bool selfActive = true;
		readonly Transform t;
		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			t = new Transform();
			Host.Attach(this, t);
			Host.objects.Add(this);
		}

		public Transform transform { get { return t; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		internal bool activeInHierarchy
		{
			get { return selfActive && !destroyed && (t.parent == null || t.parent.gameObject.activeInHierarchy); }
		}

		public bool active
		{
			get { return selfActive; }
			set { selfActive = value; if (value) Host.AwakeTree(this); }
		}

		public void SetActiveRecursively(bool state)
		{
			SetFlag(this, state);
			if (state) Host.AwakeTree(this);
		}

		static void SetFlag(GameObject go, bool state)
		{
			go.selfActive = state;
			foreach (Transform child in go.t) SetFlag(child.gameObject, state);
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components) if (c is T) return (T)c;
			return null;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className) { return AddComponent(Type.GetType(className, true)); }

		Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			Host.Attach(this, c);
			Host.AwakeTree(this);
			return c;
		}

		/// <summary>
		/// Compares the whole name only, whereas Unity reads a name containing a slash as a path
		/// down the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Host.objects)
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject go;
		[NonSerialized] internal bool awoken, started;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public Renderer renderer { get { return go.renderer; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public Collider collider { get { return go.collider; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		internal virtual void OnCloned() { }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// This is a plain field here, so switching it calls no OnEnable or OnDisable, as Unity's
		/// property does.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component, IEnumerable
	{
		Vector3 local, scale = Vector3.one, euler;
		Transform up;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return local; } set { local = value; } }
		public Vector3 localScale { get { return scale; } set { scale = value; } }

		public Vector3 position
		{
			// The parent's scale stretches the local offset here but the parent's rotation never
			// turns it, unlike Unity.
			get { return up == null ? local : up.position + Vector3.Scale(up.lossyScale, local); }
			set { local = up == null ? value : Divide(value - up.position, up.lossyScale); }
		}

		public Vector3 lossyScale { get { return up == null ? scale : Vector3.Scale(up.lossyScale, scale); } }

		// a parent's rotation is not passed on to its children
		public Vector3 eulerAngles
		{
			get { return euler; }
			set { euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		public Transform parent
		{
			get { return up; }
			set
			{
				Vector3 world = position, lossy = lossyScale;
				SetParentRaw(value);
				position = world;
				scale = up == null ? lossy : Divide(lossy, up.lossyScale);
			}
		}

		internal void SetParentRaw(Transform p)
		{
			if (up != null) up.children.Remove(this);
			up = p;
			if (p != null) p.children.Add(this);
		}

		public int childCount { get { return children.Count; } }
		public Transform root { get { return up == null ? this : up.root; } }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		// the engine's order: z, then x, then y
		internal Vector3 Rotate(Vector3 v)
		{
			float z = euler.z * Mathf.Deg2Rad, x = euler.x * Mathf.Deg2Rad, y = euler.y * Mathf.Deg2Rad;
			v = new Vector3(v.x * Mathf.Cos(z) - v.y * Mathf.Sin(z), v.x * Mathf.Sin(z) + v.y * Mathf.Cos(z), v.z);
			v = new Vector3(v.x, v.y * Mathf.Cos(x) - v.z * Mathf.Sin(x), v.y * Mathf.Sin(x) + v.z * Mathf.Cos(x));
			return new Vector3(v.x * Mathf.Cos(y) + v.z * Mathf.Sin(y), v.y, -v.x * Mathf.Sin(y) + v.z * Mathf.Cos(y));
		}

		static float Wrap(float a) { a %= 360f; return a < 0 ? a + 360f : a; }
		static float Div(float a, float b) { return b == 0 ? 0 : a / b; }
		static Vector3 Divide(Vector3 a, Vector3 b) { return new Vector3(Div(a.x, b.x), Div(a.y, b.y), Div(a.z, b.z)); }
	}
}
