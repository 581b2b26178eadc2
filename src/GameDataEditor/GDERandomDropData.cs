using System.Collections.Generic;
using System;
using GameDataEditor;

namespace GameDataEditor
{
	/// <summary>
	/// Stored drop settings with one int per rarity plus NoItem. Each setter writes through to
	/// GDEDataManager under _key. There are no nested items, so UpdateCustomItems does nothing and
	/// DeepClone adds nothing to ShallowClone.
	/// </summary>
	public class GDERandomDropData : IGDEData
	{

		public int Common 
		{ 
			get
			{ 
				return _Common;
			} 
			set
			{ 
				// Storage is written only when the value changes, so assigning the current value
				// again does nothing.
				if (_Common != value)
				{
					_Common = value;
					GDEDataManager.SetInt (_key, CommonKey, _Common);
				}
			}
		}
		public int UnCommon 
		{ 
			get
			{ 
				return _UnCommon;
			} 
			set
			{ 
				if (_UnCommon != value)
				{
					_UnCommon = value;
					GDEDataManager.SetInt (_key, UnCommonKey, _UnCommon);
				}
			}
		}
		public int Rare 
		{ 
			get
			{ 
				return _Rare;
			} 
			set
			{ 
				if (_Rare != value)
				{
					_Rare = value;
					GDEDataManager.SetInt (_key, RareKey, _Rare);
				}
			}
		}
		public int Unique 
		{ 
			get
			{ 
				return _Unique;
			} 
			set
			{ 
				if (_Unique != value)
				{
					_Unique = value;
					GDEDataManager.SetInt (_key, UniqueKey, _Unique);
				}
			}
		}
		public int Legendary 
		{ 
			get
			{ 
				return _Legendary;
			} 
			set
			{ 
				if (_Legendary != value)
				{
					_Legendary = value;
					GDEDataManager.SetInt (_key, LegendaryKey, _Legendary);
				}
			}
		}
		public int NoItem 
		{ 
			get
			{ 
				return _NoItem;
			} 
			set
			{ 
				if (_NoItem != value)
				{
					_NoItem = value;
					GDEDataManager.SetInt (_key, NoItemKey, _NoItem);
				}
			}
		}
		/// <summary>
		/// Field names in saved data. Renaming one stops values saved under the old name from
		/// loading.
		/// </summary>
		private static string CommonKey = "Common";
		private static string UnCommonKey = "UnCommon";
		private static string RareKey = "Rare";
		private static string UniqueKey = "Unique";
		private static string LegendaryKey = "Legendary";
		private static string NoItemKey = "NoItem";

		[NonSerialized] private int _Common;
		[NonSerialized] private int _UnCommon;
		[NonSerialized] private int _Rare;
		[NonSerialized] private int _Unique;
		[NonSerialized] private int _Legendary;
		[NonSerialized] private int _NoItem;

		public GDERandomDropData (string key)
		: base (key)
		{
			GDEDataManager.RegisterItem (this.SchemaName(), key);
		}

		public override Dictionary<string, object> SaveToDict ()
		{
			var dict = new Dictionary<string, object>();
			dict.Add("_gdeSchema", "RandomDrop");
			dict.Merge(true, Common.ToGDEDict(CommonKey));
			dict.Merge(true, UnCommon.ToGDEDict(UnCommonKey));
			dict.Merge(true, Rare.ToGDEDict(RareKey));
			dict.Merge(true, Unique.ToGDEDict(UniqueKey));
			dict.Merge(true, Legendary.ToGDEDict(LegendaryKey));
			dict.Merge(true, NoItem.ToGDEDict(NoItemKey));
			return dict;
		}

		/// <summary>
		/// Updates the dictionary cache for each children item, and optionally force the key list of each custom item to be rebuilt.
		/// </summary>
		public override void UpdateCustomItems(bool rebuildKeyList)
		{
		}

		/// <summary>
		/// Updates the values using a dictionary read from GDEDataManager.
		/// If the dictionary is null, loads the most up-to-date data from the GDEDataManager. 
		/// </summary>
		public override void LoadFromDict (string dataKey, Dictionary<string, object> dict)
		{
			_key = dataKey;
			if (dict == null)
				LoadFromSavedData (dataKey);
			else
			{
				// The dictionary values are read first and then passed as fallbacks by
				// LoadFromSavedData. Any value saved under the key wins over the dictionary.
				dict.TryGetInt (CommonKey, out _Common);
				dict.TryGetInt (UnCommonKey, out _UnCommon);
				dict.TryGetInt (RareKey, out _Rare);
				dict.TryGetInt (UniqueKey, out _Unique);
				dict.TryGetInt (LegendaryKey, out _Legendary);
				dict.TryGetInt (NoItemKey, out _NoItem);
				LoadFromSavedData (dataKey);
			}
		}
		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
			_Common = GDEDataManager.GetInt (_key, CommonKey, _Common);
			_UnCommon = GDEDataManager.GetInt (_key, UnCommonKey, _UnCommon);
			_Rare = GDEDataManager.GetInt (_key, RareKey, _Rare);
			_Unique = GDEDataManager.GetInt (_key, UniqueKey, _Unique);
			_Legendary = GDEDataManager.GetInt (_key, LegendaryKey, _Legendary);
			_NoItem = GDEDataManager.GetInt (_key, NoItemKey, _NoItem);
		}

		public GDERandomDropData ShallowClone()
		{
			string key_new = Guid.NewGuid().ToString();
			// The object initializer runs after the constructor, so each property setter stores
			// its value under the new Guid key.
			GDERandomDropData newRef = new GDERandomDropData(key_new){
				Common = Common,
				UnCommon = UnCommon,
				Rare = Rare,
				Unique = Unique,
				Legendary = Legendary,
				NoItem = NoItem,
			};
			return newRef;
		}

		public GDERandomDropData DeepClone()
		{
			// All fields are ints, so the shallow copy already shares nothing with the source.
			GDERandomDropData newRef = ShallowClone();
			return newRef;
		}

		/// <summary>
		/// Resets the value of Common to the developer specified default.
		/// </summary>
		public void Reset_Common()
		{
			GDEDataManager.ResetToDefault(_key, CommonKey);
			// The record is read back after the reset to refresh the cached field.
			GDEDataManager.Get(_key, out Dictionary<string, object> dict);
			dict.TryGetInt (CommonKey, out _Common);
		}

		/// <summary>
		/// Resets the value of UnCommon to the developer specified default.
		/// </summary>
		public void Reset_UnCommon()
		{
			GDEDataManager.ResetToDefault(_key, UnCommonKey);
			GDEDataManager.Get(_key, out Dictionary<string, object> dict);
			dict.TryGetInt (UnCommonKey, out _UnCommon);
		}

		/// <summary>
		/// Resets the value of Rare to the developer specified default.
		/// </summary>
		public void Reset_Rare()
		{
			GDEDataManager.ResetToDefault(_key, RareKey);
			GDEDataManager.Get(_key, out Dictionary<string, object> dict);
			dict.TryGetInt (RareKey, out _Rare);
		}

		/// <summary>
		/// Resets the value of Unique to the developer specified default.
		/// </summary>
		public void Reset_Unique()
		{
			GDEDataManager.ResetToDefault(_key, UniqueKey);
			GDEDataManager.Get(_key, out Dictionary<string, object> dict);
			dict.TryGetInt (UniqueKey, out _Unique);
		}

		/// <summary>
		/// Resets the value of Legendary to the developer specified default.
		/// </summary>
		public void Reset_Legendary()
		{
			GDEDataManager.ResetToDefault(_key, LegendaryKey);
			GDEDataManager.Get(_key, out Dictionary<string, object> dict);
			dict.TryGetInt (LegendaryKey, out _Legendary);
		}

		/// <summary>
		/// Resets the value of NoItem to the developer specified default.
		/// </summary>
		public void Reset_NoItem()
		{
			GDEDataManager.ResetToDefault(_key, NoItemKey);
			GDEDataManager.Get(_key, out Dictionary<string, object> dict);
			dict.TryGetInt (NoItemKey, out _NoItem);
		}

		/// <summary>
		/// Resets all the values on this object to developer specified defaults.
		/// This will also call the Reset function on sub-class objects and lists.
		/// </summary>
		public void ResetAll()
		{
			// All stored values are reset before the single reload below, which refreshes every
			// cached field at once.
			GDEDataManager.ResetToDefault(_key, CommonKey);
			GDEDataManager.ResetToDefault(_key, UnCommonKey);
			GDEDataManager.ResetToDefault(_key, RareKey);
			GDEDataManager.ResetToDefault(_key, UniqueKey);
			GDEDataManager.ResetToDefault(_key, LegendaryKey);
			GDEDataManager.ResetToDefault(_key, NoItemKey);
			GDEDataManager.Get(_key, out Dictionary<string, object> dict);
			LoadFromDict(_key, dict);
		}
	}
}
