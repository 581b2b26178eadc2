/*
 * Holds a single field-map record whose only value, a Unity GameObject named Map, is kept in step
 * with GDEDataManager under the item's key. The setter writes through on change, loading reads a
 * dictionary and then stored data, and cloning copies the stored string entry for Map before
 * assigning the same GameObject.
 */
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;

namespace GameDataEditor
{
    public class GDEFieldMapsData : IGDEData
    {
        static string MapKey = "Map";
        GameObject _Map;
        public GDEFieldMapsData(string key) : base(key)
        {
            GDEDataManager.RegisterItem(this.SchemaName(), key);
        }
        public GameObject Map
        {
            get { return this._Map; }
            set
            {
                if (_Map != value)
                {
                    _Map = value;
                    GDEDataManager.SetUnityObject(_key, MapKey, _Map);
                }
            }
        }
        public override Dictionary<string, object> SaveToDict()
        {
            var outDict = new Dictionary<string, object>();
            outDict.Add("_gdeSchema", "FieldMaps");
            outDict.Merge(true, Map.ToGDEDict(MapKey));
            return outDict;
        }
        /// <summary>
        /// Left empty because this item holds no nested data items.
        /// </summary>
        public override void UpdateCustomItems(bool rebuildKeyList)
        {
        }
        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;
            if (dict == null)
            {
                LoadFromSavedData(dataKey);
            }
            else{
                dict.TryGetGameObject(MapKey, out _Map);
                LoadFromSavedData(dataKey);
            }
        }
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            _Map = GDEDataManager.GetUnityObject<GameObject>(_key, MapKey, _Map);
        }
        /// <summary>
        /// Copies the source's stored string for Map to the new GUID key before the setter runs, so
        /// the clone's stored entry starts from the same value. The GameObject reference itself is
        /// shared, and the setter writes only when it is non-null.
        /// </summary>
        public GDEFieldMapsData ShallowClone()
        {
            string newItemKey = System.Guid.NewGuid().ToString();
            GDEFieldMapsData cloned = new GDEFieldMapsData(newItemKey);
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            string Map_key;
            _dict.TryGetString(MapKey, out Map_key );
            GDEDataManager.SetString(cloned.Key, MapKey, Map_key);
            cloned.Map = this.Map;
            return cloned;
        }
        /// <summary>
        /// No deeper copy is made of a GameObject reference, so this returns the ShallowClone
        /// result unchanged.
        /// </summary>
        public GDEFieldMapsData DeepClone()
        {
            GDEFieldMapsData cloned = ShallowClone();
            return cloned;
        }
        public void Reset_Map()
        {
            GDEDataManager.ResetToDefault(_key, MapKey);
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            _dict.TryGetGameObject(MapKey, out _Map );
        }
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, MapKey);
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            LoadFromDict(_key, _dict);
        }
    }
}
