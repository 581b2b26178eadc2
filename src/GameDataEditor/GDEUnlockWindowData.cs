/*
 * Holds one UnlockWindow item, made of a string and a sprite, in private fields and mirrors them
 * into GDEDataManager under the item's key. Property setters push changes to the manager, while
 * LoadFromDict and LoadFromSavedData pull values back, and saved values win over the supplied
 * dictionary. Clones get a fresh GUID key, and the reset methods restore the manager's defaults
 * before rereading the fields.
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
	public class GDEUnlockWindowData : IGDEData
	{
		#region Members
		private static string UnlockStringKey = "UnlockString";
		private string _UnlockString;
		private static string UnlockSpriteKey = "UnlockSprite";
		private UnityEngine.Sprite _UnlockSprite;
		#endregion

		#region Constructor
		public GDEUnlockWindowData( string key ) : base(key)
		{
			GDEDataManager.RegisterItem(this.SchemaName(),key);
		}
		#endregion

		#region Properties
		public string UnlockString
		{
			get { return _UnlockString; }
			set {
				// Writes to the manager only when the value actually changes, so assigning the
				// same string again does nothing.
				if ( _UnlockString != value )
				{
					_UnlockString = value;
					GDEDataManager.SetString(_key, UnlockStringKey, _UnlockString);
				}
			}
		}

		public UnityEngine.Sprite UnlockSprite
		{
			get { return _UnlockSprite; }
			set {
				if ( _UnlockSprite != value )
				{
					_UnlockSprite = value;
					GDEDataManager.SetUnityObject(_key, UnlockSpriteKey, _UnlockSprite);
				}
			}
		}

		#endregion

		#region Save
		public override Dictionary<string,object> SaveToDict()
		{
			Dictionary<string,object> dict = new Dictionary<string,object>();
			dict.Add("_gdeSchema","UnlockWindow");
			// Each field becomes a one-entry dictionary under its own key and is merged into the
			// result next to the schema tag.
			dict.Merge(true, new Dictionary<string, object>[] { UnlockString.ToGDEDict(UnlockStringKey) });
			dict.Merge(true, new Dictionary<string, object>[] { UnlockSprite.ToGDEDict(UnlockSpriteKey) });
			return dict;
		}

		#endregion


		public override void UpdateCustomItems(bool rebuildKeyList)
		{
		}

		public override void LoadFromDict(string dataKey, Dictionary<string,object> dict = null)
		{
			_key = dataKey;
			if(dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}

			// Dictionary values seed the fields first, and LoadFromSavedData then uses them as
			// defaults, so any saved value overrides them.
			dict.TryGetString( UnlockStringKey, out _UnlockString );
			dict.TryGetSprite( UnlockSpriteKey, out _UnlockSprite );
			LoadFromSavedData(dataKey);
		}

		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
			// The current field value is the fallback when nothing is stored for this key.
			_UnlockString = GDEDataManager.GetString( _key, UnlockStringKey, _UnlockString);
			_UnlockSprite = GDEDataManager.GetUnityObject<UnityEngine.Sprite>( _key, UnlockSpriteKey, _UnlockSprite);
		}

		/// <summary>
		/// Clone this instance (reference properties are shared).
		/// </summary>
		public GDEUnlockWindowData ShallowClone()
		{
			string newKey = System.Guid.NewGuid().ToString();
			GDEUnlockWindowData newData = new GDEUnlockWindowData(newKey);
			newData.UnlockString = this.UnlockString;
	
			//The other types are potentially large, external assets that the user
			//will likely want to share, so we're going to share the reference instead
			//of copying the entire thing.
			Dictionary<string,object> selfdict;
			GDEDataManager.Get( this._key ,out selfdict);

			// The stored resource string, not the sprite object, is written under the new key
			// before the property is assigned.
			string UnlockSpriteResource;
			selfdict.TryGetString( UnlockSpriteKey, out UnlockSpriteResource );
			GDEDataManager.SetString(newData.Key, UnlockSpriteKey, UnlockSpriteResource);
			newData.UnlockSprite = this.UnlockSprite;

			return newData;
		}

		/// <summary>
		/// Clone this instance; currently the same as a shallow clone.
		/// </summary>
		public GDEUnlockWindowData DeepClone()
		{
			GDEUnlockWindowData newData = this.ShallowClone();
			return newData;
		}

		#region Resets
		public void Reset_UnlockString()
		{
			GDEDataManager.ResetToDefault(this._key,UnlockStringKey);
			Dictionary<string,object> selfdict;
			GDEDataManager.Get( this._key ,out selfdict);
			// Rereads the field from the manager's dictionary after the reset, bypassing the
			// setter so nothing is written back.
			selfdict.TryGetString( UnlockStringKey, out _UnlockString );
		}

		public void Reset_UnlockSprite()
		{
			GDEDataManager.ResetToDefault(this._key,UnlockSpriteKey);
			Dictionary<string,object> selfdict;
			GDEDataManager.Get( this._key ,out selfdict);
			selfdict.TryGetSprite( UnlockSpriteKey, out _UnlockSprite );
		}
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(this._key,UnlockStringKey);
			GDEDataManager.ResetToDefault(this._key,UnlockSpriteKey);
			Dictionary<string,object> selfdict;
			GDEDataManager.Get( this._key ,out selfdict);
			// LoadFromDict ends by calling LoadFromSavedData, so both fields are refreshed from
			// the reset store.
			LoadFromDict(_key,selfdict);
		}
		#endregion

	}
}
