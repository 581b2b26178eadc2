/*
 * Holds one enemy-queue record: lock and custom-position flags, turn numbers for the second wave,
 * the third wave and fog, a reward item, a list of positions and three lists of enemy items, all
 * kept in step with GDEDataManager under the key _key. Scalar and reward properties write through
 * whenever they change, while the four public lists are written only when the matching Set_ method
 * is called. LoadFromDict fills fields from a dictionary and then lets LoadFromSavedData re-read
 * each one from GDEDataManager. Clones are built under a fresh GUID key, and the Reset methods
 * restore stored defaults, cascading into the nested reward and enemy items.
 */
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;

namespace GameDataEditor
{
    public class GDEEnemyQueueData : IGDEData
    {
        /// <summary>
        /// These strings are the dictionary keys in SaveToDict and LoadFromDict and the field names
        /// in every GDEDataManager call, so changing one changes which stored entry all reads and
        /// writes touch.
        /// </summary>
        static string LockKey = "Lock";
        static string UseCustomPositionKey = "UseCustomPosition";
        static string Wave2TurnKey = "Wave2Turn";
        static string Wave3TurnKey = "Wave3Turn";
        static string CustomeFogTurnKey = "CustomeFogTurn";
        static string BattleRewardKey = "BattleReward";
        static string PosKey = "Pos";
        static string EnemysKey = "Enemys";
        static string Wave2Key = "Wave2";
        static string Wave3Key = "Wave3";
        /// <summary>
        /// Load and reset code assigns these backing fields directly, so those paths never go
        /// through a setter and make no write calls.
        /// </summary>
        bool _Lock;
        bool _UseCustomPosition;
        int _Wave2Turn;
        int _Wave3Turn;
        int _CustomeFogTurn;
        GDERewardData _BattleReward;
        /// <summary>
        /// Public list fields have no setter logic: replacing a list or editing its contents
        /// reaches GDEDataManager only through Set_Pos, Set_Enemys, Set_Wave2 or Set_Wave3.
        /// </summary>
        public List<Vector3> Pos;
        public List<GDEEnemyData> Enemys;
        public List<GDEEnemyData> Wave2;
        public List<GDEEnemyData> Wave3;
        /// <summary>
        /// Registers the key under this item's schema name; every field stays at its C# default
        /// (false, 0, null) until LoadFromDict or LoadFromSavedData runs.
        /// </summary>
        public GDEEnemyQueueData(string key) : base(key)
        {
            GDEDataManager.RegisterItem(this.SchemaName(), key);
        }
        public bool Lock
        {
            get { return this._Lock; }
            // Assigning the value the property already holds makes no call; only a change reaches
            // SetBool. The other setters in this class follow the same pattern.
            set
            {
                if (_Lock != value)
                {
                    _Lock = value;
                    GDEDataManager.SetBool(_key, LockKey, _Lock);
                }
            }
        }
        public bool UseCustomPosition
        {
            get { return this._UseCustomPosition; }
            set
            {
                if (_UseCustomPosition != value)
                {
                    _UseCustomPosition = value;
                    GDEDataManager.SetBool(_key, UseCustomPositionKey, _UseCustomPosition);
                }
            }
        }
        public int Wave2Turn
        {
            get { return this._Wave2Turn; }
            set
            {
                if (_Wave2Turn != value)
                {
                    _Wave2Turn = value;
                    GDEDataManager.SetInt(_key, Wave2TurnKey, _Wave2Turn);
                }
            }
        }
        public int Wave3Turn
        {
            get { return this._Wave3Turn; }
            set
            {
                if (_Wave3Turn != value)
                {
                    _Wave3Turn = value;
                    GDEDataManager.SetInt(_key, Wave3TurnKey, _Wave3Turn);
                }
            }
        }
        public int CustomeFogTurn
        {
            get { return this._CustomeFogTurn; }
            set
            {
                if (_CustomeFogTurn != value)
                {
                    _CustomeFogTurn = value;
                    GDEDataManager.SetInt(_key, CustomeFogTurnKey, _CustomeFogTurn);
                }
            }
        }
        public GDERewardData BattleReward
        {
            get { return this._BattleReward; }
            set
            {
                // Assigning the same reward item again skips SetCustom.
                if (_BattleReward != value)
                {
                    _BattleReward = value;
                    GDEDataManager.SetCustom<GDERewardData>(_key, BattleRewardKey, _BattleReward);
                }
            }
        }

        /// <summary>
        /// Call after replacing Pos or editing it in place; the list itself is handed to
        /// SetVector3List.
        /// </summary>
        public void Set_Pos()
        {
            GDEDataManager.SetVector3List(_key, PosKey, Pos);
        }


        public void Set_Enemys()
        {
            GDEDataManager.SetCustomList<GDEEnemyData>(_key, EnemysKey, Enemys);
        }


        public void Set_Wave2()
        {
            GDEDataManager.SetCustomList<GDEEnemyData>(_key, Wave2Key, Wave2);
        }


        public void Set_Wave3()
        {
            GDEDataManager.SetCustomList<GDEEnemyData>(_key, Wave3Key, Wave3);
        }
        public override Dictionary<string, object> SaveToDict()
        {
            var outDict = new Dictionary<string, object>();
            outDict.Add("_gdeSchema", "EnemyQueue");
            // Each field becomes its own entry through ToGDEDict under its key, and the results
            // are combined into outDict after the _gdeSchema tag.
            outDict.Merge(true, Lock.ToGDEDict(LockKey), UseCustomPosition.ToGDEDict(UseCustomPositionKey), Wave2Turn.ToGDEDict(Wave2TurnKey), Wave3Turn.ToGDEDict(Wave3TurnKey), CustomeFogTurn.ToGDEDict(CustomeFogTurnKey), Pos.ToGDEDict(PosKey), BattleReward.ToGDEDict(BattleRewardKey), Enemys.ToGDEDict(EnemysKey), Wave2.ToGDEDict(Wave2Key), Wave3.ToGDEDict(Wave3Key));
            return outDict;
        }
        /// <summary>
        /// Hands the reward and every enemy in the three lists to GDEDataManager.UpdateItem, then
        /// recurses into each so that its own nested items are updated as well. Null lists are
        /// skipped, but BattleReward must be non-null when this runs.
        /// </summary>
        public override void UpdateCustomItems(bool rebuildKeyList)
        {
            GDEDataManager.UpdateItem(BattleReward, rebuildKeyList);
            BattleReward.UpdateCustomItems(rebuildKeyList);
            if (Enemys != null)
            {
                for (int i = 0; i < Enemys.Count; i++)
                {
                    GDEDataManager.UpdateItem(Enemys[i], rebuildKeyList);
                    Enemys[i].UpdateCustomItems(rebuildKeyList);
                }
            }
            if (Wave2 != null)
            {
                for (int i = 0; i < Wave2.Count; i++)
                {
                    GDEDataManager.UpdateItem(Wave2[i], rebuildKeyList);
                    Wave2[i].UpdateCustomItems(rebuildKeyList);
                }
            }
            if (Wave3 != null)
            {
                for (int i = 0; i < Wave3.Count; i++)
                {
                    GDEDataManager.UpdateItem(Wave3[i], rebuildKeyList);
                    Wave3[i].UpdateCustomItems(rebuildKeyList);
                }
            }
        }
        /// <summary>
        /// With a null dict, only stored data is read. Otherwise the dictionary values are copied
        /// into the fields first, and LoadFromSavedData then re-reads each field, passing the value
        /// just taken from dict to the getter.
        /// </summary>
        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;
            if (dict == null)
            {
                LoadFromSavedData(dataKey);
            }
            else{
                dict.TryGetBool(LockKey, out _Lock);
                dict.TryGetBool(UseCustomPositionKey, out _UseCustomPosition);
                dict.TryGetInt(Wave2TurnKey, out _Wave2Turn);
                dict.TryGetInt(Wave3TurnKey, out _Wave3Turn);
                dict.TryGetInt(CustomeFogTurnKey, out _CustomeFogTurn);
                // In the dictionary the reward is a data key string; a new GDERewardData is built
                // around that key.
                string BattleReward_dataKey;
                dict.TryGetString(BattleRewardKey, out BattleReward_dataKey);
                _BattleReward = new GDERewardData(BattleReward_dataKey);
                dict.TryGetVector3List(PosKey, out Pos);
                dict.TryGetCustomList<GDEEnemyData>(EnemysKey, out Enemys);
                dict.TryGetCustomList<GDEEnemyData>(Wave2Key, out Wave2);
                dict.TryGetCustomList<GDEEnemyData>(Wave3Key, out Wave3);
                LoadFromSavedData(dataKey);
            }
        }
        /// <summary>
        /// Each GDEDataManager getter receives the field's current value as its last argument, and
        /// its result replaces the field. The steps that ran before this call therefore decide what
        /// that argument is.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            _Lock = GDEDataManager.GetBool(_key, LockKey, _Lock);
            _UseCustomPosition = GDEDataManager.GetBool(_key, UseCustomPositionKey, _UseCustomPosition);
            _Wave2Turn = GDEDataManager.GetInt(_key, Wave2TurnKey, _Wave2Turn);
            _Wave3Turn = GDEDataManager.GetInt(_key, Wave3TurnKey, _Wave3Turn);
            _CustomeFogTurn = GDEDataManager.GetInt(_key, CustomeFogTurnKey, _CustomeFogTurn);
            _BattleReward = GDEDataManager.GetCustom<GDERewardData>(_key, BattleRewardKey, _BattleReward);
            Pos = GDEDataManager.GetVector3List(_key, PosKey, Pos);
            Enemys = GDEDataManager.GetCustomList<GDEEnemyData>(_key, EnemysKey, Enemys);
            Wave2 = GDEDataManager.GetCustomList<GDEEnemyData>(_key, Wave2Key, Wave2);
            Wave3 = GDEDataManager.GetCustomList<GDEEnemyData>(_key, Wave3Key, Wave3);
        }
        /// <summary>
        /// The copy gets a new GUID key and is registered by the constructor. Its scalars go
        /// through the setters, which write only values that differ from the new instance's
        /// defaults, so false and 0 are not written. The clone shares the same BattleReward and
        /// enemy items, and only the list objects are new. All four lists must be non-null, because
        /// the List copy constructor throws ArgumentNullException on null.
        /// </summary>
        public GDEEnemyQueueData ShallowClone()
        {
            string newItemKey = System.Guid.NewGuid().ToString();
            GDEEnemyQueueData cloned = new GDEEnemyQueueData(newItemKey);
            cloned.Lock = this.Lock;
            cloned.UseCustomPosition = this.UseCustomPosition;
            cloned.Wave2Turn = this.Wave2Turn;
            cloned.Wave3Turn = this.Wave3Turn;
            cloned.CustomeFogTurn = this.CustomeFogTurn;
            cloned.BattleReward = this.BattleReward;
            // Each list copy is followed by its Set_ call, because assigning a public list field
            // writes nothing by itself.
            cloned.Pos = new List<Vector3>(this.Pos);
            cloned.Set_Pos();
            cloned.Enemys = new List<GDEEnemyData>(this.Enemys);
            cloned.Set_Enemys();
            cloned.Wave2 = new List<GDEEnemyData>(this.Wave2);
            cloned.Set_Wave2();
            cloned.Wave3 = new List<GDEEnemyData>(this.Wave3);
            cloned.Set_Wave3();
            return cloned;
        }
        /// <summary>
        /// Starts from ShallowClone, then swaps in a deep-cloned reward and lists of deep-cloned
        /// enemies, calling each Set_ method to write the new list. Pos keeps the shallow copy,
        /// which already holds separate values because Vector3 is a struct.
        /// </summary>
        public GDEEnemyQueueData DeepClone()
        {
            GDEEnemyQueueData cloned = ShallowClone();
            cloned.BattleReward = this.BattleReward.DeepClone();
            cloned.Enemys = new List<GDEEnemyData>();
            if (this.Enemys != null)
            {
                foreach (GDEEnemyData item in this.Enemys)
                {
                    cloned.Enemys.Add(item.DeepClone());
                }
            }
            cloned.Set_Enemys();
            cloned.Wave2 = new List<GDEEnemyData>();
            if (this.Wave2 != null)
            {
                foreach (GDEEnemyData item in this.Wave2)
                {
                    cloned.Wave2.Add(item.DeepClone());
                }
            }
            cloned.Set_Wave2();
            cloned.Wave3 = new List<GDEEnemyData>();
            if (this.Wave3 != null)
            {
                foreach (GDEEnemyData item in this.Wave3)
                {
                    cloned.Wave3.Add(item.DeepClone());
                }
            }
            cloned.Set_Wave3();
            return cloned;
        }
        /// <summary>
        /// Each Reset_ method has GDEDataManager restore the field's default for this key, fetches
        /// the item's dictionary and reads the field back into its backing field, so no setter
        /// write follows.
        /// </summary>
        public void Reset_Lock()
        {
            GDEDataManager.ResetToDefault(_key, LockKey);
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            _dict.TryGetBool(LockKey, out _Lock );
        }
        
        public void Reset_UseCustomPosition()
        {
            GDEDataManager.ResetToDefault(_key, UseCustomPositionKey);
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            _dict.TryGetBool(UseCustomPositionKey, out _UseCustomPosition );
        }
        
        public void Reset_Wave2Turn()
        {
            GDEDataManager.ResetToDefault(_key, Wave2TurnKey);
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            _dict.TryGetInt(Wave2TurnKey, out _Wave2Turn );
        }
        
        public void Reset_Wave3Turn()
        {
            GDEDataManager.ResetToDefault(_key, Wave3TurnKey);
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            _dict.TryGetInt(Wave3TurnKey, out _Wave3Turn );
        }
        
        public void Reset_CustomeFogTurn()
        {
            GDEDataManager.ResetToDefault(_key, CustomeFogTurnKey);
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            _dict.TryGetInt(CustomeFogTurnKey, out _CustomeFogTurn );
        }
        public void Reset_Pos()
        {
            GDEDataManager.ResetToDefault(_key, PosKey);
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            _dict.TryGetVector3List(PosKey, out Pos );
        }
        
        /// <summary>
        /// Builds a new GDERewardData from the data key after the reset, then resets that reward
        /// fully so its own fields also return to defaults.
        /// </summary>
        public void Reset_BattleReward()
        {
            GDEDataManager.ResetToDefault(_key, BattleRewardKey);
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            string BattleReward_dataKey;
            _dict.TryGetString(BattleRewardKey, out BattleReward_dataKey );
            _BattleReward = new GDERewardData(BattleReward_dataKey);
            BattleReward.ResetAll();
        }
        /// <summary>
        /// Reads the list from the reset dictionary and passes it as the last argument to
        /// GetCustomList, which supplies the final list. Every enemy in that list is then reset, so
        /// nested items also return to defaults.
        /// </summary>
        public void Reset_Enemys()
        {
            GDEDataManager.ResetToDefault(_key, EnemysKey);
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            _dict.TryGetCustomList<GDEEnemyData>(EnemysKey, out Enemys);
            Enemys = GDEDataManager.GetCustomList<GDEEnemyData>(_key, EnemysKey, Enemys);
            Enemys.ForEach(x => { x.ResetAll(); });
        }
        
        public void Reset_Wave2()
        {
            GDEDataManager.ResetToDefault(_key, Wave2Key);
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            _dict.TryGetCustomList<GDEEnemyData>(Wave2Key, out Wave2);
            Wave2 = GDEDataManager.GetCustomList<GDEEnemyData>(_key, Wave2Key, Wave2);
            Wave2.ForEach(x => { x.ResetAll(); });
        }
        
        public void Reset_Wave3()
        {
            GDEDataManager.ResetToDefault(_key, Wave3Key);
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            _dict.TryGetCustomList<GDEEnemyData>(Wave3Key, out Wave3);
            Wave3 = GDEDataManager.GetCustomList<GDEEnemyData>(_key, Wave3Key, Wave3);
            Wave3.ForEach(x => { x.ResetAll(); });
        }
        /// <summary>
        /// Resets all ten stored fields, runs the custom-field Reset_ methods so the reward and
        /// enemy items reset too, and finally reloads the item through LoadFromDict.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, EnemysKey);
            GDEDataManager.ResetToDefault(_key, PosKey);
            GDEDataManager.ResetToDefault(_key, BattleRewardKey);
            GDEDataManager.ResetToDefault(_key, LockKey);
            GDEDataManager.ResetToDefault(_key, UseCustomPositionKey);
            GDEDataManager.ResetToDefault(_key, Wave2Key);
            GDEDataManager.ResetToDefault(_key, Wave3Key);
            GDEDataManager.ResetToDefault(_key, Wave2TurnKey);
            GDEDataManager.ResetToDefault(_key, Wave3TurnKey);
            GDEDataManager.ResetToDefault(_key, CustomeFogTurnKey);
            Reset_BattleReward();
            Reset_Enemys();
            Reset_Wave2();
            Reset_Wave3();
            // With a non-null dictionary, LoadFromDict builds BattleReward and the lists again
            // from it, replacing the objects the Reset_ calls just created, and also re-reads
            // every scalar.
            Dictionary<string, object> _dict;
            GDEDataManager.Get(_key, out _dict);
            LoadFromDict(_key, _dict);
        }
    }
}
