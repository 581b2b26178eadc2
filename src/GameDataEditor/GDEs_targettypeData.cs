/*
 * Holds a single bool, EXIT, and passes changes to GDEDataManager under this item's key; it loads,
 * saves, clones and resets it in the same way as the other data classes, with no nested items.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GameDataEditor
{
    public class GDEs_targettypeData : IGDEData
    {
        private static string EXITKey = "EXIT";
        
        /// <summary>
        /// Written directly by the load and reset methods, which skips the setter and its SetBool
        /// call.
        /// </summary>
        private bool _EXIT;
        
        public GDEs_targettypeData(string key) 
            : base(key)
        {
            GDEDataManager.RegisterItem(this.SchemaName(), key);
        }
        
        public bool EXIT
        {
            get
            {
                return _EXIT;
            }
            
            set
            {
                if(_EXIT != value)
                {
                    _EXIT = value;
                    GDEDataManager.SetBool(_key, EXITKey, _EXIT);
                }
            }
        }
        
        
        public override Dictionary<string, object> SaveToDict()
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            // Tags the dictionary with the schema name before the one field entry.
            dict.Add("_gdeSchema", "s_targettype");
            dict.Merge(true, EXIT.ToGDEDict(EXITKey));
            return dict;
        }
        
        /// <summary>
        /// Left empty because this schema holds no nested items to walk.
        /// </summary>
        public override void UpdateCustomItems(bool rebuildKeyList) 
        {
        }
        
        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict )
        {
            _key = dataKey;
            if(dict == null)
            {
                LoadFromSavedData(dataKey);
                return;
            }
            // The out parameter always assigns _EXIT; LoadFromSavedData then overrides it.
            dict.TryGetBool(EXITKey, out _EXIT);
            
            LoadFromSavedData(dataKey);
        }
        
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            _EXIT = GDEDataManager.GetBool(_key, EXITKey, _EXIT);
        }
        public GDEs_targettypeData ShallowClone()
        {
            string _classKey = System.Guid.NewGuid().ToString();
            // The new item's _EXIT starts false, so SetBool is called for the copy only when EXIT
            // is true.
            var f = new GDEs_targettypeData( _classKey)
            {
                EXIT = EXIT,
            };
            
            return f;
        }
        public GDEs_targettypeData DeepClone()
        {
            // The item holds only a bool, so the shallow copy is already complete.
            GDEs_targettypeData f = ShallowClone();
            
            return f;
        }
        
        public void Reset_EXIT()
        {
            GDEDataManager.ResetToDefault(_key, EXITKey);
            Dictionary<string,object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetBool(EXITKey, out _EXIT);
        }
        
        public void ResetAll()
        {
            // After the key is reset, the field is reloaded through LoadFromDict, which reads the
            // dictionary and then GDEDataManager's value.
            GDEDataManager.ResetToDefault(_key, EXITKey);
            Dictionary<string,object> dict;
            GDEDataManager.Get(_key, out dict);
            LoadFromDict(_key, dict);
        }
    }
}
