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
    /// Record for the BattleMaps schema (the battle map a stage fights on). It has no fields, so it
    /// only carries its key and its schema tag.
    /// </summary>
    public class GDEBattleMapsData : IGDEData
    {

		public GDEBattleMapsData(string key) : base(key) 
		{
            // Every new instance is registered under its schema name and key, and that includes
            // clones with fresh keys.
            GDEDataManager.RegisterItem ( this.SchemaName(), key);
        }

        #region Data Access
        public override Dictionary<string, object> SaveToDict()
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
						// The schema tag is the only entry, so the saved form of this record holds
						// nothing else.
						dict.Add ( "_gdeSchema", "BattleMaps" );
            return dict;
        }
        #endregion

        #region UpdateCustomItems
        public override void UpdateCustomItems(bool rebuildKeyList){
        }
        #endregion

        #region LoadFromTable
        /// <summary>
        /// With no table data this falls back to saved data alone. There are no fields to read
        /// either way, so only the key is set.
        /// </summary>
        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;

            if ( dict == null )
            {
                LoadFromSavedData (dataKey);
                return;
            }
            
            



			LoadFromSavedData (dataKey);
        }
        #endregion

        #region LoadFromSaved
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;

            
        }
        #endregion


#region Common
        /// <summary>
        /// Builds a new GDEBattleMapsData and sets member variables to 
        /// the same as the values in the instance 
        /// (does not clone if variable is IGDEData based, will point to same instance)
        /// </summary>
        /// <returns>The clone.</returns>
        public GDEBattleMapsData ShallowClone()
        {
            // Each clone gets a new GUID key, so it is registered and saved as a separate record
            // and never shares saved values with the source.
            var key = System.Guid.NewGuid().ToString();

            var cloned = new GDEBattleMapsData(key)
            {
            };

            return cloned;
        }

        /// <summary>
        /// Builds a new GDEBattleMapsData and sets member variables to 
        /// the same as the values in the instance 
        /// but will deep clone member variables if any are IGDEData based
        /// </summary>
        /// <returns>The clone.</returns>
        public GDEBattleMapsData DeepClone()
        {
            var cloned = this.ShallowClone();
            return cloned;
        }

        #endregion

        #region Reset All
        /// <summary>
        /// Looks up the table entry for this key and reloads through LoadFromDict. A missing entry
        /// arrives as null and takes the saved-data path.
        /// </summary>
        public void ResetAll()
		{
			Dictionary<string, object> dict;
		    GDEDataManager.Get (_key, out dict);

		    LoadFromDict ( _key, dict);
		}
        #endregion

    }
}
