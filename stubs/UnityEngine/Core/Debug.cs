// Stand-in for Unity's UnityEngine (engine runtime): Debug (one line on standard output per message) and Application.
using System;
using System.IO;
using UnityEngine.Host;

namespace UnityEngine
{
	public enum LogType
	{
		Error = 0,
		Assert = 1,
		Warning = 2,
		Log = 3,
		Exception = 4
	}

	public static class Debug
	{
		public static bool isDebugBuild => false;

		private static void Write(string prefix, object message)
		{
			string text = message == null ? "Null" : message.ToString();
			text = (text ?? "").Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' ');
			Console.Out.WriteLine(prefix + text);
		}

		public static void Log(object message) => Write("", message);
		public static void Log(object message, Object context) => Write("", message);
		public static void LogFormat(string format, params object[] args) => Write("", string.Format(format, args));
		public static void LogWarning(object message) => Write("Warning: ", message);
		public static void LogWarning(object message, Object context) => Write("Warning: ", message);
		public static void LogWarningFormat(string format, params object[] args) => Write("Warning: ", string.Format(format, args));
		public static void LogError(object message) => Write("Error: ", message);
		public static void LogError(object message, Object context) => Write("Error: ", message);
		public static void LogErrorFormat(string format, params object[] args) => Write("Error: ", string.Format(format, args));

		public static void LogException(Exception exception) => LogException(exception, null);

		public static void LogException(Exception exception, Object context)
		{
			if (exception == null)
			{
				Write("Exception: ", "null");
				return;
			}
			Exception e = exception;
			while (e.InnerException != null && (e is System.Reflection.TargetInvocationException || e is TypeInitializationException)) e = e.InnerException;
			string where = "";
			string trace = e.StackTrace;
			if (!string.IsNullOrEmpty(trace))
			{
				string first = trace.Split('\n')[0].Trim();
				if (first.StartsWith("at ")) first = first.Substring(3);
				where = " (at " + first + ")";
			}
			Write("Exception: ", e.GetType().Name + ": " + e.Message + where);
		}

		public static void Assert(bool condition)
		{
			if (!condition) Write("Assert: ", "Assertion failed");
		}

		public static void Assert(bool condition, object message)
		{
			if (!condition) Write("Assert: ", message);
		}

		public static void DrawLine(Vector3 start, Vector3 end)
		{
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color)
		{
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration)
		{
		}

		public static void DrawRay(Vector3 start, Vector3 dir)
		{
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}

		public static void Break()
		{
		}
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		WindowsEditor = 7,
		LinuxPlayer = 13,
		LinuxEditor = 16
	}

	public static class Application
	{
		public static string persistentDataPath
		{
			get
			{
				string p = EngineLoop.PersistentDataPath;
				if (string.IsNullOrEmpty(p))
				{
					p = Path.Combine(Path.GetTempPath(), "unity-persistent-data");
					EngineLoop.PersistentDataPath = p;
				}
				Directory.CreateDirectory(p);
				return p;
			}
		}

		public static string dataPath
		{
			get
			{
				string r = EngineLoop.ResourcesPath;
				string parent = string.IsNullOrEmpty(r) ? null : Path.GetDirectoryName(Path.GetFullPath(r).TrimEnd(Path.DirectorySeparatorChar));
				return parent ?? Directory.GetCurrentDirectory();
			}
		}

		public static string streamingAssetsPath => Path.Combine(dataPath, "StreamingAssets");
		public static string temporaryCachePath => Path.GetTempPath();
		public static bool isEditor => false;
		public static bool isPlaying => true;
		public static bool isFocused => true;
		public static bool isMobilePlatform => false;
		public static bool runInBackground { get; set; }
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		public static string version => "1.0";
		public static string productName => "Game";
		public static string companyName => "";
		public static string unityVersion => "2019.4";
		public static int targetFrameRate { get; set; } = -1;

		// Ends the player: at the end of the current frame (at once outside a frame), after OnApplicationQuit.
		public static void Quit()
		{
			EngineLoop.QuitRequested = true;
			if (EngineCore.InFrame) EngineLoop.s_QuitPending = true;
			else EngineLoop.Quit();
		}

		public static void Quit(int exitCode) => Quit();

		public static void OpenURL(string url)
		{
		}
	}

	public enum SystemLanguage
	{
		Afrikaans = 0,
		Arabic = 1,
		Basque = 2,
		Belarusian = 3,
		Bulgarian = 4,
		Catalan = 5,
		Chinese = 6,
		Czech = 7,
		Danish = 8,
		Dutch = 9,
		English = 10,
		Estonian = 11,
		Faroese = 12,
		Finnish = 13,
		French = 14,
		German = 15,
		Greek = 16,
		Hebrew = 17,
		Icelandic = 19,
		Indonesian = 20,
		Italian = 21,
		Japanese = 22,
		Korean = 23,
		Latvian = 24,
		Lithuanian = 25,
		Norwegian = 26,
		Polish = 27,
		Portuguese = 28,
		Romanian = 29,
		Russian = 30,
		SerboCroatian = 31,
		Slovak = 32,
		Slovenian = 33,
		Spanish = 34,
		Swedish = 35,
		Thai = 36,
		Turkish = 37,
		Ukrainian = 38,
		Vietnamese = 39,
		ChineseSimplified = 40,
		ChineseTraditional = 41,
		Unknown = 42,
		Hungarian = 18
	}
}
