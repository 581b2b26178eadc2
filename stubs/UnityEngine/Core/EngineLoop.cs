// Stand-in for Unity's UnityEngine (engine runtime): the player loop, driven by the host (player/ and the tests).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine.Host
{
	public static class EngineLoop
	{
		// Game-clock length of one frame (and of the fixed step), in seconds.
		public const float FrameTime = 0.02f;
		public const int DefaultSeed = 12345;

		private static string s_ResourcesPath;

		public static string ResourcesPath => s_ResourcesPath ??= FindResources();

		public static string PersistentDataPath { get; set; }

		public static bool QuitRequested { get; set; }

		private static bool s_QuitSent;
		internal static bool s_QuitPending;

		// Raised once a frame after every Update and before LateUpdate (the tween stand-in advances here).
		internal static event Action TweenUpdate;

		// Raised at the end of Reset, so other stand-ins can drop their own state.
		internal static event Action AfterReset;

		public static void Reset() => Reset(DefaultSeed);

		// Destroys every object, clears scenes, input and clock; registered scene builders are kept.
		public static void Reset(int seed)
		{
			EngineCore.ResetState();
			Time.ResetClock();
			Input.ResetState();
			Random.InitState(seed);
			Resources.ClearCache();
			QuitRequested = false;
			s_QuitSent = false;
			s_QuitPending = false;
			AfterReset?.Invoke();
		}

		public static void RegisterScene(string name, Action build)
		{
			if (!SceneManager.Builders.ContainsKey(name)) SceneManager.BuildOrder.Add(name);
			SceneManager.Builders[name] = build;
		}

		// The host builds the content of a prefab the project lacks: Resources.Load(path) (and so the game data's
		// object fields) gives an asset object, in no scene, whose children and components `build` adds. It holds what
		// `build` gives it: asking it (or a copy) for a part it lacks gives null, as in Unity.
		public static void RegisterPrefab(string path, Action<GameObject> build)
		{
			Resources.s_PrefabBuilders[path] = build;
			Resources.ClearCache();
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < frames && !QuitRequested; i++) Frame();
		}

		public static void Frame()
		{
			if (EngineCore.InFrame) throw new InvalidOperationException("Frame() called from inside a frame.");
			EngineCore.InFrame = true;
			try
			{
				Time.s_FrameCount++;
				Time.s_UnscaledDeltaTime = FrameTime;
				Time.s_DeltaTime = FrameTime * Time.timeScale;
				Time.s_Time += Time.s_DeltaTime;
				Time.s_UnscaledTime += FrameTime;
				Input.BeginFrame();
				SceneManager.ProcessPending();
				RunStarts();
				while (Time.s_FixedTime + Time.fixedDeltaTime <= Time.s_Time + 1e-6)
				{
					Time.s_FixedTime += Time.fixedDeltaTime;
					Time.s_InFixedStep = true;
					try
					{
						RunPhase("FixedUpdate");
						Physics2D.Step(Time.fixedDeltaTime);
						Coroutines.Resume(Coroutine.Wait.FixedUpdate);
					}
					finally
					{
						Time.s_InFixedStep = false;
					}
				}
				RunStarts();
				RunPhase("Update");
				Coroutines.Resume(Coroutine.Wait.NextFrame);
				Invoker.Run();
				try
				{
					TweenUpdate?.Invoke();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
				RunPhase("LateUpdate");
				EngineCore.ProcessDestroys();
				EngineCore.CompactBehaviours();
			}
			finally
			{
				EngineCore.InFrame = false;
			}
			if (s_QuitPending) Quit();
		}

		// The application ends (Application.Quit, or the host closing): every script gets OnApplicationQuit once.
		public static void Quit()
		{
			s_QuitPending = false;
			QuitRequested = true;
			if (s_QuitSent) return;
			s_QuitSent = true;
			foreach (MonoBehaviour mb in EngineCore.Behaviours.ToArray())
			{
				if (mb.m_Awoken && !mb.m_Destroyed) EngineCore.CallMessage(mb, "OnApplicationQuit");
			}
		}

		private static void RunStarts()
		{
			foreach (MonoBehaviour mb in EngineCore.Behaviours.ToArray())
			{
				if (mb.m_Started || mb.m_Destroyed || !mb.m_EnabledState) continue;
				mb.m_Started = true;
				EngineCore.CallMessage(mb, "Start");
			}
		}

		private static void RunPhase(string method)
		{
			foreach (MonoBehaviour mb in EngineCore.Behaviours.ToArray())
			{
				if (mb.m_Destroyed || !mb.m_EnabledState || !mb.m_Started) continue;
				System.Reflection.MethodInfo mi = Messages.Find(mb.GetType(), method, 0);
				if (mi != null) Messages.Call(mb, mi, null);
			}
		}

		// ---- input for the next frame ----

		public static void PressKey(KeyCode key) => Input.Press(key);
		public static void HoldKey(KeyCode key) => Input.Hold(key);
		public static void ReleaseKey(KeyCode key) => Input.Release(key);
		public static void TypeText(string text) => Input.Type(text);

		// ---- inspection ----

		// Objects of the loaded scenes and DontDestroyOnLoad, in hierarchy order (active or not).
		public static IEnumerable<GameObject> LiveObjects() => EngineCore.LiveObjects();

		// "Root/Child/Grandchild".
		public static string Path(GameObject go) => go == null ? "" : EngineCore.PathOf(go);

		private static string FindResources()
		{
			foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
			{
				string found = null;
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
				{
					string candidate = System.IO.Path.Combine(d.FullName, "Resources");
					if (!Directory.Exists(candidate)) continue;
					if (File.Exists(System.IO.Path.Combine(candidate, "gdata.json"))) return candidate;
					found ??= candidate;
				}
				if (found != null) return found;
			}
			return null;
		}
	}
}
