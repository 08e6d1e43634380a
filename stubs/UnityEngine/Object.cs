// Stand-in for the Unity engine (UnityEngine.Object, GameObject, Component, Behaviour, MonoBehaviour):
// only the members the game's scripts call, with the little real behaviour they rely on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum HideFlags { None = 0, HideAndDontSave = 61 }

	public class Object
	{
		private static int nextId = 1;
		private readonly int instanceId = nextId++;
		private string objectName = "";
		internal bool destroyed;
		internal bool isAsset;

		public virtual string name { get { return this.objectName; } set { this.objectName = value; } }
		public HideFlags hideFlags { get; set; }
		public int GetInstanceID() { return this.instanceId; }
		public override string ToString() { return this.name; }
		public override bool Equals(object other) { return other is Object o ? this == o : (other == null && this == null); }
		public override int GetHashCode() { return this.instanceId; }

		private static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object x, Object y)
		{
			bool xn = IsNull(x), yn = IsNull(y);
			if (xn || yn) return xn && yn;
			return ReferenceEquals(x, y);
		}
		public static bool operator !=(Object x, Object y) { return !(x == y); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		internal Object ShallowCopy() { return (Object)this.MemberwiseClone(); }

		public static Object Instantiate(Object original) { return Engine.Instantiate(original, null, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Instantiate(original, position, rotation, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Engine.Instantiate(original, position, rotation, null); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Instantiate(original, null, null, null); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Engine.Instantiate(original, null, null, parent); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Engine.Instantiate(original, position, rotation, parent); }

		public static void Destroy(Object obj) { Engine.Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }
		[Obsolete("use Destroy")] public static void DestroyObject(Object obj) { Engine.Destroy(obj, 0f); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.dontDestroyOnLoad = true;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
		public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
		public static Object[] FindObjectsOfType(Type type)
		{
			if (type == typeof(GameObject)) return Engine.SceneObjects().Where(g => g.activeInHierarchy).ToArray();
			return Engine.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components)
				.Where(c => type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)).ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool dontDestroyOnLoad;
		private string objectTag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, new Type[0]) { }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			this.isAsset = Engine.buildingAsset;
			this.AttachComponent(new Transform());
			Engine.Register(this);
			foreach (Type t in components) this.AddComponent(t);
		}

		public Transform transform { get { if (this.destroyed) throw new UnityException("The object of type 'GameObject' has been destroyed"); return (Transform)this.components[0]; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any string is accepted as a tag here, unlike Unity, which rejects a tag that is not
		/// defined in the project with an error.
		/// </summary>
		public string tag { get { return this.objectTag; } set { this.objectTag = value; } }
		public int layer { get; set; }
		public bool activeSelf { get { return this.active; } }
		public bool activeInHierarchy
		{
			get
			{
				if (this.destroyed || !this.active || this.isAsset) return false;
				Transform p = this.transform.parent;
				return p == null || p.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (this.active == value) return;
			bool was = this.activeInHierarchy;
			this.active = value;
			if (was != this.activeInHierarchy) Engine.ActiveChanged(this, !was);
		}

		internal void AttachComponent(Component c)
		{
			c.go = this;
			c.isAsset = this.isAsset;
			this.components.Add(c);
		}

		public T AddComponent<T>() where T : Component { return (T)this.AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			if (c is RectTransform rt)
			{
				Transform old = this.transform;
				rt.CopyFrom(old);
				c.go = this;
				this.components[0] = rt;
				return rt;
			}
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (this.GetComponent(req.m_Type0) == null) this.AddComponent(req.m_Type0);
			this.AttachComponent(c);
			Engine.ComponentAdded(c);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)this.GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in this.components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T[] GetComponents<T>() { return this.components.Where(c => !c.destroyed).OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return this.GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return this.GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> found = new List<T>();
			Collect(this, includeInactive, found);
			return found.ToArray();
		}
		private static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
		{
			if (!includeInactive && !go.activeInHierarchy && !go.isAsset) return;
			found.AddRange(go.GetComponents<T>());
			foreach (Transform child in go.transform.children.ToArray()) Collect(child.gameObject, includeInactive, found);
		}
		public T GetComponentInParent<T>()
		{
			for (Transform t = this.transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		/// <summary>Finds an active object by name, or by a path "a/b/c" matched from its end.</summary>
		public static GameObject Find(string name)
		{
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in Engine.SceneObjects())
			{
				if (go.name != parts[parts.Length - 1] || !go.activeInHierarchy) continue;
				Transform t = go.transform;
				bool match = true;
				for (int i = parts.Length - 2; i >= 0 && match; i--)
				{
					t = t.parent;
					match = t != null && t.name == parts[i];
				}
				if (match && (!name.StartsWith("/") || t.parent == null)) return go;
			}
			return null;
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		/// <summary>
		/// A tag that is not defined gives an empty array here, and null from FindWithTag, unlike
		/// Unity, which throws UnityException.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.SceneObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return this.go; } }
		public Transform transform { get { return this.go.transform; } }
		public override string name { get { return this.go.name; } set { this.go.name = value; } }
		public string tag { get { return this.go.tag; } set { this.go.tag = value; } }
		public T GetComponent<T>() { return this.go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return this.go.GetComponent(type); }
		public T[] GetComponents<T>() { return this.go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return this.go.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return this.go.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return this.go.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return this.go.GetComponentInParent<T>(); }
		public void SendMessage(string methodName) { foreach (MonoBehaviour m in GetComponents<MonoBehaviour>()) Engine.Call(m, methodName); }
	}

	public class Behaviour : Component
	{
		private bool isEnabled = true;
		internal bool awoken, started, enableSent;
		public bool enabled
		{
			get { return this.isEnabled; }
			set
			{
				if (this.isEnabled == value) return;
				this.isEnabled = value;
				Engine.EnabledChanged(this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time); }
		public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
		public bool IsInvoking(string methodName) { return Engine.IsInvoking(this, methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName) { return this.StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Engine.FindMethod(this.GetType(), methodName, value == null ? 0 : 1);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started"); return null; }
			IEnumerator routine = (IEnumerator)m.Invoke(this, value == null ? new object[0] : new[] { value });
			return Engine.StartCoroutine(this, routine);
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		/// <summary>
		/// Only the one-type constructor exists here, unlike Unity, whose RequireComponent also
		/// takes two or three types into m_Type1 and m_Type2. AddComponent above reads only
		/// m_Type0.
		/// </summary>
		public RequireComponent(Type requiredComponent) { this.m_Type0 = requiredComponent; }
	}
	public sealed class SerializeField : Attribute { }
	public sealed class HideInInspector : Attribute { }
	public sealed class ExecuteInEditMode : Attribute { }
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
	public abstract class PropertyAttribute : Attribute { }
	/// <summary>
	/// The header text is dropped here, unlike Unity, which keeps it in the attribute's header
	/// field. The same goes for the menu and item names above.
	/// </summary>
	public sealed class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
	public sealed class MultilineAttribute : PropertyAttribute { }

	public class UnityException : Exception
	{
		public UnityException() { }
		public UnityException(string message) : base(message) { }
	}
}
