using GameDataEditor;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
	/// <summary>
	/// Record for one passive item, stored under its key in the data manager. Each setter writes
	/// through to the manager, while LoadFromDict and LoadFromSavedData fill the backing fields
	/// directly so that loading writes nothing back.
	/// </summary>
	public class GDEItem_PassiveData : IGDEData
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="GDEItem_PassiveData"/> class.
		/// </summary>
		/// <param name="key"></param>
		public GDEItem_PassiveData( string key )
			: base( key )
		{
			// Registers this key under the schema returned by SchemaName(), so every instance,
			// clones included, is known to the data manager from the moment it is built.
			GDEDataManager.RegisterItem( this.SchemaName(), key );
		}

		/// <summary>
		/// Property for accessing Lock.
		/// </summary>
		private static string LockKey = "Lock";
		private bool _Lock;
		public bool Lock
		{
			get
			{
				return _Lock;
			}
			set
			{
				// Writes only when the value changes, so assigning the same value leaves the saved
				// data untouched.
				if ( _Lock != value )
				{
					_Lock = value;
					GDEDataManager.SetBool( _key, LockKey, _Lock );
				}
			}
		}

		/// <summary>
		/// Property for accessing SpecialUnlock.
		/// </summary>
		private static string SpecialUnlockKey = "SpecialUnlock";
		private bool _SpecialUnlock;
		public bool SpecialUnlock
		{
			get
			{
				return _SpecialUnlock;
			}
			set
			{
				if ( _SpecialUnlock != value )
				{
					_SpecialUnlock = value;
					GDEDataManager.SetBool( _key, SpecialUnlockKey, _SpecialUnlock );
				}
			}
		}

		/// <summary>
		/// Property for accessing Unchangeable.
		/// </summary>
		private static string UnchangeableKey = "Unchangeable";
		private bool _Unchangeable;
		public bool Unchangeable
		{
			get
			{
				return _Unchangeable;
			}
			set
			{
				if ( _Unchangeable != value )
				{
					_Unchangeable = value;
					GDEDataManager.SetBool( _key, UnchangeableKey, _Unchangeable );
				}
			}
		}

		/// <summary>
		/// Property for accessing TimeMoneyPrice.
		/// </summary>
		private static string TimeMoneyPriceKey = "TimeMoneyPrice";
		private int _TimeMoneyPrice;
		public int TimeMoneyPrice
		{
			get
			{
				return _TimeMoneyPrice;
			}
			set
			{
				// The comparison is by value, so setting a price of 0 on a record that already
				// holds 0 saves nothing.
				if ( _TimeMoneyPrice != value )
				{
					_TimeMoneyPrice = value;
					GDEDataManager.SetInt( _key, TimeMoneyPriceKey, _TimeMoneyPrice );
				}
			}
		}

		/// <summary>
		/// Property for accessing name.
		/// </summary>
		private static string nameKey = "name";
		private string _name;
		public string name
		{
			get
			{
				return _name;
			}
			set
			{
				// Strings compare by content, and null and "" count as different, so changing from
				// one to the other is still saved.
				if ( _name != value )
				{
					_name = value;
					GDEDataManager.SetString( _key, nameKey, _name );
				}
			}
		}

		/// <summary>
		/// Property for accessing passive_script.
		/// </summary>
		private static string passive_scriptKey = "passive_script";
		private string _passive_script;
		public string passive_script
		{
			get
			{
				return _passive_script;
			}
			set
			{
				if ( _passive_script != value )
				{
					_passive_script = value;
					GDEDataManager.SetString( _key, passive_scriptKey, _passive_script );
				}
			}
		}

		/// <summary>
		/// Property for accessing Description.
		/// </summary>
		private static string DescriptionKey = "Description";
		private string _Description;
		public string Description
		{
			get
			{
				return _Description;
			}
			set
			{
				if ( _Description != value )
				{
					_Description = value;
					GDEDataManager.SetString( _key, DescriptionKey, _Description );
				}
			}
		}

		/// <summary>
		/// Property for accessing image.
		/// </summary>
		private static string imageKey = "image";
		private Texture2D _image;
		public Texture2D image
		{
			get
			{
				return _image;
			}
			set
			{
				// This uses Unity's object comparison, so an assignment saves only when it refers
				// to a different asset.
				if ( _image != value )
				{
					_image = value;
					GDEDataManager.SetUnityObject<Texture2D>( _key, imageKey, _image );
				}
			}
		}

		/// <summary>
		/// Save the data to a dictionary to be able to serialize it.
		/// </summary>
		/// <returns>The object to dict.</returns>
		public override Dictionary<string, object> SaveToDict()
		{
			Dictionary<string, object> dict = new Dictionary<string, object>();
			// The schema tag goes in first, and the field entries are merged in after it.
			dict.Add( "_gdeSchema", "Item_Passive" );
			dict.Merge( true, Lock.ToGDEDict( LockKey ) );
			dict.Merge( true, SpecialUnlock.ToGDEDict( SpecialUnlockKey ) );
			dict.Merge( true, Unchangeable.ToGDEDict( UnchangeableKey ) );
			dict.Merge( true, TimeMoneyPrice.ToGDEDict( TimeMoneyPriceKey ) );
			dict.Merge( true, name.ToGDEDict( nameKey ) );
			dict.Merge( true, passive_script.ToGDEDict( passive_scriptKey ) );
			dict.Merge( true, Description.ToGDEDict( DescriptionKey ) );
			dict.Merge( true, image.ToGDEDict( imageKey ) );
			return dict;
		}

		public override void UpdateCustomItems( bool rebuildKeyList )
		{
		}

		/// <summary>
		/// Load the data from an existing dictionary.
		/// </summary>
		/// <param name="dataKey">The data primary key.</param>
		/// <param name="dict">The dictionary to get the data from.</param>
		public override void LoadFromDict( string dataKey, Dictionary<string, object> dict )
		{
			_key = dataKey;
			if ( dict == null )
			{
				// With no definition dictionary, the fields keep their current values except where
				// saved data for this key overrides them.
				LoadFromSavedData( dataKey );
				return;
			}
			// Any key that is missing from the definitions leaves its typed default in place:
			// false, 0 or "" here, and null for the image.
			bool blnLock = false;
			dict.TryGetBool( LockKey, out blnLock );
			_Lock = blnLock;

			bool blnSpecialUnlock = false;
			dict.TryGetBool( SpecialUnlockKey, out blnSpecialUnlock );
			_SpecialUnlock = blnSpecialUnlock;

			bool blnUnchangeable = false;
			dict.TryGetBool( UnchangeableKey, out blnUnchangeable );
			_Unchangeable = blnUnchangeable;

			int intTimeMoneyPrice = 0;
			dict.TryGetInt( TimeMoneyPriceKey, out intTimeMoneyPrice );
			_TimeMoneyPrice = intTimeMoneyPrice;

			string strname = "";
			dict.TryGetString( nameKey, out strname );
			_name = strname;

			string strpassive_script = "";
			dict.TryGetString( passive_scriptKey, out strpassive_script );
			_passive_script = strpassive_script;

			string strDescription = "";
			dict.TryGetString( DescriptionKey, out strDescription );
			_Description = strDescription;

			Texture2D objimage = null;
			dict.TryGetTexture2D( imageKey, out objimage );
			_image = objimage;


			// Values saved under this key are applied on top of the definition values, so saved
			// changes win over the definitions.
			LoadFromSavedData( dataKey );
		}

		/// <summary>
		/// Load the data from saved data for this object.
		/// </summary>
		/// <param name="dataKey">The data primary key.</param>
		public override void LoadFromSavedData( string dataKey )
		{
			_key = dataKey;
			// Each getter is passed the current field value as its fallback, so a field with no
			// saved entry keeps the value it already had.
			_Lock = GDEDataManager.GetBool( _key, LockKey, _Lock );
			_SpecialUnlock = GDEDataManager.GetBool( _key, SpecialUnlockKey, _SpecialUnlock );
			_Unchangeable = GDEDataManager.GetBool( _key, UnchangeableKey, _Unchangeable );
			_TimeMoneyPrice = GDEDataManager.GetInt( _key, TimeMoneyPriceKey, _TimeMoneyPrice );
			_name = GDEDataManager.GetString( _key, nameKey, _name );
			_passive_script = GDEDataManager.GetString( _key, passive_scriptKey, _passive_script );
			_Description = GDEDataManager.GetString( _key, DescriptionKey, _Description );
			_image = GDEDataManager.GetUnityObject<Texture2D>( _key, imageKey, _image );
		}

#region Utility functions available in external scripts

		/// <summary>
		/// Clones this instance using a shallow copy. If we add any columns of reference/object types then we'll
		/// need to update this function appropriately.
		/// A shallow copy only copies the references to the objects and not the value.
		/// </summary>
		/// <returns>The clone.</returns>
		public GDEItem_PassiveData ShallowClone()
		{
			// Each clone gets a new GUID key, which the constructor registers, so the copy's saves
			// never touch the original's data.
			string key = Guid.NewGuid().ToString();
			// The object initializer runs the setters, so every copied field that differs from the
			// new instance's default is saved under the new key.
			GDEItem_PassiveData data = new GDEItem_PassiveData( key )
			{
				Lock = this.Lock,
				SpecialUnlock = this.SpecialUnlock,
				Unchangeable = this.Unchangeable,
				TimeMoneyPrice = this.TimeMoneyPrice,
				name = this.name,
				passive_script = this.passive_script,
				Description = this.Description,
			};
			Dictionary<string, object> dictOriginal;
			GDEDataManager.Get( _key, out dictOriginal );
			string objimageOriginal;
			// The raw image entry is read from the original's stored dictionary and saved under
			// the clone's key before the image itself is assigned.
			dictOriginal.TryGetString( imageKey, out objimageOriginal );
			GDEDataManager.SetString( data.Key, imageKey, objimageOriginal );
			data.image = this.image;
			return data;
		}

		/// <summary>
		/// Deeps the clone.
		/// </summary>
		/// <returns>The clone.</returns>
		public GDEItem_PassiveData DeepClone()
		{
			// No field of this record holds nested item data, so the deep clone is the same as the
			// shallow one.
			GDEItem_PassiveData data = ShallowClone();
			return data;
		}

		/// <summary>
		/// Reset Lock to its default value.
		/// </summary>
		public void Reset_Lock()
		{
			// The stored value is reset first and then re-read, so the field matches whatever
			// default the manager restored.
			GDEDataManager.ResetToDefault( _key, LockKey );
			Dictionary<string, object> dictOriginal;
			GDEDataManager.Get( _key, out dictOriginal );
			bool blnLock = false;
			dictOriginal.TryGetBool( LockKey, out blnLock );
			_Lock = blnLock;
		}

		/// <summary>
		/// Reset SpecialUnlock to its default value.
		/// </summary>
		public void Reset_SpecialUnlock()
		{
			GDEDataManager.ResetToDefault( _key, SpecialUnlockKey );
			Dictionary<string, object> dictOriginal;
			GDEDataManager.Get( _key, out dictOriginal );
			bool blnSpecialUnlock = false;
			dictOriginal.TryGetBool( SpecialUnlockKey, out blnSpecialUnlock );
			_SpecialUnlock = blnSpecialUnlock;
		}

		/// <summary>
		/// Reset Unchangeable to its default value.
		/// </summary>
		public void Reset_Unchangeable()
		{
			GDEDataManager.ResetToDefault( _key, UnchangeableKey );
			Dictionary<string, object> dictOriginal;
			GDEDataManager.Get( _key, out dictOriginal );
			bool blnUnchangeable = false;
			dictOriginal.TryGetBool( UnchangeableKey, out blnUnchangeable );
			_Unchangeable = blnUnchangeable;
		}

		/// <summary>
		/// Reset TimeMoneyPrice to its default value.
		/// </summary>
		public void Reset_TimeMoneyPrice()
		{
			GDEDataManager.ResetToDefault( _key, TimeMoneyPriceKey );
			Dictionary<string, object> dictOriginal;
			GDEDataManager.Get( _key, out dictOriginal );
			int intTimeMoneyPrice = 0;
			dictOriginal.TryGetInt( TimeMoneyPriceKey, out intTimeMoneyPrice );
			_TimeMoneyPrice = intTimeMoneyPrice;
		}

		/// <summary>
		/// Reset name to its default value.
		/// </summary>
		public void Reset_name()
		{
			GDEDataManager.ResetToDefault( _key, nameKey );
			Dictionary<string, object> dictOriginal;
			GDEDataManager.Get( _key, out dictOriginal );
			string strname = "";
			dictOriginal.TryGetString( nameKey, out strname );
			_name = strname;
		}

		/// <summary>
		/// Reset passive_script to its default value.
		/// </summary>
		public void Reset_passive_script()
		{
			GDEDataManager.ResetToDefault( _key, passive_scriptKey );
			Dictionary<string, object> dictOriginal;
			GDEDataManager.Get( _key, out dictOriginal );
			string strpassive_script = "";
			dictOriginal.TryGetString( passive_scriptKey, out strpassive_script );
			_passive_script = strpassive_script;
		}

		/// <summary>
		/// Reset Description to its default value.
		/// </summary>
		public void Reset_Description()
		{
			GDEDataManager.ResetToDefault( _key, DescriptionKey );
			Dictionary<string, object> dictOriginal;
			GDEDataManager.Get( _key, out dictOriginal );
			string strDescription = "";
			dictOriginal.TryGetString( DescriptionKey, out strDescription );
			_Description = strDescription;
		}

		/// <summary>
		/// Reset image to its default value.
		/// </summary>
		public void Reset_image()
		{
			GDEDataManager.ResetToDefault( _key, imageKey );
			Dictionary<string, object> dictOriginal;
			GDEDataManager.Get( _key, out dictOriginal );
			Texture2D objimage = null;
			dictOriginal.TryGetTexture2D( imageKey, out objimage );
			_image = objimage;
		}

		/// <summary>
		/// Resets all fields to their default values.
		/// </summary>
		public void ResetAll()
		{
			// The order of the resets does not matter, because every field is reloaded afterwards
			// through LoadFromDict.
			GDEDataManager.ResetToDefault( _key, nameKey );
			GDEDataManager.ResetToDefault( _key, imageKey );
			GDEDataManager.ResetToDefault( _key, passive_scriptKey );
			GDEDataManager.ResetToDefault( _key, DescriptionKey );
			GDEDataManager.ResetToDefault( _key, LockKey );
			GDEDataManager.ResetToDefault( _key, TimeMoneyPriceKey );
			GDEDataManager.ResetToDefault( _key, SpecialUnlockKey );
			GDEDataManager.ResetToDefault( _key, UnchangeableKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			// This reload also applies any saved data that remains for the key.
			LoadFromDict( _key, dict );
		}

#endregion // Utility functions available in external scripts
	}
}
