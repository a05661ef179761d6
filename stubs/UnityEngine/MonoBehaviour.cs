// Stand-in for the Unity engine's MonoBehaviour and its player loop: the message methods
// (Awake, OnEnable, Start, Update, OnDisable, OnDestroy, OnApplicationPause) found by reflection,
// coroutines, Invoke, animation end keys, and simulated time advanced one frame per EngineLoop.Frame call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly string methodName;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal float resumeTime;
		internal Coroutine waitFor;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			this.owner = owner;
			this.methodName = methodName;
			stack.Push(routine);
		}

		// Runs the routine up to its next yield; returns false when it has finished.
		internal void Step()
		{
			if (done) return;
			if (waitFor != null) { if (!waitFor.done) return; waitFor = null; }
			if (Time.time < resumeTime) return;
			while (stack.Count > 0)
			{
				IEnumerator top = stack.Peek();
				if (!top.MoveNext()) { stack.Pop(); continue; }
				object current = top.Current;
				if (current is WaitForSeconds w) resumeTime = Time.time + w.seconds;
				else if (current is Coroutine c) waitFor = c.done ? null : c;
				else if (current is IEnumerator nested) { stack.Push(nested); continue; }
				return;
			}
			done = true;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal static readonly List<MonoBehaviour> s_live = new List<MonoBehaviour>();
		readonly List<Coroutine> m_coroutines = new List<Coroutine>();
		internal bool m_awoken, m_started;

		public override bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled == value) return;
				m_enabled = value;
				if (!m_awoken || !gameObject.activeInHierarchy) return;
				Call(value ? "OnEnable" : "OnDisable");
			}
		}

		internal bool isActiveAndEnabled { get { return m_enabled && !destroyed && gameObject.activeInHierarchy; } }

		internal void Activate()
		{
			if (!m_awoken)
			{
				m_awoken = true;
				s_live.Add(this);
				Call("Awake");
			}
			if (m_enabled && !destroyed) Call("OnEnable");
		}

		internal void Deactivate()
		{
			if (!m_awoken) return;
			if (m_enabled) Call("OnDisable");
			StopAllCoroutines();
		}

		internal void Destroyed(bool wasActive)
		{
			if (m_awoken)
			{
				if (wasActive && m_enabled) Call("OnDisable");
				Call("OnDestroy");
			}
			StopAllCoroutines();
			EngineLoop.CancelInvokes(this);
			s_live.Remove(this);
		}

		static MethodInfo FindMethod(Type t, string name, int argCount)
		{
			for (; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == argCount) return m;
			return null;
		}

		internal object Call(string name)
		{
			MethodInfo m = FindMethod(GetType(), name, 0);
			if (m == null) return null;
			object result = Invoke(m, null);
			// Here any message method that returns an IEnumerator runs as a coroutine. Unity
			// allows that for Start but not for Awake or Update.
			if (result is IEnumerator routine) StartCoroutine(routine);
			return result;
		}

		internal bool CallMessage(string name, object arg)
		{
			MethodInfo m = FindMethod(GetType(), name, 1) ?? FindMethod(GetType(), name, 0);
			if (m == null) return false;
			object result = Invoke(m, m.GetParameters().Length == 1 ? new[] { arg } : null);
			if (result is IEnumerator routine) StartCoroutine(routine);
			return true;
		}

		object Invoke(MethodInfo m, object[] args)
		{
			// The script's exception is rethrown to the caller, so a throwing Update stops the
			// rest of EngineLoop.Frame. Unity instead logs such an exception and goes on with the
			// other scripts.
			try { return m.Invoke(this, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
		}

		internal void RunStart()
		{
			m_started = true;
			Call("Start");
		}

		public Coroutine StartCoroutine(IEnumerator routine) { return Begin(routine, null); }

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = FindMethod(GetType(), methodName, 0);
			return Begin((IEnumerator)Invoke(m, null), methodName);
		}

		Coroutine Begin(IEnumerator routine, string methodName)
		{
			var c = new Coroutine(this, routine, methodName);
			if (!gameObject.activeInHierarchy) { c.done = true; Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!"); return c; }
			m_coroutines.Add(c);
			// Like Unity, the routine runs at once up to its first yield.
			c.Step();
			return c;
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in m_coroutines)
				if (c.methodName == methodName) c.done = true;
			m_coroutines.RemoveAll(c => c.done);
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine == null) return;
			routine.done = true;
			m_coroutines.Remove(routine);
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in m_coroutines) c.done = true;
			m_coroutines.Clear();
		}

		internal void StepCoroutines()
		{
			foreach (Coroutine c in m_coroutines.ToArray()) c.Step();
			m_coroutines.RemoveAll(c => c.done);
		}

		public void Invoke(string methodName, float time) { EngineLoop.AddInvoke(this, methodName, time); }
	}

	/// <summary>
	/// The player loop of the stand-in: the host calls Frame once per frame of simulated time,
	/// ApplicationPause when the app goes to the background or returns, and Quit at the end.
	/// </summary>
	public static class EngineLoop
	{
		public const float DefaultDeltaTime = 1f / 30f;
		class Pending { public MonoBehaviour target; public string method; public float time; }
		static readonly List<Pending> s_invokes = new List<Pending>();

		internal static void AddInvoke(MonoBehaviour target, string method, float delay)
		{
			s_invokes.Add(new Pending { target = target, method = method, time = Time.time + delay });
		}

		internal static void CancelInvokes(MonoBehaviour target)
		{
			s_invokes.RemoveAll(p => p.target == (object)target);
		}

		/// <summary>Advances one frame: Start, Update, coroutines and due Invokes.</summary>
		public static void Frame(float deltaTime = DefaultDeltaTime)
		{
			Time.Advance(deltaTime);
			foreach (MonoBehaviour mb in MonoBehaviour.s_live.ToArray())
				if (!mb.m_started && mb.isActiveAndEnabled) mb.RunStart();
			foreach (MonoBehaviour mb in MonoBehaviour.s_live.ToArray())
				if (mb.m_started && mb.isActiveAndEnabled) mb.Call("Update");
			foreach (MonoBehaviour mb in MonoBehaviour.s_live.ToArray())
				if (!mb.destroyed) mb.StepCoroutines();
			Animation.Sample();
			foreach (Pending p in s_invokes.ToArray())
			{
				if (p.time > Time.time || !s_invokes.Remove(p)) continue;
				if (!p.target.destroyed) p.target.CallMessage(p.method, null);
			}
		}

		/// <summary>Runs frames until the given simulated seconds have passed.</summary>
		public static void Wait(float seconds)
		{
			float end = Time.time + seconds;
			while (Time.time < end - 1e-4f) Frame(Math.Min(DefaultDeltaTime, end - Time.time));
		}

		/// <summary>Sends OnApplicationPause to every live behaviour.</summary>
		public static void ApplicationPause(bool paused)
		{
			foreach (MonoBehaviour mb in MonoBehaviour.s_live.ToArray())
				if (!mb.destroyed) mb.CallMessage("OnApplicationPause", paused);
		}

		/// <summary>Quits: every object is destroyed.</summary>
		public static void Quit()
		{
			// Unity sends OnApplicationQuit before quitting, but this stub sends no such message.
			// It only destroys the root objects, and their children go with them.
			foreach (GameObject go in GameObject.s_all.ToArray())
				if (go.transform.parent == null) Object.Destroy(go);
		}
	}
}
