// Stand-in for Unity's UnityEngine.SceneManagement (engine runtime): scenes built by the host's registered builders.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	internal sealed class SceneData
	{
		internal string Name;
		internal int BuildIndex;
		internal int Handle;
		internal bool IsLoaded;
		internal readonly List<GameObject> Roots = new List<GameObject>();
	}

	public enum LoadSceneMode
	{
		Single = 0,
		Additive = 1
	}

	public struct Scene : IEquatable<Scene>
	{
		internal readonly SceneData m_Data;

		internal Scene(SceneData data)
		{
			m_Data = data;
		}

		public string name => m_Data?.Name;

		public static bool operator ==(Scene a, Scene b) => ReferenceEquals(a.m_Data, b.m_Data);
		public static bool operator !=(Scene a, Scene b) => !(a == b);
		public bool Equals(Scene other) => this == other;
		public override bool Equals(object obj) => obj is Scene s && Equals(s);
		public override int GetHashCode() => m_Data?.Handle ?? 0;
	}

	public static class SceneManager
	{
		internal static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>();
		internal static readonly List<string> BuildOrder = new List<string>();
		// Loads and unloads requested during a frame: run at the start of the next frames, in order.
		private static readonly List<SceneOp> s_Pending = new List<SceneOp>();

		private sealed class SceneOp
		{
			internal AsyncOperation Op;
			internal string Name;
			internal LoadSceneMode Mode;
			internal SceneData Unload;
			internal bool Sync;
		}

		internal static void ClearPending()
		{
			s_Pending.Clear();
		}

		public static Scene GetActiveScene() => new Scene(EngineCore.TargetSceneForQuery());

		public static bool SetActiveScene(Scene scene)
		{
			if (scene.m_Data == null || !scene.m_Data.IsLoaded || !EngineCore.Scenes.Contains(scene.m_Data)) return false;
			EngineCore.ActiveScene = scene.m_Data;
			return true;
		}

		public static Scene GetSceneByName(string name)
		{
			foreach (SceneData sd in EngineCore.Scenes)
			{
				if (sd.Name == name) return new Scene(sd);
			}
			return default;
		}

		public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);

		// Outside a frame (the host) the scene loads at once; during a frame it loads at the start of the next one, as in Unity.
		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			if (!EngineCore.InFrame)
			{
				LoadNow(sceneName, mode);
				return;
			}
			s_Pending.Add(new SceneOp { Op = new AsyncOperation(), Name = sceneName, Mode = mode, Sync = true });
		}

		public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);

		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			SceneOp op = new SceneOp { Op = new AsyncOperation(), Name = sceneName, Mode = mode };
			s_Pending.Add(op);
			return op.Op;
		}

		public static AsyncOperation UnloadSceneAsync(string sceneName)
		{
			Scene scene = GetSceneByName(sceneName);
			if (scene.m_Data == null || !EngineCore.Scenes.Contains(scene.m_Data))
			{
				Debug.LogError("Scene to unload is invalid");
				return null;
			}
			if (EngineCore.Scenes.Count == 1)
			{
				Debug.LogWarning("Unloading the last loaded scene " + scene.name + " is not supported.");
				return null;
			}
			SceneOp op = new SceneOp { Op = new AsyncOperation(), Unload = scene.m_Data };
			s_Pending.Add(op);
			return op.Op;
		}

		// Called by the frame loop at the start of a frame.
		internal static void ProcessPending()
		{
			if (s_Pending.Count == 0) return;
			SceneOp[] ops = s_Pending.ToArray();
			bool blocked = false;
			foreach (SceneOp op in ops)
			{
				if (op.Sync)
				{
					s_Pending.Remove(op);
					LoadNow(op.Name, op.Mode);
					op.Op.Finish();
					continue;
				}
				if (blocked) continue;
				if (op.Unload != null)
				{
					s_Pending.Remove(op);
					UnloadNow(op.Unload);
					op.Op.Finish();
					continue;
				}
				// An async load is reported at 0.9 and then loads in one step on the first frame
				// it is processed, where Unity loads it over several frames.
				if (op.Op.m_Progress < 0.9f)
				{
					op.Op.m_Progress = 0.9f;
				}
				if (op.Op.allowSceneActivation)
				{
					s_Pending.Remove(op);
					LoadNow(op.Name, op.Mode);
					op.Op.Finish();
				}
				else
				{
					blocked = true;
				}
			}
		}

		internal static void LoadNow(string sceneName, LoadSceneMode mode)
		{
			if (mode == LoadSceneMode.Single)
			{
				foreach (SceneData old in EngineCore.Scenes.ToArray()) UnloadNow(old);
				EngineCore.Scenes.Clear();
				EngineCore.ActiveScene = null;
			}
			// A name missing from BuildOrder gets build index -1, and one with no builder still
			// yields a new empty scene; Unity instead logs an error and loads nothing for a scene
			// not in the build settings.
			int index = BuildOrder.IndexOf(sceneName);
			SceneData sd = EngineCore.NewScene(sceneName, index);
			EngineCore.Scenes.Add(sd);
			if (EngineCore.ActiveScene == null || mode == LoadSceneMode.Single) EngineCore.ActiveScene = sd;
			if (Builders.TryGetValue(sceneName, out Action build))
			{
				SceneData prev = EngineCore.BuildingScene;
				EngineCore.BuildingScene = sd;
				EngineCore.Suspend++;
				try
				{
					build();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
				finally
				{
					EngineCore.Suspend--;
					EngineCore.BuildingScene = prev;
				}
			}
			sd.IsLoaded = true;
			foreach (GameObject root in sd.Roots.ToArray()) EngineCore.RefreshActivation(root);
		}

		private static void UnloadNow(SceneData sd)
		{
			foreach (GameObject root in sd.Roots.ToArray()) EngineCore.DestroyNow(root);
			sd.Roots.Clear();
			sd.IsLoaded = false;
			EngineCore.Scenes.Remove(sd);
			if (EngineCore.ActiveScene == sd) EngineCore.ActiveScene = EngineCore.Scenes.Count > 0 ? EngineCore.Scenes[0] : null;
		}
	}
}
