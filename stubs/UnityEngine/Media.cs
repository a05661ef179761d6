// Stand-in for the Unity engine's animation, audio, texture and render types. The art is missing,
// so a clip plays for a fixed blank length of simulated time and sounds are blank clips.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
		internal readonly List<KeyValuePair<string, bool>> m_activeAtEnd = new List<KeyValuePair<string, bool>>();

		/// <summary>
		/// Stands in for the clip's curve on the active state (m_IsActive) of the object at the path
		/// relative to the animated object ("" for itself), keyed at the clip's end.
		/// </summary>
		public void SetActiveAtEnd(string relativePath, bool active)
		{
			m_activeAtEnd.Add(new KeyValuePair<string, bool>(relativePath, active));
		}
	}

	public class AnimationState
	{
		public string name;
		public float time;
	}

	public class Animation : Behaviour
	{
		/// <summary>How long every clip plays, in simulated seconds.</summary>
		public const float BlankClipLength = 0.5f;
		readonly Dictionary<string, AnimationState> m_states = new Dictionary<string, AnimationState>();
		public AnimationClip clip;
		string m_playing;
		float m_start;

		public AnimationState this[string name]
		{
			get
			{
				if (!m_states.TryGetValue(name, out AnimationState s)) m_states[name] = s = new AnimationState { name = name };
				return s;
			}
		}

		public bool isPlaying { get { return m_playing != null && Time.time < m_start + BlankClipLength - this[m_playing].time; } }
		public bool IsPlaying(string name) { return m_playing == name && isPlaying; }

		public bool Play() { return Play(clip != null ? clip.name : "default"); }
		public bool Play(string name)
		{
			m_playing = name;
			m_start = Time.time;
			if (!s_playing.Contains(this)) s_playing.Add(this);
			return true;
		}

		static readonly List<Animation> s_playing = new List<Animation>();

		/// <summary>Applies the end keys of the clips that finished (the player loop calls it each frame).</summary>
		internal static void Sample()
		{
			foreach (Animation anim in s_playing.ToArray())
			{
				if (anim.destroyed) { s_playing.Remove(anim); continue; }
				if (anim.isPlaying) continue;
				s_playing.Remove(anim);
				if (anim.clip == null || anim.m_playing != anim.clip.name) continue;
				foreach (KeyValuePair<string, bool> key in anim.clip.m_activeAtEnd)
				{
					Transform target = key.Key.Length == 0 ? anim.transform : anim.transform.Find(key.Key);
					if (target != null) target.gameObject.SetActive(key.Value);
				}
			}
		}

		public void Stop() { m_playing = null; }
	}

	public class AudioClip : Object
	{
		public float length { get { return 0; } }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader;
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
	}
}
