// Stand-in for Unity's SceneManager: scenes have no content here, so it keeps the set of loaded
// scene names; an async load completes on the next frame.
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
		public bool isLoaded;
	}

	public static class SceneManager
	{
		static readonly HashSet<string> s_loaded = new HashSet<string>();

		public static void LoadScene(string sceneName) { s_loaded.Add(sceneName); }

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			return new AsyncOperation(Time.frameCount, () => s_loaded.Add(sceneName));
		}

		public static bool UnloadScene(string sceneName) { return s_loaded.Remove(sceneName); }

		public static Scene GetSceneByName(string name) { return new Scene { name = name, isLoaded = s_loaded.Contains(name) }; }
	}
}

namespace UnityEngine
{
	/// <summary>Finishes on the frame after it was started, running its completion then.</summary>
	public class AsyncOperation : YieldInstruction, System.Collections.IEnumerator
	{
		readonly int m_startFrame;
		System.Action m_complete;

		internal AsyncOperation(int startFrame, System.Action complete) { m_startFrame = startFrame; m_complete = complete; }

		public bool isDone
		{
			get
			{
				if (m_complete != null && Time.frameCount > m_startFrame) { m_complete(); m_complete = null; }
				return m_complete == null;
			}
		}

		object System.Collections.IEnumerator.Current { get { return null; } }
		bool System.Collections.IEnumerator.MoveNext() { return !isDone; }
		void System.Collections.IEnumerator.Reset() { }
	}
}
