// Stand-in for the Game Data Editor runtime (GDEDataManager): loads the JSON data file and keeps the values changed at run time.
using System;
using System.Collections.Generic;
using GameDataEditor.Auxiliary;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace GameDataEditor
{
	/// <summary>
	/// Holds the items of the data file (a TextAsset under Resources: one JSON object whose members
	/// are the item keys, each an object with "_gdeSchema" and its fields) and the values written by
	/// the data classes' setters. A written value overrides the file value of that item field until
	/// ResetToDefault clears it; written values live in memory only and survive a reload by Init.
	/// </summary>
	public static class GDEDataManager
	{
		private const string SchemaField = "_gdeSchema";

		private static Dictionary<string, Dictionary<string, object>> dataDictionary = new Dictionary<string, Dictionary<string, object>>();
		private static Dictionary<string, List<string>> dataKeysBySchema = new Dictionary<string, List<string>>();
		private static readonly Dictionary<string, string> registeredKeys = new Dictionary<string, string>();
		private static readonly Dictionary<string, Dictionary<string, object>> savedValues = new Dictionary<string, Dictionary<string, object>>();

		public static bool isInitialized { get; private set; }

		public static string DataFilePath { get; private set; }

		/// <summary>
		/// Loads (or reloads) the data file through Resources.Load&lt;TextAsset&gt;. Encrypted files
		/// are not read by this stand-in: the call fails and leaves the loaded data as it was.
		/// </summary>
		public static bool Init(string dataFilePath, bool encrypted = false)
		{
			if (encrypted)
			{
				UnityEngine.Debug.LogError("GDEDataManager: encrypted data files are not supported (" + dataFilePath + ")");
				return false;
			}
			TextAsset asset = Resources.Load<TextAsset>(dataFilePath);
			if (asset == null || string.IsNullOrEmpty(asset.text))
			{
				UnityEngine.Debug.LogError("GDEDataManager: data file not found: " + dataFilePath);
				return false;
			}
			return InitFromText(asset.text, dataFilePath);
		}

		internal static bool InitFromText(string json, string dataFilePath = null)
		{
			JObject root = JObject.Parse(json);
			Dictionary<string, Dictionary<string, object>> data = new Dictionary<string, Dictionary<string, object>>();
			foreach (JProperty item in root.Properties())
			{
				if (item.Value is JObject fields)
				{
					data[item.Name] = (Dictionary<string, object>)FromJson(fields);
				}
			}
			dataDictionary = data;
			DataFilePath = dataFilePath;
			isInitialized = true;
			BuildDataKeysBySchemaList();
			return true;
		}

		/// <summary>Forgets every value written at run time and every key registered without a file entry.</summary>
		internal static void ClearSaved()
		{
			savedValues.Clear();
			registeredKeys.Clear();
		}

		private static object FromJson(JToken token)
		{
			switch (token.Type)
			{
				case JTokenType.Object:
					Dictionary<string, object> dict = new Dictionary<string, object>();
					foreach (JProperty p in ((JObject)token).Properties())
					{
						dict[p.Name] = FromJson(p.Value);
					}
					return dict;
				case JTokenType.Array:
					List<object> list = new List<object>();
					foreach (JToken t in (JArray)token)
					{
						list.Add(FromJson(t));
					}
					return list;
				case JTokenType.Integer:
					return token.Value<long>();
				case JTokenType.Float:
					return token.Value<double>();
				case JTokenType.Boolean:
					return token.Value<bool>();
				case JTokenType.Null:
				case JTokenType.Undefined:
					return null;
				default:
					return token.Value<string>();
			}
		}

		/// <summary>Rebuilds the per-schema key lists from the loaded items, in file order.</summary>
		public static void BuildDataKeysBySchemaList()
		{
			Dictionary<string, List<string>> bySchema = new Dictionary<string, List<string>>();
			foreach (KeyValuePair<string, Dictionary<string, object>> item in dataDictionary)
			{
				object schema;
				if (!item.Value.TryGetValue(SchemaField, out schema) || !(schema is string))
				{
					continue;
				}
				List<string> keys;
				if (!bySchema.TryGetValue((string)schema, out keys))
				{
					keys = new List<string>();
					bySchema.Add((string)schema, keys);
				}
				keys.Add(item.Key);
			}
			dataKeysBySchema = bySchema;
		}

		/// <summary>The file entry of an item (shared, not a copy); false and null when the key is unknown.</summary>
		public static bool Get(string key, out Dictionary<string, object> data)
		{
			data = null;
			if (key == null)
			{
				return false;
			}
			return dataDictionary.TryGetValue(key, out data);
		}

		/// <summary>A new list of the item keys of a schema (file order); false and an empty list when there are none.</summary>
		public static bool GetAllDataKeysBySchema(string schema, out List<string> keys)
		{
			List<string> found;
			if (schema != null && dataKeysBySchema.TryGetValue(schema, out found))
			{
				keys = new List<string>(found);
				return true;
			}
			keys = new List<string>();
			return false;
		}

		/// <summary>One item of T's schema picked with UnityEngine.Random; null when the schema has no item.</summary>
		public static T GetRandom<T>() where T : IGDEData
		{
			List<string> keys;
			GetAllDataKeysBySchema(IGDEDataExtensions.SchemaOf(typeof(T)), out keys);
			if (keys.Count == 0)
			{
				return null;
			}
			return GDEValueConverter.NewItem<T>(keys[UnityEngine.Random.Range(0, keys.Count)]);
		}

		/// <summary>
		/// Called by every data class constructor. Keys of the data file are already known; a key made
		/// at run time (a clone) is remembered with its schema, but is not added to the schema's key list.
		/// </summary>
		public static void RegisterItem(string schema, string key)
		{
			if (key == null || schema == null || dataDictionary.ContainsKey(key))
			{
				return;
			}
			registeredKeys[key] = schema;
		}

		/// <summary>
		/// Stores an item made at run time: its SaveToDict becomes its entry, so Get finds it by key.
		/// Items of the data file keep their file entry (their changes are the written values).
		/// </summary>
		public static void UpdateItem(IGDEData data, bool rebuildKeyList = false)
		{
			if (data == null || data.Key == null || dataDictionary.ContainsKey(data.Key) || !registeredKeys.ContainsKey(data.Key))
			{
				return;
			}
			dataDictionary[data.Key] = data.SaveToDict();
		}

		/// <summary>Clears the written value of one field, so the file value shows again.</summary>
		public static void ResetToDefault(string itemName, string fieldName)
		{
			Dictionary<string, object> fields;
			if (itemName != null && savedValues.TryGetValue(itemName, out fields))
			{
				fields.Remove(fieldName);
				if (fields.Count == 0)
				{
					savedValues.Remove(itemName);
				}
			}
		}

		/// <summary>Clears every written value of an item.</summary>
		public static void ResetToDefault(string itemName)
		{
			if (itemName != null)
			{
				savedValues.Remove(itemName);
			}
		}

		private static bool TryGetSaved(string key, string field, out object value)
		{
			value = null;
			Dictionary<string, object> fields;
			return key != null && field != null && savedValues.TryGetValue(key, out fields) && fields.TryGetValue(field, out value);
		}

		private static void Save(string key, string field, object value)
		{
			if (key == null || field == null)
			{
				return;
			}
			Dictionary<string, object> fields;
			if (!savedValues.TryGetValue(key, out fields))
			{
				fields = new Dictionary<string, object>();
				savedValues.Add(key, fields);
			}
			fields[field] = value;
		}

		private static T Read<T>(string key, string field, T defaultVal, Func<object, T> convert)
		{
			object value;
			if (!TryGetSaved(key, field, out value))
			{
				return defaultVal;
			}
			if (value == null)
			{
				return default(T);
			}
			return convert(value);
		}

		private static List<T> CopyOf<T>(List<T> list)
		{
			return list == null ? null : new List<T>(list);
		}

		// Values written by the setters; a getter returns its default when nothing was written.

		public static bool GetBool(string key, string field, bool defaultVal)
		{
			return Read(key, field, defaultVal, GDEValueConverter.ToBool);
		}

		public static int GetInt(string key, string field, int defaultVal)
		{
			return Read(key, field, defaultVal, GDEValueConverter.ToInt);
		}

		public static float GetFloat(string key, string field, float defaultVal)
		{
			return Read(key, field, defaultVal, GDEValueConverter.ToFloat);
		}

		public static string GetString(string key, string field, string defaultVal)
		{
			return Read(key, field, defaultVal, GDEValueConverter.ToStr);
		}

		public static Vector2 GetVector2(string key, string field, Vector2 defaultVal)
		{
			return Read(key, field, defaultVal, GDEValueConverter.ToVector2);
		}

		public static Vector3 GetVector3(string key, string field, Vector3 defaultVal)
		{
			return Read(key, field, defaultVal, GDEValueConverter.ToVector3);
		}

		public static List<int> GetIntList(string key, string field, List<int> defaultVal)
		{
			return Read(key, field, defaultVal, v => GDEValueConverter.ToList(v, GDEValueConverter.ToInt));
		}

		public static List<string> GetStringList(string key, string field, List<string> defaultVal)
		{
			return Read(key, field, defaultVal, v => GDEValueConverter.ToList(v, GDEValueConverter.ToStr));
		}

		public static List<Vector3> GetVector3List(string key, string field, List<Vector3> defaultVal)
		{
			return Read(key, field, defaultVal, v => GDEValueConverter.ToList(v, GDEValueConverter.ToVector3));
		}

		public static T GetUnityObject<T>(string key, string field, T defaultVal) where T : UnityEngine.Object
		{
			return Read(key, field, defaultVal, GDEValueConverter.ToUnityObject<T>);
		}

		public static List<T> GetUnityObjectList<T>(string key, string field, List<T> defaultVal) where T : UnityEngine.Object
		{
			return Read(key, field, defaultVal, v => GDEValueConverter.ToList(v, GDEValueConverter.ToUnityObject<T>));
		}

		/// <summary>A written reference is a key; the default object is kept when it already has that key.</summary>
		public static T GetCustom<T>(string key, string field, T defaultVal) where T : IGDEData
		{
			return Read(key, field, defaultVal, v =>
			{
				string itemKey = GDEValueConverter.ToStr(v);
				if (defaultVal != null && defaultVal.Key == itemKey)
				{
					return defaultVal;
				}
				return GDEValueConverter.NewItem<T>(itemKey);
			});
		}

		public static List<T> GetCustomList<T>(string key, string field, List<T> defaultVal) where T : IGDEData
		{
			return Read(key, field, defaultVal, v => GDEValueConverter.ToList(v, GDEValueConverter.ToCustom<T>));
		}

		public static List<List<T>> GetCustomTwoDList<T>(string key, string field, List<List<T>> defaultVal) where T : IGDEData
		{
			return Read(key, field, defaultVal, v => GDEValueConverter.ToTwoDList(v, GDEValueConverter.ToCustom<T>));
		}

		public static void SetBool(string key, string field, bool value)
		{
			Save(key, field, value);
		}

		public static void SetInt(string key, string field, int value)
		{
			Save(key, field, value);
		}

		public static void SetFloat(string key, string field, float value)
		{
			Save(key, field, value);
		}

		public static void SetString(string key, string field, string value)
		{
			Save(key, field, value);
		}

		public static void SetVector2(string key, string field, Vector2 value)
		{
			Save(key, field, value);
		}

		public static void SetVector3(string key, string field, Vector3 value)
		{
			Save(key, field, value);
		}

		public static void SetIntList(string key, string field, List<int> value)
		{
			Save(key, field, CopyOf(value));
		}

		public static void SetStringList(string key, string field, List<string> value)
		{
			Save(key, field, CopyOf(value));
		}

		public static void SetVector3List(string key, string field, List<Vector3> value)
		{
			Save(key, field, CopyOf(value));
		}

		public static void SetUnityObject<T>(string key, string field, T value) where T : UnityEngine.Object
		{
			Save(key, field, value);
		}

		public static void SetUnityObjectList<T>(string key, string field, List<T> value) where T : UnityEngine.Object
		{
			Save(key, field, CopyOf(value));
		}

		/// <summary>A reference is written as the item's key ("null" for no item).</summary>
		public static void SetCustom<T>(string key, string field, T value) where T : IGDEData
		{
			Save(key, field, KeyOf(value));
		}

		public static void SetCustomList<T>(string key, string field, List<T> value) where T : IGDEData
		{
			Save(key, field, value == null ? null : value.ConvertAll(KeyOf));
		}

		public static void SetCustomTwoDList<T>(string key, string field, List<List<T>> value) where T : IGDEData
		{
			Save(key, field, value == null ? null : value.ConvertAll(inner => inner == null ? null : inner.ConvertAll(KeyOf)));
		}

		private static string KeyOf<T>(T data) where T : IGDEData
		{
			return data != null && data.Key != null ? data.Key : "null";
		}
	}
}
