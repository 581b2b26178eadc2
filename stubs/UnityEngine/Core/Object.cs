// Stand-in for Unity's UnityEngine (engine runtime): UnityEngine.Object, ScriptableObject and TextAsset.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine.Host;

namespace UnityEngine
{
	public class Object
	{
		private static int s_NextId;
		private string m_Name = "";
		private readonly int m_InstanceId = ++s_NextId;
		internal bool m_Destroyed;

		public string name
		{
			get { return GetObjectName(); }
			set { SetObjectName(value); }
		}

		internal virtual string GetObjectName() => m_Name;
		internal virtual void SetObjectName(string value) { m_Name = value ?? ""; }

		internal int InstanceId => m_InstanceId;

		// A component made with `new` has no native side in Unity and compares equal to null, as a destroyed one does.
		internal static bool IsNull(Object o) => ReferenceEquals(o, null) || o.m_Destroyed || (o is Component c && c.m_GameObject == null);

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		public static implicit operator bool(Object o) => !IsNull(o);

		public override bool Equals(object other)
		{
			if (other is Object o) return this == o;
			return other == null && m_Destroyed;
		}

		public override int GetHashCode() => m_InstanceId;

		public override string ToString() => IsNull(this) ? "null" : name + " (" + GetType().FullName + ")";

		// ---- creation ----

		public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Instantiate(original, null, false, null, null);
		public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Cloner.Instantiate(original, parent, false, null, null);
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Cloner.Instantiate(original, parent, worldPositionStays, null, null);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Cloner.Instantiate(original, null, false, position, rotation);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Cloner.Instantiate(original, parent, false, position, rotation);

		// ---- destruction ----

		public static void Destroy(Object obj) => Destroy(obj, 0f);
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			EngineCore.ScheduleDestroy(obj, t);
		}
		public static void DontDestroyOnLoad(Object target)
		{
			if (IsNull(target)) return;
			EngineCore.DontDestroyOnLoad(target);
		}

		// ---- finding ----

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (Object o in EngineCore.FindObjects(typeof(T), false)) return (T)o;
			return null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> list = new List<T>();
			foreach (Object o in EngineCore.FindObjects(typeof(T), false)) list.Add((T)o);
			return list.ToArray();
		}
	}

	public class ScriptableObject : Object
	{
		/// <summary>
		/// Constructing a ScriptableObject with new does nothing extra here, unlike Unity, which
		/// warns that ScriptableObject.CreateInstance should be used instead.
		/// </summary>
		public ScriptableObject()
		{
		}
	}

	public class TextAsset : Object
	{
		private readonly byte[] m_Bytes;

		public TextAsset() : this(Array.Empty<byte>())
		{
		}

		internal TextAsset(byte[] bytes)
		{
			m_Bytes = bytes ?? Array.Empty<byte>();
		}

		public string text
		{
			get
			{
				int start = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(m_Bytes, start, m_Bytes.Length - start);
			}
		}

		public byte[] bytes => (byte[])m_Bytes.Clone();

		public override string ToString() => text;
	}
}
