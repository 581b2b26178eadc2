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
    /// Record for the EnemyCategory schema. It has no fields, so it only carries its key and its
    /// schema tag.
    /// </summary>
    public class GDEEnemyCategoryData : IGDEData
    {

		public GDEEnemyCategoryData(string key) : base(key) 
		{
            // Registering in the constructor means every new instance, including a clone, appears
            // under the EnemyCategory schema.
            GDEDataManager.RegisterItem ( this.SchemaName(), key);
        }

        #region Data Access
        public override Dictionary<string, object> SaveToDict()
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
						// The schema tag is the only entry, so the saved form of this record holds
						// nothing else.
						dict.Add ( "_gdeSchema", "EnemyCategory" );
            return dict;
        }
        #endregion

        #region UpdateCustomItems
        public override void UpdateCustomItems(bool rebuildKeyList){
        }
        #endregion

        #region LoadFromTable
        /// <summary>
        /// Both the null path and the normal path end in LoadFromSavedData. With no fields, the
        /// only effect is setting the key.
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
        /// Builds a new GDEEnemyCategoryData and sets member variables to 
        /// the same as the values in the instance 
        /// (does not clone if variable is IGDEData based, will point to same instance)
        /// </summary>
        /// <returns>The clone.</returns>
        public GDEEnemyCategoryData ShallowClone()
        {
            // The new GUID key makes the clone a distinct registered record. There are no values
            // to copy.
            var key = System.Guid.NewGuid().ToString();

            var cloned = new GDEEnemyCategoryData(key)
            {
            };

            return cloned;
        }

        /// <summary>
        /// Builds a new GDEEnemyCategoryData and sets member variables to 
        /// the same as the values in the instance 
        /// but will deep clone member variables if any are IGDEData based
        /// </summary>
        /// <returns>The clone.</returns>
        public GDEEnemyCategoryData DeepClone()
        {
            var cloned = this.ShallowClone();
            return cloned;
        }

        #endregion

        #region Reset All
        /// <summary>
        /// Reloads from the table entry for this key. There are no saved fields to clear first.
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
