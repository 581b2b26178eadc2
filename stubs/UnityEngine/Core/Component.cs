// Stand-in for Unity's UnityEngine (engine runtime): Component, Behaviour and MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_GameObject;
		// Lifecycle state kept by the engine loop.
		internal bool m_Awoken;

		public GameObject gameObject => m_GameObject;
		public Transform transform => m_GameObject?.m_Transform;

		public string tag
		{
			get => m_GameObject.tag;
			set => m_GameObject.tag = value;
		}

		internal override string GetObjectName() => m_GameObject != null ? m_GameObject.name : base.GetObjectName();
		internal override void SetObjectName(string value)
		{
			if (m_GameObject != null) m_GameObject.name = value;
			else base.SetObjectName(value);
		}

		public bool CompareTag(string tag) => m_GameObject.CompareTag(tag);

		/// <summary>
		/// Only the generic lookups are stubbed here: unlike Unity's Component, there is no
		/// GetComponent(Type) or GetComponent(string) to call.
		/// </summary>
		public T GetComponent<T>() => m_GameObject.GetComponent<T>();
		public T[] GetComponents<T>() => m_GameObject.GetComponents<T>();
		public T GetComponentInChildren<T>() => m_GameObject.GetComponentInChildren<T>();
		public T GetComponentInChildren<T>(bool includeInactive) => m_GameObject.GetComponentInChildren<T>(includeInactive);
		public T[] GetComponentsInChildren<T>() => m_GameObject.GetComponentsInChildren<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive) => m_GameObject.GetComponentsInChildren<T>(includeInactive);
		public T GetComponentInParent<T>() => m_GameObject.GetComponentInParent<T>();

		/// <summary>
		/// Unlike Unity's Component, this stub has no SendMessage overload taking the method name
		/// alone.
		/// </summary>
		public void SendMessage(string methodName, object value) => m_GameObject.SendMessage(methodName, value);
		public void SendMessage(string methodName, SendMessageOptions options) => m_GameObject.SendMessage(methodName, options);
		public void SendMessage(string methodName, object value, SendMessageOptions options) => m_GameObject.SendMessage(methodName, value, options);
	}

	public class Behaviour : Component
	{
		private bool m_Enabled = true;
		// Whether OnEnable has been called (and OnDisable not since).
		internal bool m_EnabledState;
		// Whether the object was live (active in a loaded scene) at the last refresh.
		internal bool m_WasLive;

		public bool enabled
		{
			get => m_Enabled;
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				EngineCore.RefreshComponent(this);
			}
		}

		public bool isActiveAndEnabled => m_EnabledState && !m_Destroyed;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_Started;
		internal bool m_Registered;

		// ---- coroutines ----

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			return Coroutines.Start(this, routine, null);
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null) Coroutines.Stop(routine);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			if (routine != null) Coroutines.StopRoutine(this, routine);
		}

		public void StopAllCoroutines() => Coroutines.StopAll(this);

		// ---- invoke ----

		public void Invoke(string methodName, float time) => Invoker.Add(this, methodName, time, -1f);

		public void InvokeRepeating(string methodName, float time, float repeatRate) => Invoker.Add(this, methodName, time, repeatRate);

		public void CancelInvoke() => Invoker.Cancel(this, null);

	}
}
