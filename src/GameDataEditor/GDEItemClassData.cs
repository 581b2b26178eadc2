//This is an auto-generated file. Please don't modify it!
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using GameDataEditor;

namespace GameDataEditor
{
    public class GDEItemClassData : IGDEData
    {
        /// <summary>
        /// Backing field for Dummy; LoadFromDict, LoadFromSavedData and Reset_Dummy write it
        /// directly, so those paths make no SetBool call.
        /// </summary>
        bool _Dummy;

        private static string DummyKey = "Dummy";

        public GDEItemClassData( string key)
            : base( key)
        {
            GDEDataManager.RegisterItem((this).SchemaName(), key);
        }

        public bool Dummy
        {
            get
            {
                return _Dummy;
            }
            set
            {
                // Only a changed value is stored, so assigning the current value makes no
                // GDEDataManager call.
                if(_Dummy != value)
                {
                    _Dummy = value;
                    GDEDataManager.SetBool(_key, DummyKey, _Dummy);
                }
            }
        }

        public override Dictionary<string, object> SaveToDict()
        {
            Dictionary<string, object> dict = new Dictionary<string, object>(){
                {"_gdeSchema","ItemClass"},
            };
            dict.Merge(true, ((Dummy).ToGDEDict( DummyKey)));
            return dict;
        }

        /// <summary>
        /// Left empty because this schema's only field is a bool, with no nested items to update.
        /// </summary>
        public override void UpdateCustomItems(bool rebuildKeyList = true)
        {
        }

        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict = null)
        {
            _key = dataKey;
            if (dict == null)
            {
                LoadFromSavedData(dataKey);
                return;
            }
            // The dictionary value is read first, then LoadFromSavedData passes it to GetBool and
            // keeps GetBool's result.
            dict.TryGetBool(DummyKey, out _Dummy);

            LoadFromSavedData(dataKey);
        }

        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            _Dummy = GDEDataManager.GetBool(_key, DummyKey, _Dummy);
        }

        public GDEItemClassData ShallowClone()
        {
            string randomKey = System.Guid.NewGuid().ToString();

            var data = new GDEItemClassData(randomKey);
            // Assigning through the property stores the value under the new key only if it differs
            // from the new instance's current _Dummy.
            data.Dummy = Dummy;
            return data;
        }

        public GDEItemClassData DeepClone()
        {
            // With only a bool to copy, the deep clone is the same as the shallow one.
            var data = ShallowClone();

            return data;
        }

        public void Reset_Dummy()
        {
            GDEDataManager.ResetToDefault(_key, DummyKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            // The reset value is read straight into the backing field, bypassing the setter, so it
            // is not written back through SetBool.
            dict.TryGetBool(DummyKey, out _Dummy);
        }

        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, DummyKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            LoadFromDict(_key, dict);
        }

    }

}
