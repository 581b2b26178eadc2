//
// !!! WARNING: THIS IS AN AUTO-GENERATED FILE BY GAME DATA EDITOR. !!!
// !!!     Modifying this file could result in corrupted data.      !!!
//

using UnityEngine;
using System;
using System.Collections.Generic;

namespace GameDataEditor
{
    /// <summary>
    /// Holds one EnchantList record (a curse flag, a name and a class name) and keeps each field in
    /// step with the values GDEDataManager stores under this item's key.
    /// </summary>
    public class GDEEnchantListData : IGDEData
    {

		public GDEEnchantListData(string key) : base(key) 
		{
            // Registers this key under the class's schema name with GDEDataManager; ShallowClone
            // relies on this so its new key exists before any values are written.
            GDEDataManager.RegisterItem ( this.SchemaName(), key);
        }

		private bool _CurseOption;
		private string _Name;
		private string _ClassName;

        #region Data Access
        public override Dictionary<string, object> SaveToDict()
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
						// The schema tag goes in first, then each field is merged under its key
						// name (CurseOptionKey, NameKey, ClassNameKey), so the dictionary can be
						// matched back to this schema.
						dict.Add ( "_gdeSchema", "EnchantList" );
            dict.Merge(true, CurseOption.ToGDEDict(CurseOptionKey));
            dict.Merge(true, Name.ToGDEDict(NameKey));
            dict.Merge(true, ClassName.ToGDEDict(ClassNameKey));
            return dict;
        }
        #endregion

        #region UpdateCustomItems
        public override void UpdateCustomItems(bool rebuildKeyList){
        }
        #endregion

        #region LoadFromTable
        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;

            // With no dictionary there are no defaults to read, so the fields keep their current
            // values and only saved data can override them.
            if ( dict == null )
            {
                LoadFromSavedData (dataKey);
                return;
            }
            
            dict.TryGetBool(CurseOptionKey, out _CurseOption);
            dict.TryGetString(NameKey, out _Name);
            dict.TryGetString(ClassNameKey, out _ClassName);



			// Saved values are read after the dictionary values, because LoadFromSavedData passes
			// each current field as the fallback; the dictionary supplies the default and any
			// saved value wins.
			LoadFromSavedData (dataKey);
        }
        #endregion

        #region LoadFromSaved
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;

            _CurseOption = GDEDataManager.GetBool(_key, CurseOptionKey, _CurseOption);
            _Name = GDEDataManager.GetString(_key, NameKey, _Name);
            _ClassName = GDEDataManager.GetString(_key, ClassNameKey, _ClassName);
          
        }
        #endregion


        public bool CurseOption
        {
            get
            {
                return _CurseOption;
            }
            set
            {
                // The value is written through to GDEDataManager only when it changes, so
                // assigning an equal value persists nothing.
                if (_CurseOption != value) 
                { 
                    _CurseOption = value; 
				    GDEDataManager.SetBool(_key, CurseOptionKey, _CurseOption);
                }
            }
        }

        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                if (_Name != value) 
                { 
                    _Name = value; 
				    GDEDataManager.SetString(_key, NameKey, _Name);
                }
            }
        }

        public string ClassName
        {
            get
            {
                return _ClassName;
            }
            set
            {
                if (_ClassName != value) 
                { 
                    _ClassName = value; 
				    GDEDataManager.SetString(_key, ClassNameKey, _ClassName);
                }
            }
        } 
        #region Common
        /// <summary>
        /// Builds a new GDEEnchantListData and sets member variables to 
        /// the same as the values in the instance 
        /// (does not clone if variable is IGDEData based, will point to same instance)
        /// </summary>
        /// <returns>The clone.</returns>
        public GDEEnchantListData ShallowClone()
        {
            // A fresh GUID key means the clone is registered and saved as a separate item and
            // never shares stored values with this one.
            var key = System.Guid.NewGuid().ToString();

            // The initializer runs the property setters after the constructor, so differing values
            // are saved under the new key; a value equal to the new field's default (false or
            // null) is skipped by the setter and not saved.
            var cloned = new GDEEnchantListData(key)
            {
				CurseOption = CurseOption,
				Name = Name,
				ClassName = ClassName,
            };

            return cloned;
        }

        /// <summary>
        /// Builds a new GDEEnchantListData and sets member variables to 
        /// the same as the values in the instance 
        /// but will deep clone member variables if any are IGDEData based
        /// </summary>
        /// <returns>The clone.</returns>
        public GDEEnchantListData DeepClone()
        {
            // No member is IGDEData based, so a shallow copy is already a full copy.
            var cloned = this.ShallowClone();
            return cloned;
        }

        #endregion

		/// <summary>
		/// These strings are the field names in both the item dictionary and the saved data.
		/// </summary>
		private static string CurseOptionKey = "CurseOption";
		private static string NameKey = "Name";
		private static string ClassNameKey = "ClassName";
        public void Reset_CurseOption()
        {
            // The stored value is reset first, then the field is re-read from the item's
            // dictionary, so the field matches what GDEDataManager now holds.
            GDEDataManager.ResetToDefault( _key, CurseOptionKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get (_key, out dict);
            
        	dict.TryGetBool(CurseOptionKey, out _CurseOption);
        }
        public void Reset_Name()
        {
            GDEDataManager.ResetToDefault( _key, NameKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get (_key, out dict);
            
        	dict.TryGetString(NameKey, out _Name);
        }
        public void Reset_ClassName()
        {
            GDEDataManager.ResetToDefault( _key, ClassNameKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get (_key, out dict);
            
        	dict.TryGetString(ClassNameKey, out _ClassName);
        }
        #region Reset All
        public void ResetAll()
		{
            GDEDataManager.ResetToDefault( _key, NameKey);
            GDEDataManager.ResetToDefault( _key, ClassNameKey);
            GDEDataManager.ResetToDefault( _key, CurseOptionKey);
			Dictionary<string, object> dict;
		    GDEDataManager.Get (_key, out dict);

		    // LoadFromDict then re-reads dictionary values and the now-reset saved values, so all
		    // three fields are refreshed in one pass.
		    LoadFromDict ( _key, dict);
		}
        #endregion

    }
}
