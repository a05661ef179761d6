// Stand-in for the Unity engine's GameObject: a named node with a Transform and components,
// activation, component look-ups and SendMessage by reflection.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Any tag, layer or scene membership that Unity keeps on a GameObject is not modelled here.
	/// </summary>
	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> s_all = new List<GameObject>();
		internal readonly List<Component> m_components = new List<Component>();
		internal readonly Transform m_transform;
		internal bool m_activeSelf = true;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool awaken)
		{
			this.name = name;
			m_transform = new Transform();
			Attach(m_transform);
			s_all.Add(this);
		}

		public Transform transform { get { return m_transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return m_activeSelf; } }
		public bool activeInHierarchy
		{
			get { return !destroyed && m_activeSelf && (m_transform.m_parent == null || m_transform.m_parent.gameObject.activeInHierarchy); }
		}

		internal void Attach(Component c)
		{
			c.m_gameObject = this;
			m_components.Add(c);
		}

		public void SetActive(bool value)
		{
			if (m_activeSelf == value) return;
			bool was = activeInHierarchy;
			m_activeSelf = value;
			bool now = activeInHierarchy;
			if (!was && now) Awaken();
			else if (was && !now) Deactivated();
		}

		// Runs Awake/OnEnable on every behaviour of the tree that is now active.
		internal void Awaken()
		{
			if (!activeInHierarchy) return;
			foreach (Component c in m_components.ToArray())
				if (c is MonoBehaviour mb) mb.Activate();
			foreach (Transform child in m_transform.m_children.ToArray())
				child.gameObject.Awaken();
		}

		void Deactivated()
		{
			foreach (Component c in m_components.ToArray())
				if (c is MonoBehaviour mb) mb.Deactivate();
			foreach (Transform child in m_transform.m_children.ToArray())
				if (child.gameObject.m_activeSelf) child.gameObject.Deactivated();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (activeInHierarchy && c is MonoBehaviour mb) mb.Activate();
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in m_components)
				if (!c.destroyed && c is T t) return t;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var list = new List<T>();
			Collect(list, includeInactive);
			return list.ToArray();
		}

		void Collect<T>(List<T> list, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) return;
			foreach (Component c in m_components)
				if (!c.destroyed && c is T t) list.Add(t);
			foreach (Transform child in m_transform.m_children)
				child.gameObject.Collect(list, includeInactive);
		}

		/// <summary>
		/// Unlike Unity, whose GetComponentInParent by default returns only components on active
		/// objects, this walk takes a component from any ancestor, active or not.
		/// </summary>
		public T GetComponentInParent<T>()
		{
			for (Transform t = m_transform; t != null; t = t.m_parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (Component c in m_components.ToArray())
				if (c is MonoBehaviour mb && !c.destroyed)
					received |= mb.CallMessage(methodName, value);
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		internal void RemoveComponent(Component c)
		{
			if (c.destroyed) return;
			if (c is MonoBehaviour mb) mb.Destroyed(activeInHierarchy);
			c.destroyed = true;
			m_components.Remove(c);
		}

		internal void DestroyTree()
		{
			if (destroyed) return;
			foreach (Transform child in m_transform.m_children.ToArray())
				child.gameObject.DestroyTree();
			bool active = activeInHierarchy;
			foreach (Component c in m_components.ToArray())
				if (c is MonoBehaviour mb) mb.Destroyed(active);
			foreach (Component c in m_components) c.destroyed = true;
			if (m_transform.m_parent != null) m_transform.m_parent.m_children.Remove(m_transform);
			destroyed = true;
			s_all.Remove(this);
		}

		/// <summary>
		/// The body is empty. This stub has no scene change that destroys objects, while in Unity
		/// this call keeps the object alive across scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(GameObject target) { }
	}

	public class Component : Object
	{
		internal GameObject m_gameObject;

		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return m_gameObject.transform; } }
		public override string name { get { return m_gameObject.name; } set { m_gameObject.name = value; } }
		public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return m_gameObject.GetComponent(type); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return m_gameObject.GetComponentInParent<T>(); }
		public void SendMessage(string methodName, object value = null) { m_gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		internal bool m_enabled = true;
		public virtual bool enabled { get { return m_enabled; } set { m_enabled = value; } }
	}

	public class Transform : Component, IEnumerable<Transform>
	{
		internal Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;
		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}
		public int childCount { get { return m_children.Count; } }
		public Transform GetChild(int index) { return m_children[index]; }

		public Transform parent
		{
			get { return m_parent; }
			set { SetParent(value); }
		}

		public void SetParent(Transform value)
		{
			if (m_parent == value) return;
			bool was = gameObject.activeInHierarchy;
			if (m_parent != null) m_parent.m_children.Remove(this);
			m_parent = value;
			if (value != null) value.m_children.Add(this);
			// The local position, rotation and scale are left as they were. Unity's one-argument
			// SetParent instead keeps the world transform and changes the local values to match
			// it.
			if (!was && gameObject.activeInHierarchy) gameObject.Awaken();
		}

		// Finds a descendant by name, or by a path of names separated by '/'.
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.m_children.FirstOrDefault(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public IEnumerator<Transform> GetEnumerator() { return m_children.ToList().GetEnumerator(); }
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}
}
