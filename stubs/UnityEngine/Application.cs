// Stand-in for UnityEngine.Application: paths from settings (env vars or the static setters), OpenURL and Quit printed.
using System;
using System.IO;

namespace UnityEngine
{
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

		public static void OpenURL(string url) { Console.Out.WriteLine("[Application] OpenURL " + url); }

		public static void Quit()
		{
			Console.Out.WriteLine("[Application] Quit");
			EngineLoop.QuitRequested = true;
		}
	}
}
