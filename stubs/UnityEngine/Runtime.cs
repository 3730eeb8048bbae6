// Stand-in for Unity's runtime services (UnityEngine): Time, Input, Screen, Application, Resources, PlayerPrefs, Debug.
// Values the player's device would give (keys, axes, tilt, screen size) are set by the host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public enum KeyCode { None = 0, Escape = 27, Space = 32, Return = 13 }
	public enum RuntimePlatform { OSXPlayer = 1, WindowsPlayer = 2, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
		public static int frameCount { get; internal set; }
	}

	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		public static Vector3 acceleration;

		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0; }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		// Stand-in only: the host's input.
		public static void SetAxis(string name, float value) { axes[name] = value; }
		public static void PressKey(KeyCode key) { down.Add(key); }
		internal static void EndFrame() { down.Clear(); }
		internal static void Reset() { axes.Clear(); down.Clear(); acceleration = Vector3.zero; }
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public static class Application
	{
		internal static readonly List<string> urls = new List<string>();
		internal static bool quitRequested;
		public static int targetFrameRate;
		public static string loadedLevelName { get; internal set; }
		public static bool isEditor { get { return false; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		// The setting GAME_DATA_PATH names the folder; by default "data" in the working directory.
		public static string persistentDataPath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
				p = Path.GetFullPath(string.IsNullOrEmpty(p) ? "data" : p);
				Directory.CreateDirectory(p);
				return p;
			}
		}
		public static void LoadLevel(string name) { Engine.QueueLoad(name, false); }
		public static void LoadLevelAdditive(string name) { Engine.QueueLoad(name, true); }
		public static void OpenURL(string url) { urls.Add(url); Console.WriteLine("[url] " + url); }
		public static void Quit() { quitRequested = true; }
		// Stand-in only: what the game asked for.
		public static IList<string> OpenedUrls { get { return urls; } }
		public static bool QuitRequested { get { return quitRequested; } }
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static Object Load(string path) { Object o; return assets.TryGetValue(path, out o) ? o : null; }
		public static Object Load(string path, Type type) { Object o = Load(path); return type.IsInstanceOfType(o) ? o : null; }
		// Stand-in only: the host registers its prefabs and assets by path.
		public static void Register(string path, Object asset) { assets[path] = asset; }
	}

	// Kept in memory; Save writes them to PlayerPrefs.txt in persistentDataPath, read back at first use.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs
		{
			get
			{
				if (prefs != null) return prefs;
				prefs = new Dictionary<string, string>();
				string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) prefs[line.Substring(0, tab)] = line.Substring(tab + 1);
					}
				return prefs;
			}
		}
		internal static void Reset() { prefs = null; }

		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { string v; return Prefs.TryGetValue(key, out v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float defaultValue) { string v; return Prefs.TryGetValue(key, out v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue; }
		public static void SetInt(string key, int value) { Prefs[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static void SetFloat(string key, float value) { Prefs[key] = value.ToString("R", CultureInfo.InvariantCulture); }
		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> p in Prefs) lines.Add(p.Key + "\t" + p.Value);
			File.WriteAllLines(Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"), lines);
		}
	}

	// Java calls exist only on Android; the game calls this only when the platform is Android.
	public static class AndroidJNI
	{
		public static int AttachCurrentThread() { throw new PlatformNotSupportedException("no Java VM"); }
	}

	public static class Debug
	{
		// Stand-in only: when false, Log lines are not printed (errors always are).
		public static bool printLog = true;
		public static void Log(object message) { if (printLog) Console.WriteLine("[log] " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("[error] " + message); }
	}
}
