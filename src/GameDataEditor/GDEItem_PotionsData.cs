using GameDataEditor;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
	/// <summary>
	/// Record for one potion, stored under its key. BattleUse holds a nested skill record that has
	/// its own key.
	/// </summary>
	public class GDEItem_PotionsData : IGDEData
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="GDEItem_PotionsData"/> class.
		/// </summary>
		/// <param name="key"></param>
		public GDEItem_PotionsData( string key )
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
				if ( _Lock != value )
				{
					_Lock = value;
					GDEDataManager.SetBool( _key, LockKey, _Lock );
				}
			}
		}

		/// <summary>
		/// Property for accessing StatPotion.
		/// </summary>
		private static string StatPotionKey = "StatPotion";
		private bool _StatPotion;
		public bool StatPotion
		{
			get
			{
				return _StatPotion;
			}
			set
			{
				if ( _StatPotion != value )
				{
					_StatPotion = value;
					GDEDataManager.SetBool( _key, StatPotionKey, _StatPotion );
				}
			}
		}

		/// <summary>
		/// Property for accessing StatDown.
		/// </summary>
		private static string StatDownKey = "StatDown";
		private bool _StatDown;
		public bool StatDown
		{
			get
			{
				return _StatDown;
			}
			set
			{
				if ( _StatDown != value )
				{
					_StatDown = value;
					GDEDataManager.SetBool( _key, StatDownKey, _StatDown );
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
		/// Property for accessing BattleUse.
		/// </summary>
		private static string BattleUseKey = "BattleUse";
		private GDESkillData _BattleUse;
		public GDESkillData BattleUse
		{
			get
			{
				return _BattleUse;
			}
			set
			{
				if ( _BattleUse != value )
				{
					_BattleUse = value;
					// The whole skill record is stored as a custom entry under this key. The
					// skill's own fields stay in its own record.
					GDEDataManager.SetCustom<GDESkillData>( _key, BattleUseKey, _BattleUse );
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
			dict.Add( "_gdeSchema", "Item_Potions" );
			dict.Merge( true, Lock.ToGDEDict( LockKey ) );
			dict.Merge( true, StatPotion.ToGDEDict( StatPotionKey ) );
			dict.Merge( true, StatDown.ToGDEDict( StatDownKey ) );
			dict.Merge( true, name.ToGDEDict( nameKey ) );
			dict.Merge( true, Description.ToGDEDict( DescriptionKey ) );
			// If BattleUse is null, this line and UpdateCustomItems both depend on the extension
			// methods and calls tolerating a null value.
			dict.Merge( true, BattleUse.ToGDEDict( BattleUseKey ) );
			return dict;
		}

		public override void UpdateCustomItems( bool rebuildKeyList )
		{
			// Brings the nested skill up to date in the manager first, then lets the skill update
			// any custom items of its own.
			GDEDataManager.UpdateItem( BattleUse, rebuildKeyList );
			BattleUse.UpdateCustomItems( rebuildKeyList );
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
				LoadFromSavedData( dataKey );
				return;
			}
			bool blnLock = false;
			dict.TryGetBool( LockKey, out blnLock );
			_Lock = blnLock;

			bool blnStatPotion = false;
			dict.TryGetBool( StatPotionKey, out blnStatPotion );
			_StatPotion = blnStatPotion;

			bool blnStatDown = false;
			dict.TryGetBool( StatDownKey, out blnStatDown );
			_StatDown = blnStatDown;

			string strname = "";
			dict.TryGetString( nameKey, out strname );
			_name = strname;

			string strDescription = "";
			dict.TryGetString( DescriptionKey, out strDescription );
			_Description = strDescription;

			// The definition stores the skill's key as a string, not the skill's data, and a skill
			// record is built from that key.
			string strBattleUse = "";
			dict.TryGetString( BattleUseKey, out strBattleUse );
			_BattleUse = new GDESkillData(strBattleUse);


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
			_StatPotion = GDEDataManager.GetBool( _key, StatPotionKey, _StatPotion );
			_StatDown = GDEDataManager.GetBool( _key, StatDownKey, _StatDown );
			_name = GDEDataManager.GetString( _key, nameKey, _name );
			_Description = GDEDataManager.GetString( _key, DescriptionKey, _Description );
			// Saved custom data for the skill replaces the record that was built from the
			// definitions.
			_BattleUse = GDEDataManager.GetCustom<GDESkillData>( _key, BattleUseKey, _BattleUse );
		}

#region Utility functions available in external scripts

		/// <summary>
		/// Clones this instance using a shallow copy. If we add any columns of reference/object types then we'll
		/// need to update this function appropriately.
		/// A shallow copy only copies the references to the objects and not the value.
		/// </summary>
		/// <returns>The clone.</returns>
		public GDEItem_PotionsData ShallowClone()
		{
			string key = Guid.NewGuid().ToString();
			GDEItem_PotionsData data = new GDEItem_PotionsData( key )
			{
				Lock = this.Lock,
				StatPotion = this.StatPotion,
				StatDown = this.StatDown,
				name = this.name,
				Description = this.Description,
				BattleUse = this.BattleUse,
			};
			return data;
		}

		/// <summary>
		/// Deeps the clone.
		/// </summary>
		/// <returns>The clone.</returns>
		public GDEItem_PotionsData DeepClone()
		{
			GDEItem_PotionsData data = ShallowClone();
			// Replaces the shared skill with an independent copy, so edits to one potion's skill
			// do not reach the other.
			data.BattleUse = BattleUse.DeepClone();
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
			dict.TryGetBool( LockKey, out blnLock );
			_Lock = blnLock;
		}

		/// <summary>
		/// Reset StatPotion to its default value.
		/// </summary>
		public void Reset_StatPotion()
		{
			GDEDataManager.ResetToDefault( _key, StatPotionKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			bool blnStatPotion = false;
			dict.TryGetBool( StatPotionKey, out blnStatPotion );
			_StatPotion = blnStatPotion;
		}

		/// <summary>
		/// Reset StatDown to its default value.
		/// </summary>
		public void Reset_StatDown()
		{
			GDEDataManager.ResetToDefault( _key, StatDownKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			bool blnStatDown = false;
			dict.TryGetBool( StatDownKey, out blnStatDown );
			_StatDown = blnStatDown;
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
		/// Reset BattleUse to its default value.
		/// </summary>
		public void Reset_BattleUse()
		{
			GDEDataManager.ResetToDefault( _key, BattleUseKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			string dataBattleUse;
			// This reads the skill key that the manager restores, then resets every field of that
			// skill as well.
			dict.TryGetString( BattleUseKey, out dataBattleUse );
			_BattleUse = new GDESkillData( dataBattleUse );
			BattleUse.ResetAll();
		}

		/// <summary>
		/// Resets all fields to their default values.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault( _key, LockKey );
			// BattleUse is reset here and then again through Reset_BattleUse, which also resets
			// the nested skill's own fields.
			GDEDataManager.ResetToDefault( _key, BattleUseKey );
			GDEDataManager.ResetToDefault( _key, StatPotionKey );
			GDEDataManager.ResetToDefault( _key, StatDownKey );
			GDEDataManager.ResetToDefault( _key, nameKey );
			GDEDataManager.ResetToDefault( _key, DescriptionKey );
			Reset_BattleUse();
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			// The reload rebuilds BattleUse from the restored key, replacing the skill object that
			// Reset_BattleUse just reset.
			LoadFromDict( _key, dict );
		}

#endregion // Utility functions available in external scripts
	}
}
