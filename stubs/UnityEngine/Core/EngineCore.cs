// Stand-in for Unity's UnityEngine (engine runtime): the object registry, lifecycle and destruction behind the frame loop.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	internal static class EngineCore
	{
		internal static readonly List<SceneData> Scenes = new List<SceneData>();
		internal static SceneData ActiveScene;
		internal static SceneData DontDestroyScene;
		// Scene whose builder is running: new objects go there.
		internal static SceneData BuildingScene;
		// While > 0, components added do not come alive yet (scene build, Instantiate copy).
		internal static int Suspend;
		internal static bool InFrame;

		internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
		private static readonly List<(Object obj, double due)> s_PendingDestroy = new List<(Object, double)>();
		private static int s_SceneHandles;

		internal static void ResetState()
		{
			// The previous run ends as a closed game does: every live object is disabled and destroyed, with its callbacks.
			foreach (SceneData sd in AllScenes())
			{
				foreach (GameObject go in sd.Roots.ToArray())
				{
					try
					{
						DestroyNow(go);
					}
					catch (Exception e)
					{
						Debug.LogException(e);
					}
					MarkDestroyed(go);
				}
			}
			Scenes.Clear();
			ActiveScene = null;
			DontDestroyScene = null;
			BuildingScene = null;
			Suspend = 0;
			InFrame = false;
			Behaviours.Clear();
			s_PendingDestroy.Clear();
			Coroutines.Clear();
			Invoker.Clear();
			SceneManager.ClearPending();
			Physics2D.ResetState();
		}

		// ---- scenes ----

		internal static SceneData NewScene(string name, int buildIndex)
		{
			return new SceneData { Name = name, BuildIndex = buildIndex, Handle = ++s_SceneHandles };
		}

		internal static SceneData TargetScene()
		{
			if (BuildingScene != null) return BuildingScene;
			if (ActiveScene == null)
			{
				// With no scene loaded, an empty scene named Untitled with build index -1 is made
				// on first need; a Unity player always has a loaded scene.
				ActiveScene = NewScene("Untitled", -1);
				ActiveScene.IsLoaded = true;
				Scenes.Add(ActiveScene);
			}
			return ActiveScene;
		}

		// The active scene as queried by the game: an empty "Untitled" scene when none is loaded.
		internal static SceneData TargetSceneForQuery()
		{
			if (ActiveScene == null) TargetScene();
			return ActiveScene;
		}

		internal static IEnumerable<SceneData> AllScenes()
		{
			foreach (SceneData sd in Scenes.ToArray()) yield return sd;
			if (DontDestroyScene != null) yield return DontDestroyScene;
		}

		internal static SceneData SceneOf(GameObject go)
		{
			if (go == null) return null;
			return go.m_Transform.root.m_GameObject.m_Scene;
		}

		internal static void AddRoot(GameObject go, SceneData scene)
		{
			go.m_Scene = scene;
			scene?.Roots.Add(go);
		}

		internal static bool IsLive(GameObject go)
		{
			if (go == null || go.m_Destroyed) return false;
			SceneData sd = SceneOf(go);
			return sd != null && go.activeInHierarchy;
		}

		internal static IEnumerable<GameObject> LiveObjects()
		{
			foreach (SceneData sd in AllScenes())
			{
				foreach (GameObject root in sd.Roots.ToArray())
				{
					foreach (GameObject go in Walk(root)) yield return go;
				}
			}
		}

		internal static IEnumerable<GameObject> Walk(GameObject go)
		{
			if (go.m_Destroyed) yield break;
			yield return go;
			foreach (Transform c in go.m_Transform.m_Children.ToArray())
			{
				foreach (GameObject g in Walk(c.m_GameObject)) yield return g;
			}
		}

		internal static int GetSiblingIndex(Transform t)
		{
			if (t.m_Parent != null) return t.m_Parent.m_Children.IndexOf(t);
			SceneData sd = t.m_GameObject.m_Scene;
			return sd != null ? sd.Roots.IndexOf(t.m_GameObject) : 0;
		}

		internal static void SetSiblingIndex(Transform t, int index)
		{
			if (t.m_Parent != null)
			{
				List<Transform> list = t.m_Parent.m_Children;
				list.Remove(t);
				list.Insert(Math.Max(0, Math.Min(index, list.Count)), t);
				return;
			}
			SceneData sd = t.m_GameObject.m_Scene;
			if (sd == null) return;
			sd.Roots.Remove(t.m_GameObject);
			sd.Roots.Insert(Math.Max(0, Math.Min(index, sd.Roots.Count)), t.m_GameObject);
		}

		internal static void Reparent(Transform t, Transform p)
		{
			GameObject go = t.m_GameObject;
			SceneData oldScene = SceneOf(go);
			if (t.m_Parent != null) t.m_Parent.m_Children.Remove(t);
			else if (go.m_Scene != null) go.m_Scene.Roots.Remove(go);
			t.m_Parent = p;
			t.Changed();
			if (p != null)
			{
				p.m_Children.Add(t);
				go.m_Scene = null;
			}
			else
			{
				AddRoot(go, oldScene ?? TargetScene());
			}
		}

		// ---- components and lifecycle ----

		internal static Component AddComponent(GameObject go, Type type)
		{
			if (type == null) throw new ArgumentNullException(nameof(type));
			if (typeof(Transform).IsAssignableFrom(type)) return go.m_Transform;
			if (type.IsAbstract || !typeof(Component).IsAssignableFrom(type))
			{
				Debug.LogError("AddComponent: cannot add a component of type " + type.Name);
				return null;
			}
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				Type req = rc.m_Type;
				if (req != null && !req.IsAbstract && !HasComponent(go, req)) AddComponent(go, req);
			}
			Component c;
			try
			{
				c = (Component)Activator.CreateInstance(type, true);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
				return null;
			}
			Attach(go, c);
			SerializedFields.FillDefaults(c);
			if (IsLive(go)) RefreshComponent(c);
			return c;
		}

		internal static void Attach(GameObject go, Component c)
		{
			c.m_GameObject = go;
			go.m_Components.Add(c);
			if (c is MonoBehaviour mb && !mb.m_Registered)
			{
				mb.m_Registered = true;
				Behaviours.Add(mb);
			}
		}

		private static bool HasComponent(GameObject go, Type type)
		{
			foreach (Component c in go.m_Components)
			{
				if (!c.m_Destroyed && type.IsInstanceOfType(c)) return true;
			}
			return false;
		}

		internal static Component PlaceholderComponent(GameObject go, Type type)
		{
			if (!go.m_Placeholder || go.m_Destroyed) return null;
			if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type.IsInterface) return null;
			return AddComponent(go, type);
		}

		internal static void RefreshActivation(GameObject go)
		{
			if (Suspend > 0 || go == null || go.m_Destroyed) return;
			foreach (Component c in go.m_Components.ToArray())
			{
				if (!c.m_Destroyed && ReferenceEquals(c.m_GameObject, go)) RefreshComponent(c);
			}
			foreach (Transform child in go.m_Transform.m_Children.ToArray()) RefreshActivation(child.m_GameObject);
		}

		internal static void RefreshComponent(Component c)
		{
			if (Suspend > 0 || c.m_Destroyed) return;
			GameObject go = c.m_GameObject;
			bool live = IsLive(go);
			if (live && !c.m_Awoken)
			{
				c.m_Awoken = true;
				CallMessage(c, "Awake");
				if (c.m_Destroyed) return;
				live = IsLive(go);
			}
			if (c is Behaviour b)
			{
				bool want = live && b.enabled && b.m_Awoken;
				if (want != b.m_EnabledState)
				{
					b.m_EnabledState = want;
					CallMessage(c, want ? "OnEnable" : "OnDisable");
				}
				if (b.m_WasLive && !live && b is MonoBehaviour mb) Coroutines.StopAll(mb);
				b.m_WasLive = live;
			}
		}

		internal static void CallMessage(Object target, string method)
		{
			MethodInfo mi = Messages.Find(target.GetType(), method, 0);
			if (mi == null) return;
			Messages.Call(target, mi, null);
		}

		// ---- destruction ----

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			double due = delay > 0f ? Time.s_Time + delay : -1.0;
			s_PendingDestroy.Add((obj, due));
		}

		// Runs the destructions that are due (end of frame).
		internal static void ProcessDestroys()
		{
			if (s_PendingDestroy.Count == 0) return;
			List<(Object, double)> keep = new List<(Object, double)>();
			List<Object> now = new List<Object>();
			foreach ((Object obj, double due) in s_PendingDestroy)
			{
				if (due < 0 || Time.s_Time + 1e-6 >= due) now.Add(obj);
				else keep.Add((obj, due));
			}
			s_PendingDestroy.Clear();
			s_PendingDestroy.AddRange(keep);
			foreach (Object o in now) DestroyNow(o);
		}

		internal static void DestroyNow(Object obj)
		{
			if (Object.IsNull(obj)) return;
			if (obj is GameObject go)
			{
				DisableTree(go);
				DestroyTree(go);
				Transform t = go.m_Transform;
				if (t.m_Parent != null) t.m_Parent.m_Children.Remove(t);
				else go.m_Scene?.Roots.Remove(go);
				return;
			}
			if (obj is Transform tr)
			{
				DestroyNow(tr.m_GameObject);
				return;
			}
			if (obj is Component c)
			{
				GameObject owner = c.m_GameObject;
				if (c is Behaviour b && b.m_EnabledState)
				{
					b.m_EnabledState = false;
					CallMessage(c, "OnDisable");
				}
				if (c.m_Awoken) CallMessage(c, "OnDestroy");
				MarkComponentDestroyed(c);
				owner?.m_Components.Remove(c);
				return;
			}
			obj.m_Destroyed = true;
			// A ScriptableObject gets only OnDestroy here, while Unity also calls its OnDisable
			// when it is destroyed.
			if (obj is ScriptableObject) CallMessage(obj, "OnDestroy");
		}

		private static void DisableTree(GameObject go)
		{
			foreach (Component c in go.m_Components.ToArray())
			{
				if (c is Behaviour b && b.m_EnabledState && !b.m_Destroyed)
				{
					b.m_EnabledState = false;
					CallMessage(c, "OnDisable");
				}
			}
			foreach (Transform child in go.m_Transform.m_Children.ToArray()) DisableTree(child.m_GameObject);
		}

		private static void DestroyTree(GameObject go)
		{
			if (go.m_Destroyed) return;
			foreach (Component c in go.m_Components.ToArray())
			{
				if (c.m_Awoken && !c.m_Destroyed && !(c is Transform)) CallMessage(c, "OnDestroy");
			}
			foreach (Transform child in go.m_Transform.m_Children.ToArray()) DestroyTree(child.m_GameObject);
			foreach (Component c in go.m_Components.ToArray()) MarkComponentDestroyed(c);
			go.m_Destroyed = true;
		}

		// Marks a whole tree destroyed without callbacks (engine reset).
		private static void MarkDestroyed(GameObject go)
		{
			foreach (Transform child in go.m_Transform.m_Children.ToArray()) MarkDestroyed(child.m_GameObject);
			foreach (Component c in go.m_Components) c.m_Destroyed = true;
			go.m_Destroyed = true;
		}

		private static void MarkComponentDestroyed(Component c)
		{
			c.m_Destroyed = true;
			if (c is MonoBehaviour mb)
			{
				Coroutines.StopAll(mb);
				Invoker.Cancel(mb, null);
			}
		}

		internal static void CompactBehaviours()
		{
			Behaviours.RemoveAll(b => b.m_Destroyed);
		}

		internal static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.m_GameObject;
			if (go == null) return;
			GameObject root = go.m_Transform.root.m_GameObject;
			if (root.m_Scene == null || root.m_Scene == DontDestroyScene) return;
			if (DontDestroyScene == null)
			{
				DontDestroyScene = NewScene("DontDestroyOnLoad", -1);
				DontDestroyScene.IsLoaded = true;
			}
			root.m_Scene.Roots.Remove(root);
			AddRoot(root, DontDestroyScene);
		}

		// ---- finding ----

		internal static IEnumerable<Object> FindObjects(Type type, bool includeInactive)
		{
			if (typeof(GameObject).IsAssignableFrom(type))
			{
				foreach (GameObject go in LiveObjects())
				{
					if (includeInactive || go.activeInHierarchy) yield return go;
				}
				yield break;
			}
			foreach (GameObject go in LiveObjects())
			{
				if (!includeInactive && !go.activeInHierarchy) continue;
				foreach (Component c in go.m_Components.ToArray())
				{
					if (!c.m_Destroyed && type.IsInstanceOfType(c)) yield return c;
				}
			}
		}

		internal static GameObject FindByPath(string path)
		{
			if (string.IsNullOrEmpty(path)) return null;
			bool fromRoot = path.StartsWith("/");
			string[] parts = path.Trim('/').Split('/');
			foreach (GameObject go in LiveObjects())
			{
				if (!go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
				Transform t = go.m_Transform;
				bool ok = true;
				for (int i = parts.Length - 2; i >= 0; i--)
				{
					t = t.m_Parent;
					if (t == null || t.m_GameObject.name != parts[i]) { ok = false; break; }
				}
				if (ok && fromRoot && t.m_Parent != null) ok = false;
				if (ok) return go;
			}
			return null;
		}

		internal static string PathOf(GameObject go)
		{
			string p = go.name;
			for (Transform t = go.m_Transform.m_Parent; t != null; t = t.m_Parent) p = t.m_GameObject.name + "/" + p;
			return p;
		}
	}
}
