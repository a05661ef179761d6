// Stand-in for the Prime31 plugins' shared parts: Utils.logObject, the JSON extension methods
// (handed on to System.Text.Json and the MiniJSON stand-in), and the managers' object through
// which the native side's answers reach the game on a later frame.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;
using UnityEngine;

namespace Prime31
{
	public static class Utils
	{
		static readonly JsonSerializerOptions s_json = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true };

		/// <summary>Logs the object's fields and properties, as JSON.</summary>
		public static void logObject(object obj)
		{
			Debug.Log(obj == null ? "null" : JsonSerializer.Serialize(obj, obj.GetType(), s_json));
		}
	}

	public static class JsonExtensions
	{
		public static Dictionary<string, object> dictionaryFromJson(this string json)
		{
			return MiniJSON.Json.Deserialize(json) as Dictionary<string, object>;
		}

		public static string toJson(this Dictionary<string, object> dict)
		{
			return JsonSerializer.Serialize(dict);
		}
	}

	/// <summary>
	/// A plugin's manager object: the plugin queues each answer here, and the object raises it
	/// from its Update on a later frame, as the native side's messages arrive.
	/// </summary>
	public abstract class PluginManager<T> : MonoBehaviour where T : PluginManager<T>
	{
		static T s_instance;
		readonly Queue<Action> m_answers = new Queue<Action>();

		internal static void Answer(Action answer)
		{
			if (s_instance == null)
			{
				s_instance = new GameObject(typeof(T).Name).AddComponent<T>();
				DontDestroyOnLoad(s_instance.gameObject);
			}
			s_instance.m_answers.Enqueue(answer);
		}

		/// <summary>Raises the manager's static event of that name.</summary>
		internal static void Raise(string eventName, params object[] args)
		{
			var handler = (Delegate)typeof(T).GetField(eventName, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
			if (handler == null) return;
			try { handler.DynamicInvoke(args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		void Update()
		{
			// Answers queued while these run wait for the next frame.
			for (int n = m_answers.Count; n > 0; n--) m_answers.Dequeue()();
		}
	}
}
