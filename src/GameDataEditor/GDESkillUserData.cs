/*
 * Represents a SkillUser record that has no fields of its own, only the _key that links it to
 * GDEDataManager. Cloning, loading and resetting therefore reduce to choosing or setting that key.
 */
using System.Collections.Generic;

namespace GameDataEditor
{
    /// <summary>
    /// Data for SkillUser that inherits from IGDEData
    /// </summary>
    public class GDESkillUserData : IGDEData
    {
        public GDESkillUserData(string key) : base(key)
        {
            // Registration is the only work done on creation.
            GDEDataManager.RegisterItem(this.SchemaName(), key);
        }

        #region ShallowCloning
        public GDESkillUserData ShallowClone()
        {
            var key = System.Guid.NewGuid().ToString();
            var gdeSkillUser = new GDESkillUserData(key);
            
            // With nothing to copy, a clone differs from its source only by its new GUID key.
            return gdeSkillUser;
        }
        #endregion
        #region DeepCloning
        public GDESkillUserData DeepClone()
        {
            var rtn = ShallowClone();
            
       return rtn;
        }
        #endregion
        #region Serialization
        public override Dictionary<string, object> SaveToDict()
        {
            var toReturn = new Dictionary<string, object>();
            toReturn.Add("_gdeSchema", "SkillUser");
            
            // The result carries only the "_gdeSchema" entry.
            return toReturn;
        }

        
        public override void UpdateCustomItems(bool rebuildKeyList)
        {
        }
        

        public override void LoadFromDict(string dataKey,
                                          Dictionary<string, object> dict)
        {
            _key = dataKey;
            // Both branches do the same thing, as there are no dictionary fields to read.
            if (dict != null)
            {
                LoadFromSavedData(dataKey);
            }
            else
            {
                LoadFromSavedData(dataKey);
            }
        }

        // For partial serialization, load from saved data only 
        // those parameters that are unique to this data
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
        }
        #endregion

        #region Reset To Default

        public void ResetAll()
        {
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            // The fetched dictionary is not read by LoadFromDict here, so this only re-sets _key.
            LoadFromDict(_key, dict);
        }
        #endregion
    }
}
