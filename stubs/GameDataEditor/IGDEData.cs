// Stand-in for the Game Data Editor runtime (base class of the generated data classes): an item is built from its key.
using System;
using System.Collections.Generic;

namespace GameDataEditor
{
	/// <summary>
	/// Base of every generated GDE*Data class (an abstract class despite the I-prefix). The constructor
	/// stores the key, looks the item up in the loaded data file and hands its field dictionary
	/// (null when the key is unknown) to LoadFromDict, which then overlays the values saved at run time.
	/// </summary>
	public abstract class IGDEData
	{
		protected string _key;

		public string Key
		{
			get { return _key; }
			set { _key = value; }
		}

		protected IGDEData()
		{
		}

		protected IGDEData(string key)
		{
			_key = key;
			Dictionary<string, object> dict;
			GDEDataManager.Get(key, out dict);
			LoadFromDict(key, dict);
		}

		public abstract Dictionary<string, object> SaveToDict();

		public abstract void UpdateCustomItems(bool rebuildKeyList);

		public abstract void LoadFromDict(string dataKey, Dictionary<string, object> dict);

		public abstract void LoadFromSavedData(string dataKey);
	}

	public static class IGDEDataExtensions
	{
		/// <summary>The schema of a data class: its type name between "GDE" and "Data".</summary>
		public static string SchemaName<T>(this T data) where T : IGDEData
		{
			Type type = data != null ? data.GetType() : typeof(T);
			return SchemaOf(type);
		}

		internal static string SchemaOf(Type type)
		{
			string name = type.Name;
			if (name.StartsWith("GDE", StringComparison.Ordinal))
			{
				name = name.Substring(3);
			}
			if (name.EndsWith("Data", StringComparison.Ordinal))
			{
				name = name.Substring(0, name.Length - 4);
			}
			return name;
		}
	}
}
