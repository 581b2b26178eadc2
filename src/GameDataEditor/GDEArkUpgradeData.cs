/*
 * Holds one ArkUpgrade record and keeps it in step with the GDEDataManager store under its key.
 * Construction registers the key under the schema name, and each property setter writes a changed
 * value straight to the store. SaveToDict turns the fields into a schema-tagged dictionary.
 * Loading reads a given dictionary first and then overlays what the store has saved for the key,
 * so saved values win. Clones get a fresh GUID key and are filled through the setters, and the
 * Reset methods put stored fields back to default and pull the result into the backing fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
#region Warnings
#pragma warning disable 109
#pragma warning restore 109
#endregion

namespace GameDataEditor
{
	/// <summary>
	/// Record for the "ArkUpgrade" schema: one upgrade bought at the Ark with time money. LockNum is
	/// the number of unlocked items needed before the upgrade is offered. Each property write goes
	/// straight to GDEDataManager under this item's key.
	/// </summary>
	public class GDEArkUpgradeData : IGDEData
	{
		#region Members
		/// <summary>
		/// These strings are the field names in the store and in the saved dictionary. Set, save,
		/// load and reset all use the same name, so renaming one would lose values already saved
		/// under the old name.
		/// </summary>
		private static string NameKey = "Name";
		private string _Name;
		private static string DescKey = "Desc";
		private string _Desc;
		private static string PriceKey = "Price";
		private int _Price;
		private static string LockNumKey = "LockNum";
		private int _LockNum;
		private static string IconKey = "Icon";
		private UnityEngine.Sprite _Icon;
		#endregion

		#region Constructor
		public GDEArkUpgradeData( string key ) : base(key)
		{
			GDEDataManager.RegisterItem(this.SchemaName(),key);
		}
		#endregion

		#region Properties
		public string Name
		{
			get { return _Name; }
			set {
				// Only a changed value is written to the store.
				if ( _Name != value )
				{
					_Name = value;
					GDEDataManager.SetString(_key, NameKey, _Name);
				}
			}
		}

		public string Desc
		{
			get { return _Desc; }
			set {
				if ( _Desc != value )
				{
					_Desc = value;
					GDEDataManager.SetString(_key, DescKey, _Desc);
				}
			}
		}

		public int Price
		{
			get { return _Price; }
			set {
				if ( _Price != value )
				{
					_Price = value;
					GDEDataManager.SetInt(_key, PriceKey, _Price);
				}
			}
		}

		public int LockNum
		{
			get { return _LockNum; }
			set {
				if ( _LockNum != value )
				{
					_LockNum = value;
					GDEDataManager.SetInt(_key, LockNumKey, _LockNum);
				}
			}
		}

		public UnityEngine.Sprite Icon
		{
			get { return _Icon; }
			set {
				if ( _Icon != value )
				{
					_Icon = value;
					GDEDataManager.SetUnityObject(_key, IconKey, _Icon);
				}
			}
		}

		#endregion

		#region Save
		public override Dictionary<string,object> SaveToDict()
		{
			Dictionary<string,object> dict = new Dictionary<string,object>();
			// The schema tag goes in first, beside one entry per field built by ToGDEDict under
			// that field's key.
			dict.Add("_gdeSchema","ArkUpgrade");
			dict.Merge(true, new Dictionary<string, object>[] { Name.ToGDEDict(NameKey) });
			dict.Merge(true, new Dictionary<string, object>[] { Desc.ToGDEDict(DescKey) });
			dict.Merge(true, new Dictionary<string, object>[] { Price.ToGDEDict(PriceKey) });
			dict.Merge(true, new Dictionary<string, object>[] { LockNum.ToGDEDict(LockNumKey) });
			dict.Merge(true, new Dictionary<string, object>[] { Icon.ToGDEDict(IconKey) });
			return dict;
		}

		#endregion


		/// <summary>
		/// Left empty, as no field holds another record that would need updating.
		/// </summary>
		public override void UpdateCustomItems(bool rebuildKeyList)
		{
		}

		public override void LoadFromDict(string dataKey, Dictionary<string,object> dict = null)
		{
			_key = dataKey;
			// Without a dictionary only the store is read, so a field the store lacks keeps
			// whatever value it held before.
			if(dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}

			dict.TryGetString( NameKey, out _Name );
			dict.TryGetString( DescKey, out _Desc );
			dict.TryGetInt( PriceKey, out _Price );
			dict.TryGetInt( LockNumKey, out _LockNum );
			dict.TryGetSprite( IconKey, out _Icon );
			// Runs after the dictionary reads so stored values override them: each store getter
			// gets the current field as its fallback. For example, a Price of 100 from the
			// dictionary stays 100 unless the store has a Price saved for this key.
			LoadFromSavedData(dataKey);
		}

		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
			_Name = GDEDataManager.GetString( _key, NameKey, _Name);
			_Desc = GDEDataManager.GetString( _key, DescKey, _Desc);
			_Price = GDEDataManager.GetInt( _key, PriceKey, _Price);
			_LockNum = GDEDataManager.GetInt( _key, LockNumKey, _LockNum);
			_Icon = GDEDataManager.GetUnityObject<UnityEngine.Sprite>( _key, IconKey, _Icon);
		}

		/// <summary>
		/// Clone this instance (reference properties are shared).
		/// </summary>
		public GDEArkUpgradeData ShallowClone()
		{
			// A new GUID key keeps the clone from writing into this record's store entry.
			string newKey = System.Guid.NewGuid().ToString();
			GDEArkUpgradeData newData = new GDEArkUpgradeData(newKey);
			// Copying through the setters writes each value to the clone's entry, except values
			// equal to a fresh record's defaults (null text, zero numbers), which the setter
			// skips.
			newData.Name = this.Name;
			newData.Desc = this.Desc;
			newData.Price = this.Price;
			newData.LockNum = this.LockNum;

			// The icon is shared: the clone's stored entry names the same sprite resource.
			Dictionary<string,object> selfdict;
			GDEDataManager.Get( this._key ,out selfdict);

			string IconResource;
			// The store keeps the icon as a resource name string, so copying that string points
			// the clone's entry at the same sprite.
			selfdict.TryGetString( IconKey, out IconResource );
			GDEDataManager.SetString(newData.Key, IconKey, IconResource);
			newData.Icon = this.Icon;

			return newData;
		}

		/// <summary>
		/// Clone this instance; the same as a shallow clone, as no field refers to another item.
		/// </summary>
		public GDEArkUpgradeData DeepClone()
		{
			GDEArkUpgradeData newData = this.ShallowClone();
			return newData;
		}

		#region Resets
		public void Reset_Name()
		{
			// ResetToDefault changes only the store. The field is then read back from the store's
			// dictionary directly, not through the setter, so nothing is written again.
			GDEDataManager.ResetToDefault(this._key,NameKey);
			Dictionary<string,object> selfdict;
			GDEDataManager.Get( this._key ,out selfdict);
			selfdict.TryGetString( NameKey, out _Name );
		}

		public void Reset_Desc()
		{
			GDEDataManager.ResetToDefault(this._key,DescKey);
			Dictionary<string,object> selfdict;
			GDEDataManager.Get( this._key ,out selfdict);
			selfdict.TryGetString( DescKey, out _Desc );
		}

		public void Reset_Price()
		{
			GDEDataManager.ResetToDefault(this._key,PriceKey);
			Dictionary<string,object> selfdict;
			GDEDataManager.Get( this._key ,out selfdict);
			selfdict.TryGetInt( PriceKey, out _Price );
		}

		public void Reset_LockNum()
		{
			GDEDataManager.ResetToDefault(this._key,LockNumKey);
			Dictionary<string,object> selfdict;
			GDEDataManager.Get( this._key ,out selfdict);
			selfdict.TryGetInt( LockNumKey, out _LockNum );
		}

		public void Reset_Icon()
		{
			GDEDataManager.ResetToDefault(this._key,IconKey);
			Dictionary<string,object> selfdict;
			GDEDataManager.Get( this._key ,out selfdict);
			selfdict.TryGetSprite( IconKey, out _Icon );
		}

		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(this._key,NameKey);
			GDEDataManager.ResetToDefault(this._key,DescKey);
			GDEDataManager.ResetToDefault(this._key,PriceKey);
			GDEDataManager.ResetToDefault(this._key,LockNumKey);
			GDEDataManager.ResetToDefault(this._key,IconKey);
			Dictionary<string,object> selfdict;
			GDEDataManager.Get( this._key ,out selfdict);
			// LoadFromDict reads every field from the reset dictionary and then from saved data,
			// so the object matches the store afterwards.
			LoadFromDict(_key,selfdict);
		}
		#endregion

	}
}
