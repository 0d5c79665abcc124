// Stand-in for UnityEngine.Debug: messages go to standard output (and to Application.logMessageReceived).
using System;

namespace UnityEngine
{
	/// <summary>
	/// Unity also defines Assert = 1, which this stub leaves out.
	/// </summary>
	public enum LogType
	{
		Error = 0,
		Warning = 2,
		Log = 3,
		Exception = 4
	}

	public static class Debug
	{
		public static void Log(object message) { Write(LogType.Log, message, null); }
		/// <summary>
		/// The context object is ignored here, unlike Unity, which ties the logged message to that
		/// object.
		/// </summary>
		public static void Log(object message, Object context) { Write(LogType.Log, message, null); }
		public static void LogWarning(object message) { Write(LogType.Warning, message, null); }
		public static void LogError(object message) { Write(LogType.Error, message, null); }
		public static void LogException(Exception exception) { Write(LogType.Exception, exception.GetType().FullName + ": " + exception.Message, ScriptFrames(exception.StackTrace)); }

		// The stack without the reflection frames of the engine's message call.
		static string ScriptFrames(string stack)
		{
			if (stack == null) return null;
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			foreach (string line in stack.Split('\n'))
			{
				string l = line.TrimEnd('\r');
				if (l.Contains(" System.Reflection.") || l.Contains(" InvokeStub_")) continue;
				if (sb.Length > 0) sb.Append('\n');
				sb.Append(l);
			}
			return sb.ToString();
		}

		static void Write(LogType type, object message, string stackTrace)
		{
			string text = message == null ? "Null" : message.ToString();
			string prefix = type == LogType.Log ? "" : "[" + type + "] ";
			Console.Out.WriteLine(prefix + text);
			if (stackTrace != null) Console.Out.WriteLine(stackTrace);
			Application.RaiseLog(text, stackTrace ?? "", type);
		}
	}
}
