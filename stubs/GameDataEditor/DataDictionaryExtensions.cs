// Stand-in for the Game Data Editor runtime (field readers on an item's dictionary): TryGet* as the generated data classes call them.
using System;
using System.Collections.Generic;
using GameDataEditor.Auxiliary;
using UnityEngine;

namespace GameDataEditor
{
	/// <summary>
	/// Reads one field of an item dictionary (see GDEDataManager.Get). Each reader returns false and
	/// sets the out value to its type's default when the dictionary is null or lacks the field; a
	/// value of the wrong type throws, so a misnamed or mistyped field in the data file shows up.
	/// </summary>
	public static class DataDictionaryExtensions
	{
		private static bool TryRead<T>(Dictionary<string, object> dict, string key, out T value, Func<object, T> convert)
		{
			value = default(T);
			object raw;
			if (dict == null || key == null || !dict.TryGetValue(key, out raw) || raw == null)
			{
				return false;
			}
			try
			{
				value = convert(raw);
			}
			catch (Exception e) when (e is InvalidCastException || e is FormatException)
			{
				throw new InvalidCastException("GDE field \"" + key + "\" holds " + raw.GetType().Name + " (" + raw + "), not " + typeof(T).Name, e);
			}
			return true;
		}

		public static bool TryGetBool(this Dictionary<string, object> dict, string key, out bool value)
		{
			return TryRead(dict, key, out value, GDEValueConverter.ToBool);
		}

		public static bool TryGetInt(this Dictionary<string, object> dict, string key, out int value)
		{
			return TryRead(dict, key, out value, GDEValueConverter.ToInt);
		}

		public static bool TryGetFloat(this Dictionary<string, object> dict, string key, out float value)
		{
			return TryRead(dict, key, out value, GDEValueConverter.ToFloat);
		}

		public static bool TryGetString(this Dictionary<string, object> dict, string key, out string value)
		{
			return TryRead(dict, key, out value, GDEValueConverter.ToStr);
		}

		public static bool TryGetVector2(this Dictionary<string, object> dict, string key, out Vector2 value)
		{
			return TryRead(dict, key, out value, GDEValueConverter.ToVector2);
		}

		public static bool TryGetVector3(this Dictionary<string, object> dict, string key, out Vector3 value)
		{
			return TryRead(dict, key, out value, GDEValueConverter.ToVector3);
		}

		public static bool TryGetIntList(this Dictionary<string, object> dict, string key, out List<int> value)
		{
			return TryRead(dict, key, out value, v => GDEValueConverter.ToList(v, GDEValueConverter.ToInt));
		}

		public static bool TryGetStringList(this Dictionary<string, object> dict, string key, out List<string> value)
		{
			return TryRead(dict, key, out value, v => GDEValueConverter.ToList(v, GDEValueConverter.ToStr));
		}

		public static bool TryGetVector3List(this Dictionary<string, object> dict, string key, out List<Vector3> value)
		{
			return TryRead(dict, key, out value, v => GDEValueConverter.ToList(v, GDEValueConverter.ToVector3));
		}

		/// <summary>A Resources path, loaded with Resources.Load (the engine gives a placeholder for a missing asset).</summary>
		public static bool TryGetGameObject(this Dictionary<string, object> dict, string key, out GameObject value)
		{
			return TryRead(dict, key, out value, GDEValueConverter.ToUnityObject<GameObject>);
		}

		public static bool TryGetSprite(this Dictionary<string, object> dict, string key, out Sprite value)
		{
			return TryRead(dict, key, out value, GDEValueConverter.ToUnityObject<Sprite>);
		}

		public static bool TryGetTexture2D(this Dictionary<string, object> dict, string key, out Texture2D value)
		{
			return TryRead(dict, key, out value, GDEValueConverter.ToUnityObject<Texture2D>);
		}

		public static bool TryGetSpriteList(this Dictionary<string, object> dict, string key, out List<Sprite> value)
		{
			return TryRead(dict, key, out value, v => GDEValueConverter.ToList(v, GDEValueConverter.ToUnityObject<Sprite>));
		}

		/// <summary>A list of item keys built as new data objects.</summary>
		public static bool TryGetCustomList<T>(this Dictionary<string, object> dict, string key, out List<T> value) where T : IGDEData
		{
			return TryRead(dict, key, out value, v => GDEValueConverter.ToList(v, GDEValueConverter.ToCustom<T>));
		}

		public static bool TryGetCustomList<TKey, TValue, T>(this Dictionary<TKey, TValue> dict, TKey key, out List<T> value) where T : IGDEData
		{
			value = null;
			TValue raw;
			if (dict == null || key == null || !dict.TryGetValue(key, out raw) || raw == null)
			{
				return false;
			}
			value = GDEValueConverter.ToList(raw, GDEValueConverter.ToCustom<T>);
			return true;
		}

		public static bool TryGetCustomTwoDList<T>(this Dictionary<string, object> dict, string key, out List<List<T>> value) where T : IGDEData
		{
			return TryRead(dict, key, out value, v => GDEValueConverter.ToTwoDList(v, GDEValueConverter.ToCustom<T>));
		}
	}
}
