// Stand-in for UnityEngine.Application and Screen: paths from settings (env vars or the static setters), OpenURL and Quit printed.
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13,
		LinuxEditor = 16
	}

	public enum NetworkReachability
	{
		NotReachable = 0,
		ReachableViaCarrierDataNetwork = 1,
		ReachableViaLocalAreaNetwork = 2
	}

	public static class Application
	{
		static string persistentPath;
		static string dataFolder;
		static string webOverride;

		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;

		internal static void RaiseLog(string condition, string stackTrace, LogType type)
		{
			if (logMessageReceived != null) logMessageReceived(condition, stackTrace, type);
		}

		static string Setting(string value, string env, string fallback)
		{
			if (!string.IsNullOrEmpty(value)) return value;
			string e = Environment.GetEnvironmentVariable(env);
			if (!string.IsNullOrEmpty(e)) return e;
			return fallback;
		}

		// env TTS_SAVE_DIR, default <cwd>/save; created on use. Set null to go back to the environment/default.
		public static string persistentDataPath
		{
			get
			{
				string p = Path.GetFullPath(Setting(persistentPath, "TTS_SAVE_DIR", Path.Combine(Directory.GetCurrentDirectory(), "save")));
				Directory.CreateDirectory(p);
				return p;
			}
			set { persistentPath = value; }
		}

		// env TTS_DATA_PATH, default <cwd>/Assets.
		public static string dataPath
		{
			get { return Path.GetFullPath(Setting(dataFolder, "TTS_DATA_PATH", Path.Combine(Directory.GetCurrentDirectory(), "Assets"))); }
			set { dataFolder = value; }
		}

		// The folder that stands in for the web (WWW answers from <webDir>/<host>/<path>); env TTS_WEB_DIR; null = offline.
		public static string webDir
		{
			get { string w = Setting(webOverride, "TTS_WEB_DIR", null); return w == null ? null : Path.GetFullPath(w); }
			set { webOverride = value; }
		}

		public static bool isPlaying { get { return true; } }
		public static bool isMobilePlatform { get { return true; } }
		public static bool isFocused { get { return true; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static string version { get; set; } = "1.0";
		public static string identifier { get; set; } = "com.tts.crossword";
		public static string bundleIdentifier { get { return identifier; } }
		public static string productName { get; set; } = "TTS";
		public static string companyName { get; set; } = "TTS";
		public static string unityVersion { get { return "2017.4.0f1"; } }
		public static int targetFrameRate { get; set; }
		public static bool runInBackground { get; set; }
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.Indonesian;

		public static NetworkReachability internetReachability
		{
			get { return webDir == null ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork; }
		}

		public static void OpenURL(string url) { Console.Out.WriteLine("[Application] OpenURL " + url); }

		public static void Quit()
		{
			Console.Out.WriteLine("[Application] Quit");
			EngineLoop.QuitRequested = true;
		}
	}

	public enum SystemLanguage
	{
		English = 10,
		Indonesian = 18,
		Unknown = 42
	}

	public static class Screen
	{
		public static int width { get; set; } = 720;
		public static int height { get; set; } = 1280;
		public static float dpi { get; set; } = 320f;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
		public static bool fullScreen { get; set; } = true;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public enum ScreenOrientation
	{
		Unknown = 0,
		Portrait = 1,
		PortraitUpsideDown = 2,
		LandscapeLeft = 3,
		LandscapeRight = 4,
		AutoRotation = 5
	}
}
