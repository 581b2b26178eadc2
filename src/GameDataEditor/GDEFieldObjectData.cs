/*
 * Holds a field-object record: rare and monster flags, two integers and four GameObject
 * references, each kept in step with GDEDataManager under the item's key. Property setters write
 * through only on change. LoadFromDict copies dictionary values into the backing fields, then
 * LoadFromSavedData re-reads them from GDEDataManager for the same key. The item has no nested
 * data items, so UpdateCustomItems does nothing and DeepClone returns a shallow clone. The Reset
 * methods restore stored defaults and read them back from the item's dictionary.
 */
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;

namespace GameDataEditor
{
    public class GDEFieldObjectData : IGDEData
    {
        /// <summary>
        /// These strings serve both as dictionary keys and as GDEDataManager field names, so
        /// changing one changes which stored entry is read and written.
        /// </summary>
        static string RareKey = "Rare";
        static string MonsterKey = "Monster";
        static string GuardianEventKey = "GuardianEvent";
        static string LockPerKey = "LockPer";
        static string ObjectKey = "Object";
        static string Object2Key = "Object2";
        static string Object3Key = "Object3";
        static string Object4Key = "Object4";
        /// <summary>
        /// Load and reset code assigns these backing fields directly, bypassing the setters, so
        /// those paths make no write calls.
        /// </summary>
        bool _Rare;
        bool _Monster;
        int _GuardianEvent;
        int _LockPer;
        GameObject _Object;
        GameObject _Object2;
        GameObject _Object3;
        GameObject _Object4;
        /// <summary>
        /// Registers the key under this schema name; fields stay at false, 0 and null until a load
        /// runs.
        /// </summary>
        public GDEFieldObjectData(string key) : base(key)
        {
            GDEDataManager.RegisterItem(this.SchemaName(), key);
        }
        public bool Rare
        {
            get { return this._Rare; }
            // Assigning the current value does nothing; only a change reaches SetBool. The other
            // setters in this class follow the same pattern.
            set
            {
                if (_Rare != value)
                {
                    _Rare = value;
                    GDEDataManager.SetBool(_key, RareKey, _Rare);
                }
            }
        }
        public bool Monster
        {
            get { return this._Monster; }
            set
            {
                if (_Monster != value)
                {
                    _Monster = value;
                    GDEDataManager.SetBool(_key, MonsterKey, _Monster);
                }
            }
        }
        public int GuardianEvent
        {
            get { return this._GuardianEvent; }
            set
            {
                if (_GuardianEvent != value)
                {
                    _GuardianEvent = value;
                    GDEDataManager.SetInt(_key, GuardianEventKey, _GuardianEvent);
                }
            }
        }
        public int LockPer
        {
            get { return this._LockPer; }
            set
            {
                if (_LockPer != value)
                {
                    _LockPer = value;
                    GDEDataManager.SetInt(_key, LockPerKey, _LockPer);
                }
            }
        }
        public GameObject Object
        {
            get { return this._Object; }
            set
            {
                // GameObject changes go through SetUnityObject. The check uses
                // UnityEngine.Object's overloaded != operator.
                if (_Object != value)
                {
                    _Object = value;
                    GDEDataManager.SetUnityObject(_key, ObjectKey, _Object);
                }
            }
        }
        public GameObject Object2
        {
            get { return this._Object2; }
            set
            {
                if (_Object2 != value)
                {
                    _Object2 = value;
                    GDEDataManager.SetUnityObject(_key, Object2Key, _Object2);
                }
            }
        }
        public GameObject Object3
        {
            get { return this._Object3; }
            set
            {
                if (_Object3 != value)
                {
                    _Object3 = value;
                    GDEDataManager.SetUnityObject(_key, Object3Key, _Object3);
                }
            }
        }
        public GameObject Object4
        {
            get { return this._Object4; }
            set
            {
                if (_Object4 != value)
                {
                    _Object4 = value;
                    GDEDataManager.SetUnityObject(_key, Object4Key, _Object4);
                }
            }
        }
        /// <summary>
        /// Produces a _gdeSchema tag of FieldObject plus one entry per field from ToGDEDict, all
        /// combined into outDict.
        /// </summary>
        public override Dictionary<string, object> SaveToDict()
        {
            var outDict = new Dictionary<string, object>();
            outDict.Add("_gdeSchema", "FieldObject");
            outDict.Merge(true, Rare.ToGDEDict(RareKey), Monster.ToGDEDict(MonsterKey), GuardianEvent.ToGDEDict(GuardianEventKey), LockPer.ToGDEDict(LockPerKey), Object.ToGDEDict(ObjectKey), Object2.ToGDEDict(Object2Key), Object3.ToGDEDict(Object3Key), Object4.ToGDEDict(Object4Key));
            return outDict;
        }
        public override void UpdateCustomItems(bool rebuildKeyList)
        {
        }
        /// <summary>
        /// A null dict means only stored data is read. Otherwise dictionary values go into the
        /// backing fields first, and LoadFromSavedData re-reads each field, passing that value to
        /// the getter.
        /// </summary>
        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;
            if (dict == null)
            {
                LoadFromSavedData(dataKey);
            }
            else{
                dict.TryGetBool(RareKey, out _Rare);
                dict.TryGetBool(MonsterKey, out _Monster);
                dict.TryGetInt(GuardianEventKey, out _GuardianEvent);
                dict.TryGetInt(LockPerKey, out _LockPer);
                dict.TryGetGameObject(ObjectKey, out _Object);
                dict.TryGetGameObject(Object2Key, out _Object2);
                dict.TryGetGameObject(Object3Key, out _Object3);
                dict.TryGetGameObject(Object4Key, out _Object4);
                LoadFromSavedData(dataKey);
            }
        }
        /// <summary>
        /// Each getter's result replaces its field, with the field's current value passed in as the
        /// last argument.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            _Rare = GDEDataManager.GetBool(_key, RareKey, _Rare);
            _Monster = GDEDataManager.GetBool(_key, MonsterKey, _Monster);
            _GuardianEvent = GDEDataManager.GetInt(_key, GuardianEventKey, _GuardianEvent);
            _LockPer = GDEDataManager.GetInt(_key, LockPerKey, _LockPer);
            _Object = GDEDataManager.GetUnityObject<GameObject>(_key, ObjectKey, _Object);
            _Object2 = GDEDataManager.GetUnityObject<GameObject>(_key, Object2Key, _Object2);
            _Object3 = GDEDataManager.GetUnityObject<GameObject>(_key, Object3Key, _Object3);
            _Object4 = GDEDataManager.GetUnityObject<GameObject>(_key, Object4Key, _Object4);
        }
        /// <summary>
        /// Creates the copy under a new GUID key. Scalar setters write only values that differ from
        /// the clone's defaults, so false and 0 are not written. For each GameObject, the source's
        /// stored string entry is first copied to the clone's key with SetString. The setter then
        /// assigns the same reference and calls SetUnityObject only when that reference is
        /// non-null.
        /// </summary>
        public GDEFieldObjectData ShallowClone()
        {
            string newItemKey = System.Guid.NewGuid().ToString();
            GDEFieldObjectData cloned = new GDEFieldObjectData(newItemKey);
            cloned.Rare = this.Rare;
            cloned.Monster = this.Monster;
            cloned.GuardianEvent = this.GuardianEvent;
            cloned.LockPer = this.LockPer;
            // A single fetch of the source item's dictionary serves all four string lookups below.
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            string Object_key;
            _dict.TryGetString(ObjectKey, out Object_key );
            GDEDataManager.SetString(cloned.Key, ObjectKey, Object_key);
            cloned.Object = this.Object;
            string Object2_key;
            _dict.TryGetString(Object2Key, out Object2_key );
            GDEDataManager.SetString(cloned.Key, Object2Key, Object2_key);
            cloned.Object2 = this.Object2;
            string Object3_key;
            _dict.TryGetString(Object3Key, out Object3_key );
            GDEDataManager.SetString(cloned.Key, Object3Key, Object3_key);
            cloned.Object3 = this.Object3;
            string Object4_key;
            _dict.TryGetString(Object4Key, out Object4_key );
            GDEDataManager.SetString(cloned.Key, Object4Key, Object4_key);
            cloned.Object4 = this.Object4;
            return cloned;
        }
        /// <summary>
        /// GameObject references get no deeper copy, so this is the ShallowClone result unchanged.
        /// </summary>
        public GDEFieldObjectData DeepClone()
        {
            GDEFieldObjectData cloned = ShallowClone();
            return cloned;
        }
        /// <summary>
        /// Each Reset_ method restores the field's default in GDEDataManager, fetches the item
        /// dictionary and reads the field back into its backing field, bypassing the setter.
        /// </summary>
        public void Reset_Rare()
        {
            GDEDataManager.ResetToDefault(_key, RareKey);
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            _dict.TryGetBool(RareKey, out _Rare );
        }
        
        public void Reset_Monster()
        {
            GDEDataManager.ResetToDefault(_key, MonsterKey);
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            _dict.TryGetBool(MonsterKey, out _Monster );
        }
        
        public void Reset_GuardianEvent()
        {
            GDEDataManager.ResetToDefault(_key, GuardianEventKey);
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            _dict.TryGetInt(GuardianEventKey, out _GuardianEvent );
        }
        
        public void Reset_LockPer()
        {
            GDEDataManager.ResetToDefault(_key, LockPerKey);
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            _dict.TryGetInt(LockPerKey, out _LockPer );
        }
        /// <summary>
        /// GameObject fields are read back from the same dictionary with TryGetGameObject.
        /// </summary>
        public void Reset_Object()
        {
            GDEDataManager.ResetToDefault(_key, ObjectKey);
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            _dict.TryGetGameObject(ObjectKey, out _Object );
        }
        
        public void Reset_Object2()
        {
            GDEDataManager.ResetToDefault(_key, Object2Key);
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            _dict.TryGetGameObject(Object2Key, out _Object2 );
        }
        
        public void Reset_Object3()
        {
            GDEDataManager.ResetToDefault(_key, Object3Key);
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            _dict.TryGetGameObject(Object3Key, out _Object3 );
        }
        
        public void Reset_Object4()
        {
            GDEDataManager.ResetToDefault(_key, Object4Key);
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            _dict.TryGetGameObject(Object4Key, out _Object4 );
        }
        /// <summary>
        /// Resets all eight stored fields, then reloads them in one pass through LoadFromDict
        /// instead of calling each Reset_ method.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, ObjectKey);
            GDEDataManager.ResetToDefault(_key, GuardianEventKey);
            GDEDataManager.ResetToDefault(_key, RareKey);
            GDEDataManager.ResetToDefault(_key, LockPerKey);
            GDEDataManager.ResetToDefault(_key, Object2Key);
            GDEDataManager.ResetToDefault(_key, MonsterKey);
            GDEDataManager.ResetToDefault(_key, Object3Key);
            GDEDataManager.ResetToDefault(_key, Object4Key);
            // If Get yields a null dictionary, LoadFromDict falls back to LoadFromSavedData alone.
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            LoadFromDict(_key, _dict);
        }
    }
}
