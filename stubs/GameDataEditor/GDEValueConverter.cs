// Stand-in for the Game Data Editor runtime (value conversion helpers): turns stored field values into typed values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace GameDataEditor.Auxiliary
{
	/// <summary>
	/// Converts a field value as it sits in the data file (long, double, bool, string, a
	/// {"x","y","z"} dictionary, a list of those) or as it was stored by a setter (the typed value)
	/// into the type a data class asks for. A reference to another item is its key string; a Unity
	/// object is a Resources path.
	/// </summary>
	internal static class GDEValueConverter
	{
		public static bool ToBool(object value)
		{
			switch (value)
			{
				case bool b: return b;
				case string s: return bool.Parse(s);
				default: return Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0.0;
			}
		}

		public static int ToInt(object value)
		{
			switch (value)
			{
				case int i: return i;
				case long l: return (int)l;
				case string s: return int.Parse(s, CultureInfo.InvariantCulture);
				default: return (int)Convert.ToDouble(value, CultureInfo.InvariantCulture);
			}
		}

		public static float ToFloat(object value)
		{
			switch (value)
			{
				case float f: return f;
				case string s: return float.Parse(s, CultureInfo.InvariantCulture);
				default: return (float)Convert.ToDouble(value, CultureInfo.InvariantCulture);
			}
		}

		public static string ToStr(object value)
		{
			string s = value as string;
			if (s == null && value != null)
			{
				throw new InvalidCastException("not a string value: " + value);
			}
			return s;
		}

		public static Vector2 ToVector2(object value)
		{
			switch (value)
			{
				case Vector2 v: return v;
				case Vector3 v3: return new Vector2(v3.x, v3.y);
				case IDictionary<string, object> d: return new Vector2(Component(d, "x"), Component(d, "y"));
				default: throw new InvalidCastException("not a Vector2 value: " + value);
			}
		}

		public static Vector3 ToVector3(object value)
		{
			switch (value)
			{
				case Vector3 v: return v;
				case Vector2 v2: return new Vector3(v2.x, v2.y, 0f);
				case IDictionary<string, object> d: return new Vector3(Component(d, "x"), Component(d, "y"), Component(d, "z"));
				default: throw new InvalidCastException("not a Vector3 value: " + value);
			}
		}

		private static float Component(IDictionary<string, object> d, string name)
		{
			object v;
			return d.TryGetValue(name, out v) && v != null ? ToFloat(v) : 0f;
		}

		/// <summary>An item reference: its key string. "null" (no item) is kept as a key, like the generated code expects.</summary>
		public static T ToCustom<T>(object value) where T : IGDEData
		{
			if (value is T data)
			{
				return data;
			}
			if (value is IGDEData other)
			{
				return NewItem<T>(other.Key);
			}
			return NewItem<T>(ToStr(value));
		}

		public static T NewItem<T>(string key) where T : IGDEData
		{
			return (T)Activator.CreateInstance(typeof(T), key);
		}

		public static T ToUnityObject<T>(object value) where T : UnityEngine.Object
		{
			if (value is T obj)
			{
				return obj;
			}
			string path = value as string;
			if (path == null && value != null)
			{
				throw new InvalidCastException("not a Resources path: " + value);
			}
			if (string.IsNullOrEmpty(path))
			{
				return null;
			}
			return Resources.Load<T>(path);
		}

		public static List<T> ToList<T>(object value, Func<object, T> convert)
		{
			if (value == null)
			{
				return null;
			}
			if (value is string)
			{
				throw new InvalidCastException("not a list value: " + value);
			}
			List<T> list = new List<T>();
			foreach (object item in (IEnumerable)value)
			{
				list.Add(convert(item));
			}
			return list;
		}

		public static List<List<T>> ToTwoDList<T>(object value, Func<object, T> convert)
		{
			if (value == null)
			{
				return null;
			}
			List<List<T>> list = new List<List<T>>();
			foreach (object inner in (IEnumerable)value)
			{
				list.Add(ToList(inner, convert));
			}
			return list;
		}

		/// <summary>The stored form of a Unity object: its name (the last part of the Resources path it came from).</summary>
		public static string UnityObjectName(UnityEngine.Object obj)
		{
			return obj != null ? obj.name : string.Empty;
		}
	}
}
