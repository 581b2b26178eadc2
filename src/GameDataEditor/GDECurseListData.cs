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
    /// Record for the CurseList schema, holding one string field, Name.
    /// </summary>
    public class GDECurseListData : IGDEData
    {

		public GDECurseListData(string key) : base(key) 
		{
            GDEDataManager.RegisterItem ( this.SchemaName(), key);
        }

		private string _Name;

        #region Data Access
        public override Dictionary<string, object> SaveToDict()
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
						dict.Add ( "_gdeSchema", "CurseList" );
            // Name is merged under NameKey next to the schema tag. Merge with true is passed for
            // every field in the same way.
            dict.Merge(true, Name.ToGDEDict(NameKey));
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

            if ( dict == null )
            {
                LoadFromSavedData (dataKey);
                return;
            }
            
            // The table value is read into the field first. LoadFromSavedData then passes that
            // value as the default, so a saved Name overrides it and a missing one keeps it.
            dict.TryGetString(NameKey, out _Name);



			LoadFromSavedData (dataKey);
        }
        #endregion

        #region LoadFromSaved
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;

            // The current field value is the fallback, so calling this alone keeps whatever value
            // the field already holds when nothing is saved.
            _Name = GDEDataManager.GetString(_key, NameKey, _Name);
          
        }
        #endregion


        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                // Writes to saved data only when the value actually changes, so setting the same
                // string again stores nothing.
                if (_Name != value) 
                { 
                    _Name = value; 
				    GDEDataManager.SetString(_key, NameKey, _Name);
                }
            }
        } 
        #region Common
        /// <summary>
        /// Builds a new GDECurseListData and sets member variables to 
        /// the same as the values in the instance 
        /// (does not clone if variable is IGDEData based, will point to same instance)
        /// </summary>
        /// <returns>The clone.</returns>
        public GDECurseListData ShallowClone()
        {
            var key = System.Guid.NewGuid().ToString();

            // The clone's setters run against the new key, so Name is written into saved data for
            // the clone right away.
            var cloned = new GDECurseListData(key)
            {
				Name = Name,
            };

            return cloned;
        }

        /// <summary>
        /// Builds a new GDECurseListData and sets member variables to 
        /// the same as the values in the instance 
        /// but will deep clone member variables if any are IGDEData based
        /// </summary>
        /// <returns>The clone.</returns>
        public GDECurseListData DeepClone()
        {
            var cloned = this.ShallowClone();
            return cloned;
        }

        #endregion

		private static string NameKey = "Name";
        public void Reset_Name()
        {
            // Clears the saved override first. The table default is then read back into the field
            // without going through the setter, so nothing is saved again.
            GDEDataManager.ResetToDefault( _key, NameKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get (_key, out dict);
            
        	dict.TryGetString(NameKey, out _Name);
        }
        #region Reset All
        public void ResetAll()
		{
            // Saved values are cleared before the reload, so the saved-data pass in LoadFromDict
            // leaves the table defaults in place.
            GDEDataManager.ResetToDefault( _key, NameKey);
			Dictionary<string, object> dict;
		    GDEDataManager.Get (_key, out dict);

		    LoadFromDict ( _key, dict);
		}
        #endregion

    }
}
