// Stand-in for the Game Data Editor runtime (field writers for SaveToDict): ToGDEDict and Merge as the generated data classes call them.
using System.Collections.Generic;
using GameDataEditor.Auxiliary;
using UnityEngine;

namespace GameDataEditor
{
	/// <summary>
	/// Each ToGDEDict makes a one-entry dictionary { key: stored form of the value }: numbers, bools
	/// and strings as they are, a vector as {"x","y"(,"z")} floats, a Unity object as its name, an
	/// item as its key ("null" for none), a list as a List&lt;object&gt; of those forms.
	/// </summary>
	public static class ToGDEDictExtensions
	{
		private static Dictionary<string, object> One(string key, object value)
		{
			Dictionary<string, object> dict = new Dictionary<string, object>();
			dict.Add(key, value);
			return dict;
		}

		private static object VectorForm(Vector2 v)
		{
			return new Dictionary<string, object> { { "x", v.x }, { "y", v.y } };
		}

		private static object VectorForm(Vector3 v)
		{
			return new Dictionary<string, object> { { "x", v.x }, { "y", v.y }, { "z", v.z } };
		}

		private static List<object> ListForm<T>(List<T> list, System.Func<T, object> form)
		{
			if (list == null)
			{
				return null;
			}
			List<object> result = new List<object>(list.Count);
			foreach (T item in list)
			{
				result.Add(form(item));
			}
			return result;
		}

		private static string KeyForm(IGDEData data)
		{
			return data != null && data.Key != null ? data.Key : "null";
		}

		public static Dictionary<string, object> ToGDEDict(this bool value, string key)
		{
			return One(key, value);
		}

		public static Dictionary<string, object> ToGDEDict(this int value, string key)
		{
			return One(key, value);
		}

		public static Dictionary<string, object> ToGDEDict(this float value, string key)
		{
			return One(key, value);
		}

		public static Dictionary<string, object> ToGDEDict(this string value, string key)
		{
			return One(key, value);
		}

		public static Dictionary<string, object> ToGDEDict(this Vector2 value, string key)
		{
			return One(key, VectorForm(value));
		}

		public static Dictionary<string, object> ToGDEDict(this Vector3 value, string key)
		{
			return One(key, VectorForm(value));
		}

		public static Dictionary<string, object> ToGDEDict(this UnityEngine.Object value, string key)
		{
			return One(key, GDEValueConverter.UnityObjectName(value));
		}

		public static Dictionary<string, object> ToGDEDict(this List<bool> value, string key)
		{
			return One(key, ListForm(value, v => (object)v));
		}

		public static Dictionary<string, object> ToGDEDict(this List<int> value, string key)
		{
			return One(key, ListForm(value, v => (object)v));
		}

		public static Dictionary<string, object> ToGDEDict(this List<float> value, string key)
		{
			return One(key, ListForm(value, v => (object)v));
		}

		public static Dictionary<string, object> ToGDEDict(this List<string> value, string key)
		{
			return One(key, ListForm(value, v => (object)v));
		}

		public static Dictionary<string, object> ToGDEDict(this List<Vector2> value, string key)
		{
			return One(key, ListForm(value, VectorForm));
		}

		public static Dictionary<string, object> ToGDEDict(this List<Vector3> value, string key)
		{
			return One(key, ListForm(value, VectorForm));
		}

		public static Dictionary<string, object> ToGDEDict(this List<GameObject> value, string key)
		{
			return One(key, ListForm(value, v => (object)GDEValueConverter.UnityObjectName(v)));
		}

		public static Dictionary<string, object> ToGDEDict(this List<Sprite> value, string key)
		{
			return One(key, ListForm(value, v => (object)GDEValueConverter.UnityObjectName(v)));
		}

		public static Dictionary<string, object> ToGDEDict(this List<Texture2D> value, string key)
		{
			return One(key, ListForm(value, v => (object)GDEValueConverter.UnityObjectName(v)));
		}

		public static Dictionary<string, object> ToGDEDict<T>(this T value, string key) where T : IGDEData
		{
			return One(key, KeyForm(value));
		}

		public static Dictionary<string, object> ToGDEDict<T>(this List<T> value, string key) where T : IGDEData
		{
			return One(key, ListForm(value, v => (object)KeyForm(v)));
		}

		public static Dictionary<string, object> ToGDEDict<T>(this List<List<T>> value, string key) where T : IGDEData
		{
			return One(key, ListForm(value, inner => (object)ListForm(inner, v => (object)KeyForm(v))));
		}

		/// <summary>
		/// Adds the entries of the given dictionaries; an existing key is replaced only when
		/// overwriteExisting is true.
		/// </summary>
		public static void Merge<TKey, TValue>(this Dictionary<TKey, TValue> dict, bool overwriteExisting, params Dictionary<TKey, TValue>[] others)
		{
			foreach (Dictionary<TKey, TValue> other in others)
			{
				if (other == null)
				{
					continue;
				}
				foreach (KeyValuePair<TKey, TValue> pair in other)
				{
					if (overwriteExisting || !dict.ContainsKey(pair.Key))
					{
						dict[pair.Key] = pair.Value;
					}
				}
			}
		}

		public static void Merge<TKey, TValue>(this Dictionary<TKey, TValue> dict, params Dictionary<TKey, TValue>[] others)
		{
			Merge(dict, false, others);
		}
	}
}
