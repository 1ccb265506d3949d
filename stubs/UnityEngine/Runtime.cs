// Stand-in for UnityEngine's runtime services: Time, Application, Debug, PlayerPrefs, Screen, SystemInfo,
// Resources and their enums. Debug writes to the console; PlayerPrefs keeps its values in memory and, where
// PLAYERPREFS_FILE names a file, in that file; Application's level load leaves the scene empty (no scenes here).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		private static readonly Stopwatch clock = Stopwatch.StartNew();
		private static float lastFrame;

		public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledTime { get { return realtimeSinceStartup; } }
		public static float unscaledDeltaTime { get { return deltaTime; } }
		public static float timeScale { get; set; } = 1f;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float timeSinceLevelLoad { get { return time; } }
		public static int frameCount { get; private set; }

		internal static void BeginFrame()
		{
			float now = realtimeSinceStartup;
			deltaTime = (now - lastFrame) * timeScale;
			lastFrame = now;
			time += deltaTime;
			frameCount++;
		}
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, MetroPlayerX86 = 18, MetroPlayerX64 = 19, WP8Player = 20, MetroPlayerARM = 21 }

	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

	public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

	public enum SystemLanguage { English = 10, French = 14, German = 15, Italian = 21, Japanese = 22, Portuguese = 28, Russian = 30, Spanish = 34, Turkish = 37, Chinese = 6, Unknown = 42 }

	public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }

	public enum DeviceOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, FaceUp = 5, FaceDown = 6 }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		private static LogCallback logHandlers;

		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static bool isMobilePlatform { get { return platform == RuntimePlatform.IPhonePlayer || platform == RuntimePlatform.Android; } }
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string dataPath { get { return AppDomain.CurrentDomain.BaseDirectory; } }
		public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "wellezo-standin");
		public static string temporaryCachePath { get { return Path.GetTempPath(); } }
		public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }
		public static string version { get; set; } = "1.0";
		public static string bundleIdentifier { get; set; } = "";
		public static string unityVersion { get { return "stand-in"; } }
		public static int targetFrameRate { get; set; }
		public static bool runInBackground { get; set; }
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		public static string loadedLevelName { get; private set; } = "";
		public static int loadedLevel { get; private set; }
		public static bool isLoadingLevel { get { return false; } }

		public static event LogCallback logMessageReceived { add { logHandlers += value; } remove { logHandlers -= value; } }

		private static LogCallback registeredLogCallback;

		/// <summary>The one callback set this way replaces the last one set this way; the listeners of logMessageReceived stay.</summary>
		public static void RegisterLogCallback(LogCallback handler)
		{
			logHandlers -= registeredLogCallback;
			registeredLogCallback = handler;
			logHandlers += handler;
		}

		internal static void RaiseLog(string condition, string stackTrace, LogType type)
		{
			if (logHandlers != null) logHandlers(condition, stackTrace, type);
		}

		public static void LoadLevel(string name)
		{
			StandInPlayer.LoadLevel();
			loadedLevelName = name;
			StandInPlayer.SendToAll("OnLevelWasLoaded", loadedLevel);
		}

		public static void LoadLevel(int index) { loadedLevel = index; LoadLevel(index.ToString()); }

		public static AsyncOperation LoadLevelAsync(string name)
		{
			LoadLevel(name);
			return new AsyncOperation { isDone = true };
		}

		public static AsyncOperation LoadLevelAdditiveAsync(string name) { return new AsyncOperation { isDone = true }; }

		public static void LoadLevelAdditive(string name) { }

		public static void Quit()
		{
			StandInPlayer.SendToAll("OnApplicationQuit", null);
			StandInPlayer.quitRequested = true;
		}

		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

		public static void ExternalCall(string functionName, params object[] args) { }
	}

	public static class Debug
	{
		public static bool isDebugBuild { get; set; } = true;

		private static void Write(LogType type, object message)
		{
			string text = message == null ? "Null" : message.ToString();
			Console.WriteLine((type == LogType.Log ? "" : type + ": ") + text);
			Application.RaiseLog(text, "", type);
		}

		public static void Log(object message) { Write(LogType.Log, message); }
		public static void Log(object message, Object context) { Write(LogType.Log, message); }
		public static void LogWarning(object message) { Write(LogType.Warning, message); }
		public static void LogWarning(object message, Object context) { Write(LogType.Warning, message); }
		public static void LogError(object message) { Write(LogType.Error, message); }
		public static void LogError(object message, Object context) { Write(LogType.Error, message); }
		public static void LogException(Exception exception) { Write(LogType.Exception, exception); }
		public static void LogException(Exception exception, Object context) { Write(LogType.Exception, exception); }
		public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args)); }
		public static void LogWarningFormat(string format, params object[] args) { Write(LogType.Warning, string.Format(format, args)); }
		public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args)); }
		public static void Break() { }
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> values = Load();

		private static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE"); } }

		private static Dictionary<string, object> Load()
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			string path = FilePath;
			if (string.IsNullOrEmpty(path) || !File.Exists(path)) return d;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] p = line.Split(new[] { '\t' }, 3);
				if (p.Length < 3) continue;
				string v = Uri.UnescapeDataString(p[2]);
				d[Uri.UnescapeDataString(p[0])] = p[1] == "i" ? (object)int.Parse(v) : p[1] == "f" ? (object)float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : v;
			}
			return d;
		}

		public static void Save()
		{
			string path = FilePath;
			if (string.IsNullOrEmpty(path)) return;
			File.WriteAllLines(path, values.Select(p => Uri.EscapeDataString(p.Key) + "\t" + (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + Uri.EscapeDataString(Convert.ToString(p.Value, System.Globalization.CultureInfo.InvariantCulture))));
		}

		private static T Get<T>(string key, T defaultValue) { object v; return values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue; }

		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key) { return Get(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value ?? ""; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Screen
	{
		public static int width { get; set; } = 1024;
		public static int height { get; set; } = 768;
		public static float dpi { get; set; } = 160f;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
		public static bool autorotateToPortrait { get; set; }
		public static bool autorotateToPortraitUpsideDown { get; set; }
		public static bool autorotateToLandscapeLeft { get; set; }
		public static bool autorotateToLandscapeRight { get; set; }
		public static int sleepTimeout { get; set; }
		public static bool fullScreen { get; set; }
	}

	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
		public static string deviceModel { get { return "stand-in"; } }
		public static string deviceName { get { return Environment.MachineName; } }
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
		public static int systemMemorySize { get { return 4096; } }
		public static int graphicsMemorySize { get { return 512; } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static string processorType { get { return "stand-in"; } }
		public static string graphicsDeviceName { get { return "stand-in"; } }
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; }
		public static int antiAliasing { get; set; }
		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index) { level = index; }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
		private static int level;
		public static string[] names { get { return new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" }; } }
	}

	public static class Handheld
	{
		public static void Vibrate() { }
	}

	/// <summary>
	/// No assets ship with the stand-in: loads find nothing, as for a missing resource, but the JSON text files that
	/// the game ships in its Resources folder (an assembly's embedded resource "Resources/PATH.json"), as TextAssets.
	/// </summary>
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static Object Load(string path) { Object asset; return assets.TryGetValue(path, out asset) ? asset : LoadText(path); }

		private static TextAsset LoadText(string path)
		{
			foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
			{
				using (Stream stream = assembly.GetManifestResourceStream("Resources/" + path + ".json"))
				{
					if (stream != null) return new TextAsset { name = path, text = new StreamReader(stream).ReadToEnd() };
				}
			}
			return null;
		}

		public static Object Load(string path, Type systemTypeInstance) { return Load(path); }
		public static T Load<T>(string path) where T : Object { return null; }
		public static T[] LoadAll<T>(string path) where T : Object { return new T[0]; }
		public static ResourceRequest LoadAsync(string path) { return new ResourceRequest { isDone = true }; }
		public static ResourceRequest LoadAsync(string path, Type type) { return new ResourceRequest { isDone = true }; }
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
		public static void UnloadAsset(Object assetToUnload) { }
		public static Object[] FindObjectsOfTypeAll(Type type) { return Object.FindObjectsOfType(type); }
	}

	public class ResourceRequest : AsyncOperation
	{
		public Object asset { get { return null; } }
	}
}
