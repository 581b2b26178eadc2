/*
 * Holds one data item with a single GameObject field, stored under the key passed to the
 * constructor. Reading the property returns the cached _Gameobject. Assigning a different object
 * also writes it to GDEDataManager under the item key and the "Gameobject" field name.
 * LoadFromDict fills the cache from a dictionary, then LoadFromSavedData assigns whatever
 * GDEDataManager returns, passing the cached value as the third argument. The reset methods
 * restore the stored default and read it back into the cache.
 */
using System;
using System.Collections.Generic;

namespace GameDataEditor
{
    public class GDEGameobjectDatasData : IGDEData
    {
        /// <summary>
        /// This is the field name used as the dictionary key and as the GDEDataManager field key;
        /// ShallowClone spells the same text as a literal.
        /// </summary>
        private static string GameobjectKey = "Gameobject";

        private UnityEngine.GameObject _Gameobject;

        public GDEGameobjectDatasData(string key)
            : base(key)
        {
            // Registration runs in the constructor, so each fresh GUID key that ShallowClone
            // creates is registered under this schema at once.
            GDEDataManager.RegisterItem(this.SchemaName(), key);
        }

        #region Properties

        public UnityEngine.GameObject Gameobject
        {
            get
            {
                return _Gameobject;
            }
            set
            {
                // An equal assignment makes no GDEDataManager call, so setting the same object
                // twice writes only once.
                if (_Gameobject != value)
                {
                    _Gameobject = value;
                    GDEDataManager.SetUnityObject<UnityEngine.GameObject>(_key, GameobjectKey, _Gameobject);
                }
            }
        }
        #endregion

        #region Methods

        public override Dictionary<string, object> SaveToDict()
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("_gdeSchema", "GameobjectDatas");
            dict.Merge(
                Gameobject.ToGDEDict (GameobjectKey)
            );
            return dict;
        }

        public override void UpdateCustomItems(bool rebuildKeyList)
        {
        }

        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;

            // With no dictionary, only the GDEDataManager lookup runs, and the cached field is
            // passed to it as the third argument.
            if (dict == null)
                LoadFromSavedData(dataKey);
            else
            {
                dict.TryGetGameObject(GameobjectKey, out _Gameobject);
                LoadFromSavedData(dataKey);
            }
        }

        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            _Gameobject = GDEDataManager.GetUnityObject<UnityEngine.GameObject>(_key, GameobjectKey, _Gameobject);
        }

        #region Cloning

        public GDEGameobjectDatasData ShallowClone()
        {
            string newKey = Guid.NewGuid().ToString();

            GDEGameobjectDatasData newData = new GDEGameobjectDatasData(newKey);
            Dictionary<string, object> curDict;
            GDEDataManager.Get(_key, out curDict);
            string backing_Gameobject;
            // The stored string form is copied to the new key before the property is set. This is
            // needed because the setter writes nothing when the source object is null: the new
            // item's field also starts null, so the comparison finds no change.
            curDict.TryGetString("Gameobject", out backing_Gameobject);
            GDEDataManager.SetString(newData.Key, "Gameobject", backing_Gameobject);
            newData.Gameobject = Gameobject;
            return newData;
        }

        public GDEGameobjectDatasData DeepClone()
        {
            // There are no nested custom fields here, so the deep clone is just the shallow clone.
            var newData = ShallowClone();
            return newData;
        }
        #endregion

        #region Reset methods
        public void Reset_Gameobject()
        {
            GDEDataManager.ResetToDefault(_key, GameobjectKey);
            Dictionary<string, object> curDict;
            GDEDataManager.Get(_key, out curDict);
            curDict.TryGetGameObject(GameobjectKey, out _Gameobject);
        }

        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, GameobjectKey);
            Dictionary<string, object> curDict;
            GDEDataManager.Get(_key, out curDict);
            LoadFromDict(_key, curDict);
        }
        #endregion
        #endregion
    }
}
