// Stand-in for Unity's UnityEngine (engine runtime): Debug (one line on standard output per message) and Application.
using System;
using System.IO;
using UnityEngine.Host;

namespace UnityEngine
{
	public static class Debug
	{
		private static void Write(string prefix, object message)
		{
			string text = message == null ? "Null" : message.ToString();
			// Line breaks become spaces so each message takes one output line; Unity keeps
			// multi-line messages as they are.
			text = (text ?? "").Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' ');
			Console.Out.WriteLine(prefix + text);
		}

		public static void Log(object message) => Write("", message);
		public static void LogWarning(object message) => Write("Warning: ", message);
		public static void LogError(object message) => Write("Error: ", message);

		/// <summary>
		/// Prints a single line with type, message and at most two frames, after unwrapping
		/// invocation and type-initializer wrappers; Unity logs the whole stack trace.
		/// </summary>
		public static void LogException(Exception exception)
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
				// The top frame, and the first frame of the game's own code when the top is in the runtime.
				string[] frames = trace.Split('\n');
				string first = Frame(frames[0]), own = null;
				foreach (string f in frames)
				{
					string t = Frame(f);
					if (!t.StartsWith("System.") && !t.StartsWith("Microsoft.")) { own = t; break; }
				}
				where = " (at " + first + (own != null && own != first ? " <- " + own : "") + ")";
			}
			Write("Exception: ", e.GetType().Name + ": " + e.Message + where);
		}

		private static string Frame(string line)
		{
			line = line.Trim();
			return line.StartsWith("at ") ? line.Substring(3) : line;
		}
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

		public static bool isEditor => false;
		public static bool isPlaying => true;
		/// <summary>
		/// Always English here, whatever the system language, unlike Unity.
		/// </summary>
		public static SystemLanguage systemLanguage => SystemLanguage.English;
		public static string version => "1.0";
		public static int targetFrameRate { get; set; } = -1;

		// Ends the player: at the end of the current frame (at once outside a frame), after OnApplicationQuit.
		public static void Quit()
		{
			EngineLoop.QuitRequested = true;
			if (EngineCore.InFrame) EngineLoop.s_QuitPending = true;
			else EngineLoop.Quit();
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
