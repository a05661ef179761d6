// Stand-in for the Unity engine's services: Debug (to the console), Time (simulated), Screen
// (set by the host), PlayerPrefs (a JSON file whose path the host sets, in memory when none is
// set), Resources (text assets beside the game's assembly, prefabs the host registers, a blank
// audio clip for the missing art), WWW (no asset server: a download takes two seconds of play
// time) and Handheld (the vibration is logged).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("[warning] " + message); }
		public static void LogError(object message) { Console.WriteLine("[error] " + message); }
	}

	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static int frameCount { get; private set; }
		internal static void Advance(float dt) { deltaTime = dt; time += dt; frameCount++; }
	}

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> s_values = new Dictionary<string, JsonElement>();
		static string s_path;

		/// <summary>The file the prefs are kept in, as a device keeps them; null keeps them in memory.</summary>
		public static string FilePath
		{
			get { return s_path; }
			set
			{
				s_path = value;
				s_values = value != null && File.Exists(value)
					? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(value))
					: new Dictionary<string, JsonElement>();
			}
		}

		public static bool HasKey(string key) { return s_values.ContainsKey(key); }
		public static void DeleteKey(string key) { s_values.Remove(key); Save(); }
		public static int GetInt(string key, int defaultValue = 0) { return s_values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return s_values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }

		static void Set<T>(string key, T value)
		{
			s_values[key] = JsonSerializer.SerializeToElement(value);
			Save();
		}

		public static void Save()
		{
			if (s_path != null) File.WriteAllText(s_path, JsonSerializer.Serialize(s_values));
		}
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> s_registered = new Dictionary<string, Object>();

		/// <summary>The game's Resources folder, copied beside the game's assembly.</summary>
		public static string Root { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

		/// <summary>Registers an asset (a prefab) under a path, as the editor would ship it.</summary>
		public static void Register(string path, Object asset) { s_registered[path] = asset; }

		public static T Load<T>(string path) where T : Object
		{
			if (s_registered.TryGetValue(path, out Object asset)) return asset as T;
			if (typeof(T) == typeof(AudioClip)) return (T)(Object)new AudioClip { name = Path.GetFileName(path) };
			if (typeof(T) != typeof(TextAsset)) return null;
			string file = Path.Combine(Root, path);
			if (!File.Exists(file)) file += ".json";
			if (!File.Exists(file)) return null;
			return (T)(Object)new TextAsset(File.ReadAllText(file)) { name = Path.GetFileNameWithoutExtension(path) };
		}
	}

	/// <summary>A download from a URL. There is no server here: it takes DownloadSeconds of play time, its progress rising evenly.</summary>
	public class WWW
	{
		public const float DownloadSeconds = 2f;
		readonly float m_start = Time.time;

		public WWW(string url) { Debug.Log("WWW: downloading " + url); }

		public float progress { get { return Math.Min((Time.time - m_start) / DownloadSeconds, 1f); } }
		public bool isDone { get { return progress >= 1f; } }
	}

	public static class Handheld
	{
		public static void Vibrate() { Debug.Log("Handheld: vibrate"); }
	}
}
