/*
 * Represents a SpecialKey record with a single Name string, kept in GDEDataManager under _key.
 * Assigning Name writes a changed value to the store. LoadFromDict reads Name from a dictionary
 * and then lets LoadFromSavedData replace it with GetString's result. Reset_Name and ResetAll both
 * reset the field in GDEDataManager and then read it back.
 */
using System.Collections.Generic;

namespace GameDataEditor
{
    /// <summary>
    /// Data for SpecialKey that inherits from IGDEData
    /// </summary>
    public class GDESpecialKeyData : IGDEData
    {
        public GDESpecialKeyData(string key) : base(key)
        {
            GDEDataManager.RegisterItem(this.SchemaName(), key);
        }

        #region Member Access

        public string Name
        {
            get { return _Name; }
            set
            { 
                // Unchanged values are not written, so repeated assignment of the same name causes
                // no store call.
                if (_Name != value)
                {
                    _Name = value;
                    GDEDataManager.SetString(_key, NameKey, _Name);
                }
            }
        }
        private string _Name; // Name
        private static string NameKey = "Name";
        #endregion

        #region ShallowCloning
        public GDESpecialKeyData ShallowClone()
        {
            var key = System.Guid.NewGuid().ToString();
            var gdeSpecialKey = new GDESpecialKeyData(key);
            
            // Goes through the setter, so a non-null Name such as "Alt" is written under the
            // clone's GUID key; a null Name is not written.
            gdeSpecialKey.Name = Name;
            return gdeSpecialKey;
        }
        #endregion
        #region DeepCloning
        public GDESpecialKeyData DeepClone()
        {
            var rtn = ShallowClone();
            
       return rtn;
        }
        #endregion
        #region Serialization
        public override Dictionary<string, object> SaveToDict()
        {
            var toReturn = new Dictionary<string, object>();
            toReturn.Add("_gdeSchema", "SpecialKey");
            // Name is merged under NameKey next to the "_gdeSchema" entry, matching the key
            // LoadFromDict reads.
            toReturn.Merge(Name.ToGDEDict(NameKey));
            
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
                // The dictionary read comes first so that its value is what LoadFromSavedData
                // passes to GetString.
                dict.TryGetString(NameKey, out _Name);
                LoadFromSavedData(dataKey);
            }
            else
            {
                // A null dictionary leaves _Name at its previous value before GetString is asked.
                LoadFromSavedData(dataKey);
            }
        }

        // For partial serialization, load from saved data only 
        // those parameters that are unique to this data
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            // The current _Name is passed as the third argument, and whatever GetString returns
            // becomes the new value.
            _Name = GDEDataManager.GetString(_key, NameKey, _Name);
        }
        #endregion

        #region Reset To Default
        public void Reset_Name()
        {
            GDEDataManager.ResetToDefault(_key, NameKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            // Reads Name from the record fetched after the reset.
            dict.TryGetString(NameKey, out _Name);
        }

        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, NameKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            // Goes through LoadFromDict, so Name is read from the record and then passed through
            // GetString once more.
            LoadFromDict(_key, dict);
        }
        #endregion
    }
}
