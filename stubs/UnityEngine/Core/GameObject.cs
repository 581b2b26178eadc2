// Stand-in for Unity's UnityEngine (engine runtime): GameObject.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal RectTransform m_Transform;
		internal bool m_ActiveSelf = true;
		// Scene of a root object; null for an asset (prefab / placeholder) root. Children use their root's.
		internal SceneData m_Scene;
		// A blank stand-in for missing art: answers GetComponent<T>() with a new blank T.
		internal bool m_Placeholder;
		private string m_Tag = "Untagged";

		public GameObject(string name)
		{
			Init(name);
			EngineCore.AddRoot(this, EngineCore.TargetScene());
		}

		private GameObject(bool detached)
		{
		}

		internal static GameObject CreateDetached(string name)
		{
			GameObject go = new GameObject(true);
			go.Init(name);
			return go;
		}

		private void Init(string name)
		{
			this.name = name;
			m_Transform = new RectTransform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
		}

		public GameObject gameObject => this;
		public Transform transform => m_Transform;

		public bool activeSelf => m_ActiveSelf;

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = m_Transform; t != null; t = t.m_Parent)
				{
					if (!t.m_GameObject.m_ActiveSelf) return false;
				}
				return !m_Destroyed;
			}
		}

		public string tag
		{
			get => m_Tag;
			// Any string is accepted and null becomes Untagged, unlike Unity, which throws when
			// the tag is not defined in the project.
			set => m_Tag = value ?? "Untagged";
		}

		/// <summary>
		/// Stored as given with no check, unlike Unity, which accepts only layers 0 to 31 and logs
		/// an error for any other value.
		/// </summary>
		public int layer { get; set; }

		public bool CompareTag(string tag) => m_Tag == tag;

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value || m_Destroyed) return;
			m_ActiveSelf = value;
			EngineCore.RefreshActivation(this);
		}

		// ---- components ----

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type componentType) => EngineCore.AddComponent(this, componentType);

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
			{
				if (!IsNull(c) && type.IsInstanceOfType(c)) return c;
			}
			// When nothing matches on a placeholder object, a new component of that type is added
			// and returned; Unity's GetComponent returns null instead.
			return EngineCore.PlaceholderComponent(this, type);
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in m_Components)
			{
				if (!IsNull(c) && c is T t) list.Add(t);
			}
			return list.ToArray();
		}

		public Component[] GetComponents(Type type)
		{
			List<Component> list = new List<Component>();
			foreach (Component c in m_Components)
			{
				if (!IsNull(c) && type.IsInstanceOfType(c)) list.Add(c);
			}
			return list.ToArray();
		}

		public T GetComponentInChildren<T>() => (T)(object)GetComponentInChildren(typeof(T), false);
		public T GetComponentInChildren<T>(bool includeInactive) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);

		private Component GetComponentInChildren(Type type, bool includeInactive)
		{
			Component found = FindInChildren(this, type, includeInactive);
			if (found == null && (includeInactive || activeInHierarchy)) found = EngineCore.PlaceholderComponent(this, type);
			return found;
		}

		private static Component FindInChildren(GameObject go, Type type, bool includeInactive)
		{
			if (!includeInactive && !go.activeInHierarchy) return null;
			foreach (Component c in go.m_Components)
			{
				if (!IsNull(c) && type.IsInstanceOfType(c)) return c;
			}
			foreach (Transform child in go.m_Transform.m_Children)
			{
				Component r = FindInChildren(child.m_GameObject, type, includeInactive);
				if (r != null) return r;
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			CollectInChildren(this, includeInactive, c => { if (c is T t) list.Add(t); });
			return list.ToArray();
		}
		private static void CollectInChildren(GameObject go, bool includeInactive, Action<Component> visit)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			foreach (Component c in go.m_Components.ToArray())
			{
				if (!IsNull(c)) visit(c);
			}
			foreach (Transform child in go.m_Transform.m_Children.ToArray()) CollectInChildren(child.m_GameObject, includeInactive, visit);
		}

		public T GetComponentInParent<T>() => (T)(object)GetComponentInParent(typeof(T), false);

		private Component GetComponentInParent(Type type, bool includeInactive)
		{
			for (Transform t = m_Transform; t != null; t = t.m_Parent)
			{
				GameObject go = t.m_GameObject;
				if (!includeInactive && !go.activeInHierarchy) continue;
				foreach (Component c in go.m_Components)
				{
					if (!IsNull(c) && type.IsInstanceOfType(c)) return c;
				}
			}
			// The same placeholder fallback applies here: on a placeholder, a missing type is
			// added instead of null being returned as in Unity.
			return EngineCore.PlaceholderComponent(this, type);
		}

		// ---- messages ----

		public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = Messages.Send(this, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		// ---- finding ----

		public static GameObject Find(string name) => EngineCore.FindByPath(name);

		public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in EngineCore.LiveObjects())
			{
				if (go.activeInHierarchy && go.m_Tag == tag) return go;
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in EngineCore.LiveObjects())
			{
				if (go.activeInHierarchy && go.m_Tag == tag) list.Add(go);
			}
			return list.ToArray();
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}
}
