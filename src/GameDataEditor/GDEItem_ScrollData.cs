using GameDataEditor;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
	/// <summary>
	/// Record for one scroll, holding only a lock flag, a name and a description, all kept under
	/// its key.
	/// </summary>
	public class GDEItem_ScrollData : IGDEData
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="GDEItem_ScrollData"/> class.
		/// </summary>
		/// <param name="key"></param>
		public GDEItem_ScrollData( string key )
			: base( key )
		{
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
				// Writes only when the value changes, so repeating a value makes no call to the
				// data manager.
				if ( _Lock != value )
				{
					_Lock = value;
					GDEDataManager.SetBool( _key, LockKey, _Lock );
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
				if ( _name != value )
				{
					_name = value;
					GDEDataManager.SetString( _key, nameKey, _name );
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
		/// Save the data to a dictionary to be able to serialize it.
		/// </summary>
		/// <returns>The object to dict.</returns>
		public override Dictionary<string, object> SaveToDict()
		{
			Dictionary<string, object> dict = new Dictionary<string, object>();
			dict.Add( "_gdeSchema", "Item_Scroll" );
			dict.Merge( true, Lock.ToGDEDict( LockKey ) );
			dict.Merge( true, name.ToGDEDict( nameKey ) );
			dict.Merge( true, Description.ToGDEDict( DescriptionKey ) );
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
			// With no definition dictionary, the fields keep their current values except where
			// saved data for this key overrides them.
			if ( dict == null )
			{
				LoadFromSavedData( dataKey );
				return;
			}
			bool blnLock = false;
			dict.TryGetBool( LockKey, out blnLock );
			_Lock = blnLock;

			string strname = "";
			dict.TryGetString( nameKey, out strname );
			_name = strname;

			string strDescription = "";
			dict.TryGetString( DescriptionKey, out strDescription );
			_Description = strDescription;


			// Saved values are applied last, so they override the definition values.
			LoadFromSavedData( dataKey );
		}

		/// <summary>
		/// Load the data from saved data for this object.
		/// </summary>
		/// <param name="dataKey">The data primary key.</param>
		public override void LoadFromSavedData( string dataKey )
		{
			_key = dataKey;
			_Lock = GDEDataManager.GetBool( _key, LockKey, _Lock );
			_name = GDEDataManager.GetString( _key, nameKey, _name );
			_Description = GDEDataManager.GetString( _key, DescriptionKey, _Description );
		}

#region Utility functions available in external scripts

		/// <summary>
		/// Clones this instance using a shallow copy. If we add any columns of reference/object types then we'll
		/// need to update this function appropriately.
		/// A shallow copy only copies the references to the objects and not the value.
		/// </summary>
		/// <returns>The clone.</returns>
		public GDEItem_ScrollData ShallowClone()
		{
			// The new GUID key keeps the clone's saved data apart from the original's.
			string key = Guid.NewGuid().ToString();
			GDEItem_ScrollData data = new GDEItem_ScrollData( key )
			{
				Lock = this.Lock,
				name = this.name,
				Description = this.Description,
			};
			return data;
		}

		/// <summary>
		/// Deeps the clone.
		/// </summary>
		/// <returns>The clone.</returns>
		public GDEItem_ScrollData DeepClone()
		{
			// No field here holds a reference type other than strings, so the deep clone is the
			// same as the shallow one.
			GDEItem_ScrollData data = ShallowClone();
			return data;
		}

		/// <summary>
		/// Reset Lock to its default value.
		/// </summary>
		public void Reset_Lock()
		{
			GDEDataManager.ResetToDefault( _key, LockKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			bool blnLock = false;
			// If the restored dictionary lacks the key, the field falls back to false.
			dict.TryGetBool( LockKey, out blnLock );
			_Lock = blnLock;
		}

		/// <summary>
		/// Reset name to its default value.
		/// </summary>
		public void Reset_name()
		{
			GDEDataManager.ResetToDefault( _key, nameKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			string strname = "";
			dict.TryGetString( nameKey, out strname );
			_name = strname;
		}

		/// <summary>
		/// Reset Description to its default value.
		/// </summary>
		public void Reset_Description()
		{
			GDEDataManager.ResetToDefault( _key, DescriptionKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			string strDescription = "";
			dict.TryGetString( DescriptionKey, out strDescription );
			_Description = strDescription;
		}

		/// <summary>
		/// Resets all fields to their default values.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault( _key, LockKey );
			GDEDataManager.ResetToDefault( _key, nameKey );
			GDEDataManager.ResetToDefault( _key, DescriptionKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			// Reloads every field from the restored definitions, with any saved data still applied
			// on top.
			LoadFromDict( _key, dict );
		}

#endregion // Utility functions available in external scripts
	}
}
