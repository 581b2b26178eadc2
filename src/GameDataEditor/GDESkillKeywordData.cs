/*
 * Holds one SkillKeyword record with Name and Desc strings, stored in GDEDataManager under _key.
 * Setters write changed values through to GDEDataManager. LoadFromDict reads a dictionary and then
 * calls LoadFromSavedData, which passes each current value to GDEDataManager.GetString and keeps
 * what it returns. The reset methods ask GDEDataManager to reset fields and then read the values
 * back.
 */
using System.Collections.Generic;

namespace GameDataEditor
{
    /// <summary>
    /// Data for SkillKeyword that inherits from IGDEData
    /// </summary>
    public class GDESkillKeywordData : IGDEData
    {
        public GDESkillKeywordData(string key) : base(key)
        {
            // Registers the key under this type's schema name on every construction, including
            // clones built with a new GUID key.
            GDEDataManager.RegisterItem(this.SchemaName(), key);
        }

        #region Member Access

        public string Name
        {
            get { return _Name; }
            set
            { 
                // Only a changed value is written, so assigning the same string again makes no
                // SetString call.
                if (_Name != value)
                {
                    _Name = value;
                    GDEDataManager.SetString(_key, NameKey, _Name);
                }
            }
        }
        private string _Name; // Name
        /// <summary>
        /// The same key string names this field in the setter, SaveToDict, LoadFromDict and the
        /// reset methods, so changing it in one place alone would split stored and loaded values.
        /// </summary>
        private static string NameKey = "Name";

        public string Desc
        {
            get { return _Desc; }
            set
            { 
                if (_Desc != value)
                {
                    _Desc = value;
                    GDEDataManager.SetString(_key, DescKey, _Desc);
                }
            }
        }
        private string _Desc; // Desc
        private static string DescKey = "Desc";
        #endregion

        #region ShallowCloning
        public GDESkillKeywordData ShallowClone()
        {
            var key = System.Guid.NewGuid().ToString();
            var gdeSkillKeyword = new GDESkillKeywordData(key);
            
            // Copying goes through the setter, so it writes to the store under the new key: a Name
            // of "Fire" differs from the clone's null field, so SetString runs with the GUID key
            // and "Name".
            gdeSkillKeyword.Name = Name;
            gdeSkillKeyword.Desc = Desc;
            return gdeSkillKeyword;
        }
        #endregion
        #region DeepCloning
        public GDESkillKeywordData DeepClone()
        {
            // Both fields are strings, so the shallow copy is already complete.
            var rtn = ShallowClone();
            
       return rtn;
        }
        #endregion
        #region Serialization
        public override Dictionary<string, object> SaveToDict()
        {
            var toReturn = new Dictionary<string, object>();
            toReturn.Add("_gdeSchema", "SkillKeyword");
            toReturn.Merge(Name.ToGDEDict(NameKey));
            toReturn.Merge(Desc.ToGDEDict(DescKey));
            
            return toReturn;
        }

        
        public override void UpdateCustomItems(bool rebuildKeyList)
        {
        }
        

        public override void LoadFromDict(string dataKey,
                                          Dictionary<string, object> dict)
        {
            _key = dataKey;
            if (dict != null)
            {
                // Dictionary values are read first so that LoadFromSavedData below passes them to
                // GetString as the third argument.
                dict.TryGetString(NameKey, out _Name);
                dict.TryGetString(DescKey, out _Desc);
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
            _Name = GDEDataManager.GetString(_key, NameKey, _Name);
            _Desc = GDEDataManager.GetString(_key, DescKey, _Desc);
        }
        #endregion

        #region Reset To Default
        public void Reset_Name()
        {
            GDEDataManager.ResetToDefault(_key, NameKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            // Reads the value back from the record that GDEDataManager.Get returns after the
            // reset, leaving Desc untouched.
            dict.TryGetString(NameKey, out _Name);
        }

        public void Reset_Desc()
        {
            GDEDataManager.ResetToDefault(_key, DescKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(DescKey, out _Desc);
        }

        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, NameKey);
            GDEDataManager.ResetToDefault(_key, DescKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            // Reloading through LoadFromDict also runs LoadFromSavedData, so both fields pass
            // through GetString after the reset.
            LoadFromDict(_key, dict);
        }
        #endregion
    }
}
