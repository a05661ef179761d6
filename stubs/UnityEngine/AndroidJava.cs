// Stand-in for Unity's bridge to Java (AndroidJavaClass / AndroidJavaObject). There is no Java VM,
// so a Java class name is looked up as a C# class of the same full name among the stand-ins
// (stubs/Android), and calls go to its members by reflection.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		internal readonly object m_target;
		internal readonly Type m_type;

		internal AndroidJavaObject(object target, Type type) { m_target = target; m_type = type; }

		protected static Type Resolve(string className)
		{
			Type type = typeof(AndroidJavaObject).Assembly.GetType(className);
			if (type == null) throw new Exception("java.lang.ClassNotFoundException: " + className);
			return type;
		}

		protected object Invoke(string methodName, object target, object[] args)
		{
			MethodInfo m = m_type.GetMethods().FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == args.Length && x.IsStatic == (target == null));
			if (m == null) throw new Exception("java.lang.NoSuchMethodError: " + m_type.FullName + "." + methodName);
			args = args.Select(a => a is AndroidJavaObject j ? j.m_target : a).ToArray();
			return Wrap(m.Invoke(target, args));
		}

		protected static object Wrap(object value)
		{
			if (value == null || value is string || value.GetType().IsPrimitive) return value;
			return new AndroidJavaObject(value, value.GetType());
		}

		public void Call(string methodName, params object[] args) { Invoke(methodName, m_target, args); }
		public T Call<T>(string methodName, params object[] args) { return (T)Invoke(methodName, m_target, args); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(null, Resolve(className)) { }

		public T GetStatic<T>(string fieldName)
		{
			MemberInfo member = m_type.GetMember(fieldName, BindingFlags.Public | BindingFlags.Static).FirstOrDefault();
			object value = member is FieldInfo f ? f.GetValue(null) : ((PropertyInfo)member).GetValue(null);
			return (T)Wrap(value);
		}

		public void CallStatic(string methodName, params object[] args) { Invoke(methodName, null, args); }
		public T CallStatic<T>(string methodName, params object[] args) { return (T)Invoke(methodName, null, args); }
	}
}
