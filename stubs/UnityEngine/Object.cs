// Stand-in for the Unity engine's Object: names, Instantiate (a deep copy of the object tree),
// Destroy, DontDestroyOnLoad and FindObjectOfType, with Unity's "destroyed reads as null" rule.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string m_name;
		internal bool destroyed;

		public virtual string name { get { return m_name; } set { m_name = value; } }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other ? this == other : (o == null && destroyed); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void DontDestroyOnLoad(Object target) { }

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in GameObject.s_all.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				T c = go.GetComponent<T>();
				if (c != null) return c;
			}
			return null;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in GameObject.s_all.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				Component c = go.GetComponent(type);
				if (c != null) return c;
			}
			return null;
		}

		/// <summary>
		/// The object is destroyed at once, with OnDisable and OnDestroy run inside this call.
		/// Unity waits until after the current Update loop.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject go) go.DestroyTree();
			else if (obj is Component c) c.gameObject.RemoveComponent(c);
			else obj.destroyed = true;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original is Component oc ? oc.gameObject : original as GameObject;
			// Unity can also copy objects that are not on a GameObject, such as materials; here
			// that throws.
			if (source == null) throw new ArgumentException("Instantiate needs a GameObject or Component");
			var map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component src) CopyFields(src, (Component)pair.Value, map);
			copy.Awaken();
			return (T)map[original];
		}

		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			// The copy is awoken before it is parented. So Awake sees no parent and runs even
			// under an inactive parent, whereas Unity parents the copy first.
			T copy = Instantiate(original);
			GameObject go = copy is Component c ? c.gameObject : copy as GameObject;
			go.transform.parent = parent;
			return copy;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name, false);
			go.m_activeSelf = src.activeSelf;
			go.m_transform.m_parent = parent;
			if (parent != null) parent.m_children.Add(go.m_transform);
			map[src] = go;
			map[src.transform] = go.transform;
			go.m_transform.localPosition = src.transform.localPosition;
			go.m_transform.localRotation = src.transform.localRotation;
			go.m_transform.localScale = src.transform.localScale;
			foreach (Component c in src.m_components)
			{
				if (c is Transform) continue;
				var nc = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(nc);
				map[c] = nc;
			}
			foreach (Transform child in src.transform.m_children)
				CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		static bool IsSerialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
			if (typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
			return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
		}

		static IEnumerable<FieldInfo> FieldsOf(Type t, Type stop)
		{
			for (; t != null && t != stop; t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					yield return f;
		}

		static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
		{
			Type stop = src is Component ? typeof(Component) : typeof(object);
			foreach (var f in FieldsOf(src.GetType(), stop))
				if (IsSerialized(f)) f.SetValue(dst, CopyValue(f.GetValue(src), map));
		}

		static object CopyValue(object v, Dictionary<Object, Object> map)
		{
			if (v == null || v is string || v.GetType().IsValueType) return v;
			if (v is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (v is Array arr)
			{
				Array na = Array.CreateInstance(arr.GetType().GetElementType(), arr.Length);
				for (int i = 0; i < arr.Length; i++) na.SetValue(CopyValue(arr.GetValue(i), map), i);
				return na;
			}
			if (v is IList list && v.GetType().IsGenericType)
			{
				var nl = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in list) nl.Add(CopyValue(e, map));
				return nl;
			}
			if (v.GetType().IsDefined(typeof(SerializableAttribute), false))
			{
				object nv = Activator.CreateInstance(v.GetType(), true);
				CopyFields(v, nv, map);
				return nv;
			}
			// An object of any other class, a Dictionary for one, is shared with the clone by
			// reference. Unity does not serialize such fields.
			return v;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored here; Unity adds the required component when this one is added.
		/// </summary>
		public RequireComponent(Type type) { }
	}
}
