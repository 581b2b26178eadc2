// Stand-in for Unity's UnityEngine (engine runtime): Time (a game clock), Input (state set by the host), Random and KeyCode.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		internal static double s_Time;
		internal static double s_UnscaledTime;
		internal static double s_FixedTime;
		internal static int s_FrameCount;
		internal static float s_DeltaTime;
		internal static float s_UnscaledDeltaTime;
		internal static bool s_InFixedStep;
		private static float s_TimeScale = 1f;
		private static readonly float s_FixedDeltaTime = 0.02f;

		internal static void ResetClock()
		{
			s_Time = s_UnscaledTime = s_FixedTime = 0.0;
			s_FrameCount = 0;
			s_DeltaTime = s_UnscaledDeltaTime = 0f;
			s_InFixedStep = false;
			s_TimeScale = 1f;
		}

		public static float time => (float)(s_InFixedStep ? s_FixedTime : s_Time);
		public static float deltaTime => s_InFixedStep ? s_FixedDeltaTime : s_DeltaTime;
		public static int frameCount => s_FrameCount;
		/// <summary>
		/// Read-only in this stub and fixed at 0.02, unlike Unity, where fixedDeltaTime can be set.
		/// </summary>
		public static float fixedDeltaTime => s_FixedDeltaTime;

		public static float timeScale
		{
			get => s_TimeScale;
			set
			{
				// Only negative values throw here, while Unity also rejects values above 100.
				if (value < 0f) throw new ArgumentException("Time.timeScale is out of range. Needs to be between 0 and 100.");
				s_TimeScale = value;
			}
		}
	}

	public static class Random
	{
		private static uint s_X, s_Y, s_Z, s_W;

		static Random()
		{
			// The seed is always 12345, so every run draws the same numbers, unlike Unity, which
			// seeds its generator randomly at startup.
			InitState(12345);
		}

		internal static void InitState(int seed)
		{
			s_X = (uint)seed;
			s_Y = s_X * 1812433253u + 1u;
			s_Z = s_Y * 1812433253u + 1u;
			s_W = s_Z * 1812433253u + 1u;
		}

		// xorshift128
		private static uint Next()
		{
			uint t = s_X ^ (s_X << 11);
			s_X = s_Y;
			s_Y = s_Z;
			s_Z = s_W;
			s_W = s_W ^ (s_W >> 19) ^ t ^ (t >> 8);
			return s_W;
		}

		// Uniform in [0, 1], both ends included.
		private static float value => (Next() & 0x7FFFFFu) / 8388607f;

		public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * value;

		public static int Range(int minInclusive, int maxExclusive)
		{
			if (maxExclusive == minInclusive) return minInclusive;
			if (maxExclusive < minInclusive) return maxExclusive + 1 + (int)(Next() % (uint)(minInclusive - maxExclusive));
			return minInclusive + (int)(Next() % (uint)((long)maxExclusive - minInclusive));
		}

		public static Vector2 insideUnitCircle
		{
			get
			{
				double angle = value * Math.PI * 2.0;
				double r = Math.Sqrt(value);
				return new Vector2((float)(Math.Cos(angle) * r), (float)(Math.Sin(angle) * r));
			}
		}
	}

	public static class Input
	{
		private static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> s_Up = new HashSet<KeyCode>();
		private static readonly List<KeyCode> s_PendingPress = new List<KeyCode>();
		private static readonly List<KeyCode> s_PendingHold = new List<KeyCode>();
		private static readonly List<KeyCode> s_PendingRelease = new List<KeyCode>();
		private static readonly List<KeyCode> s_ReleaseNext = new List<KeyCode>();
		private static string s_PendingText = "";
		private static string s_InputString = "";
		private static Vector3 s_MousePosition;

		internal static void ResetState()
		{
			s_Held.Clear(); s_Down.Clear(); s_Up.Clear();
			s_PendingPress.Clear(); s_PendingHold.Clear(); s_PendingRelease.Clear(); s_ReleaseNext.Clear();
			s_PendingText = s_InputString = "";
			s_MousePosition = Vector3.zero;
		}

		internal static void Press(KeyCode k) => s_PendingPress.Add(k);
		internal static void Hold(KeyCode k) => s_PendingHold.Add(k);
		internal static void Release(KeyCode k) => s_PendingRelease.Add(k);
		internal static void Type(string text) => s_PendingText += text ?? "";

		// Applies the host's input for the frame that starts.
		internal static void BeginFrame()
		{
			s_Down.Clear();
			s_Up.Clear();
			foreach (KeyCode k in s_ReleaseNext)
			{
				if (s_Held.Remove(k)) s_Up.Add(k);
			}
			s_ReleaseNext.Clear();
			foreach (KeyCode k in s_PendingRelease)
			{
				if (s_Held.Remove(k)) s_Up.Add(k);
			}
			foreach (KeyCode k in s_PendingHold)
			{
				if (s_Held.Add(k)) s_Down.Add(k);
			}
			foreach (KeyCode k in s_PendingPress)
			{
				if (s_Held.Add(k)) s_Down.Add(k);
				s_ReleaseNext.Add(k);
			}
			s_PendingRelease.Clear();
			s_PendingHold.Clear();
			s_PendingPress.Clear();
			s_InputString = s_PendingText;
			s_PendingText = "";
			// As in Unity, a Backspace press is the character '\b' of the frame's inputString.
			if (s_Down.Contains(KeyCode.Backspace))
				s_InputString += "\b";
		}

		public static bool GetKey(KeyCode key) => s_Held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => s_Down.Contains(key);
		public static bool GetKeyUp(KeyCode key) => s_Up.Contains(key);
		public static bool GetKey(string name) => GetKey(KeyFromName(name));
		public static bool GetKeyDown(string name) => GetKeyDown(KeyFromName(name));

		public static bool GetMouseButton(int button) => s_Held.Contains(KeyCode.Mouse0 + button);
		public static bool GetMouseButtonDown(int button) => s_Down.Contains(KeyCode.Mouse0 + button);
		public static bool GetMouseButtonUp(int button) => s_Up.Contains(KeyCode.Mouse0 + button);

		public static bool anyKey => s_Held.Count > 0;
		public static bool anyKeyDown => s_Down.Count > 0;
		public static string inputString => s_InputString;
		/// <summary>
		/// Nothing but ResetState writes s_MousePosition, so mousePosition is always zero here,
		/// unlike Unity, where it follows the pointer.
		/// </summary>
		public static Vector3 mousePosition => s_MousePosition;

		/// <summary>
		/// Returns exactly -1, 0 or 1 from the keys held, with no smoothing, and gives 0 for an
		/// unknown axis name, unlike Unity, which smooths axes over time and throws for an axis
		/// that is not set up.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			switch (axisName)
			{
				case "Horizontal":
					return (GetKey(KeyCode.D) || GetKey(KeyCode.RightArrow) ? 1f : 0f) - (GetKey(KeyCode.A) || GetKey(KeyCode.LeftArrow) ? 1f : 0f);
				case "Vertical":
					return (GetKey(KeyCode.W) || GetKey(KeyCode.UpArrow) ? 1f : 0f) - (GetKey(KeyCode.S) || GetKey(KeyCode.DownArrow) ? 1f : 0f);
				default:
					return 0f;
			}
		}

		// Unity's key names ("a", "1", "space", "left shift", "up", "f1", "escape", "return"...).
		internal static KeyCode KeyFromName(string name)
		{
			string n = (name ?? "").Trim().ToLowerInvariant();
			if (n.Length == 1)
			{
				char c = n[0];
				if (c >= 'a' && c <= 'z') return KeyCode.A + (c - 'a');
				if (c >= '0' && c <= '9') return KeyCode.Alpha0 + (c - '0');
			}
			switch (n)
			{
				case "space": return KeyCode.Space;
				case "return": case "enter": return KeyCode.Return;
				case "escape": return KeyCode.Escape;
				case "tab": return KeyCode.Tab;
				case "backspace": return KeyCode.Backspace;
				case "delete": return KeyCode.Delete;
				case "up": return KeyCode.UpArrow;
				case "down": return KeyCode.DownArrow;
				case "left": return KeyCode.LeftArrow;
				case "right": return KeyCode.RightArrow;
				case "left shift": return KeyCode.LeftShift;
				case "right shift": return KeyCode.RightShift;
				case "left ctrl": return KeyCode.LeftControl;
				case "right ctrl": return KeyCode.RightControl;
				case "left alt": return KeyCode.LeftAlt;
				case "right alt": return KeyCode.RightAlt;
				case "mouse 0": return KeyCode.Mouse0;
				case "mouse 1": return KeyCode.Mouse1;
				case "mouse 2": return KeyCode.Mouse2;
			}
			if (n.Length >= 2 && n[0] == 'f' && int.TryParse(n.Substring(1), out int f) && f >= 1 && f <= 15) return KeyCode.F1 + (f - 1);
			if (Enum.TryParse(name, true, out KeyCode k)) return k;
			throw new ArgumentException("Input Key named: " + name + " is unknown");
		}
	}

	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Tab = 9,
		Clear = 12,
		Return = 13,
		Pause = 19,
		Escape = 27,
		Space = 32,
		Exclaim = 33,
		Quote = 39,
		Comma = 44,
		Minus = 45,
		Period = 46,
		Slash = 47,
		Alpha0 = 48,
		Alpha1 = 49,
		Alpha2 = 50,
		Alpha3 = 51,
		Alpha4 = 52,
		Alpha5 = 53,
		Alpha6 = 54,
		Alpha7 = 55,
		Alpha8 = 56,
		Alpha9 = 57,
		Semicolon = 59,
		Equals = 61,
		LeftBracket = 91,
		Backslash = 92,
		RightBracket = 93,
		BackQuote = 96,
		A = 97,
		B = 98,
		C = 99,
		D = 100,
		E = 101,
		F = 102,
		G = 103,
		H = 104,
		I = 105,
		J = 106,
		K = 107,
		L = 108,
		M = 109,
		N = 110,
		O = 111,
		P = 112,
		Q = 113,
		R = 114,
		S = 115,
		T = 116,
		U = 117,
		V = 118,
		W = 119,
		X = 120,
		Y = 121,
		Z = 122,
		Delete = 127,
		Keypad0 = 256,
		Keypad1 = 257,
		Keypad2 = 258,
		Keypad3 = 259,
		Keypad4 = 260,
		Keypad5 = 261,
		Keypad6 = 262,
		Keypad7 = 263,
		Keypad8 = 264,
		Keypad9 = 265,
		KeypadEnter = 271,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276,
		Insert = 277,
		Home = 278,
		End = 279,
		PageUp = 280,
		PageDown = 281,
		F1 = 282,
		F2 = 283,
		F3 = 284,
		F4 = 285,
		F5 = 286,
		F6 = 287,
		F7 = 288,
		F8 = 289,
		F9 = 290,
		F10 = 291,
		F11 = 292,
		F12 = 293,
		F13 = 294,
		F14 = 295,
		F15 = 296,
		RightShift = 303,
		LeftShift = 304,
		RightControl = 305,
		LeftControl = 306,
		RightAlt = 307,
		LeftAlt = 308,
		Mouse0 = 323,
		Mouse1 = 324,
		Mouse2 = 325,
		Mouse3 = 326,
		Mouse4 = 327,
		Mouse5 = 328,
		Mouse6 = 329
	}
}
