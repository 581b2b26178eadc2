/*
 * Holds one item of the "Stage" schema as typed members and keeps GDEDataManager in step with
 * them, addressing every read and write by this item's key plus a fixed per-field string key. The
 * scalar, vector and GameObject properties call the matching GDEDataManager setter only when an
 * assignment changes the value. The five list fields are plain public fields whose changes reach
 * the manager only through their Set_ methods. LoadFromDict fills the backing fields from a
 * dictionary and then overlays what GDEDataManager returns through LoadFromSavedData, while
 * SaveToDict turns the in-memory values back into a dictionary tagged with the schema name. The
 * clone methods build a new item under a fresh GUID key, and the Reset methods ask the manager to
 * restore defaults, reread them and cascade into referenced items.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;
using GameDataEditor;


namespace GameDataEditor
{
	/// <summary>
	/// Subclass of IGDEData; the inherited _key identifies this item in every GDEDataManager call
	/// below and is reassigned by LoadFromDict and LoadFromSavedData.
	/// </summary>
	public class GDEStageData : IGDEData
	{
		/// <summary>
		/// Constructing an instance has a side effect: the key is registered with GDEDataManager
		/// under the name SchemaName() returns, so the GUID key made in ShallowClone is registered
		/// as soon as the clone exists.
		/// </summary>
		public GDEStageData(string key) : base(key)
		{
			GDEDataManager.RegisterItem(this.SchemaName(), key);
		}

		#region Primitives

        /// <summary>
        /// Each static key string names one field in the dictionaries that LoadFromDict reads and
        /// SaveToDict writes, and in every GDEDataManager call. The same string must be used
        /// wherever that field appears, or loads, saves and resets would address different entries.
        /// </summary>
        private static string CampKey = "Camp";
        private bool _Camp;
        public bool Camp
		{
			get{ return _Camp; }
			set { 
				// The backing field is updated before the manager call, so SetBool receives the
				// new value. Assigning the value the field already holds returns without any call.
				if (_Camp != value)
				{
					_Camp = value;
					 GDEDataManager.SetBool(_key, CampKey, _Camp);
				}
			}
		}

        private static string Cursed_NomalEnemyKey = "Cursed_NomalEnemy";
        private bool _Cursed_NomalEnemy;
        public bool Cursed_NomalEnemy
		{
			get{ return _Cursed_NomalEnemy; }
			set { 
				if (_Cursed_NomalEnemy != value)
				{
					_Cursed_NomalEnemy = value;
					 GDEDataManager.SetBool(_key, Cursed_NomalEnemyKey, _Cursed_NomalEnemy);
				}
			}
		}

        private static string Cursed_EventEnemyKey = "Cursed_EventEnemy";
        private bool _Cursed_EventEnemy;
        public bool Cursed_EventEnemy
		{
			get{ return _Cursed_EventEnemy; }
			set { 
				if (_Cursed_EventEnemy != value)
				{
					_Cursed_EventEnemy = value;
					 GDEDataManager.SetBool(_key, Cursed_EventEnemyKey, _Cursed_EventEnemy);
				}
			}
		}

        /// <summary>
        /// Integer fields follow the same pattern as the booleans and pass changed values to
        /// GDEDataManager.SetInt. No range is enforced here, so zero or negative values are stored
        /// as given.
        /// </summary>
        private static string EnemyNumKey = "EnemyNum";
        private int _EnemyNum;
        public int EnemyNum
		{
			get{ return _EnemyNum; }
			set { 
				if (_EnemyNum != value)
				{
					_EnemyNum = value;
					 GDEDataManager.SetInt(_key, EnemyNumKey, _EnemyNum);
				}
			}
		}

        private static string Event_SKey = "Event_S";
        private int _Event_S;
        public int Event_S
		{
			get{ return _Event_S; }
			set { 
				if (_Event_S != value)
				{
					_Event_S = value;
					 GDEDataManager.SetInt(_key, Event_SKey, _Event_S);
				}
			}
		}

        private static string Event_LKey = "Event_L";
        private int _Event_L;
        public int Event_L
		{
			get{ return _Event_L; }
			set { 
				if (_Event_L != value)
				{
					_Event_L = value;
					 GDEDataManager.SetInt(_key, Event_LKey, _Event_L);
				}
			}
		}

        private static string RareEvent_LKey = "RareEvent_L";
        private int _RareEvent_L;
        public int RareEvent_L
		{
			get{ return _RareEvent_L; }
			set { 
				if (_RareEvent_L != value)
				{
					_RareEvent_L = value;
					 GDEDataManager.SetInt(_key, RareEvent_LKey, _RareEvent_L);
				}
			}
		}

        private static string RareEvent_SKey = "RareEvent_S";
        private int _RareEvent_S;
        public int RareEvent_S
		{
			get{ return _RareEvent_S; }
			set { 
				if (_RareEvent_S != value)
				{
					_RareEvent_S = value;
					 GDEDataManager.SetInt(_key, RareEvent_SKey, _RareEvent_S);
				}
			}
		}

        private static string Event_EnemyNumKey = "Event_EnemyNum";
        private int _Event_EnemyNum;
        public int Event_EnemyNum
		{
			get{ return _Event_EnemyNum; }
			set { 
				if (_Event_EnemyNum != value)
				{
					_Event_EnemyNum = value;
					 GDEDataManager.SetInt(_key, Event_EnemyNumKey, _Event_EnemyNum);
				}
			}
		}

        private static string Event_LockPerKey = "Event_LockPer";
        private int _Event_LockPer;
        public int Event_LockPer
		{
			get{ return _Event_LockPer; }
			set { 
				if (_Event_LockPer != value)
				{
					_Event_LockPer = value;
					 GDEDataManager.SetInt(_key, Event_LockPerKey, _Event_LockPer);
				}
			}
		}

        private static string DefultFogTurnKey = "DefultFogTurn";
        private int _DefultFogTurn;
        public int DefultFogTurn
		{
			get{ return _DefultFogTurn; }
			set { 
				if (_DefultFogTurn != value)
				{
					_DefultFogTurn = value;
					 GDEDataManager.SetInt(_key, DefultFogTurnKey, _DefultFogTurn);
				}
			}
		}

        private static string BlockPerKey = "BlockPer";
        private float _BlockPer;
        public float BlockPer
		{
			get{ return _BlockPer; }
			set { 
				// Float comparison here is exact. Assigning 0.5f when the field already holds 0.5f
				// makes no call, while any difference at all, even in the last bit, calls
				// SetFloat.
				if (_BlockPer != value)
				{
					_BlockPer = value;
					 GDEDataManager.SetFloat(_key, BlockPerKey, _BlockPer);
				}
			}
		}

        private static string MapSizeKey = "MapSize";
        private Vector2 _MapSize;
        public Vector2 MapSize
		{
			get{ return _MapSize; }
			set { 
				// Unity's Vector2 inequality operator compares approximately. A change smaller
				// than Unity's tolerance therefore counts as equal and is neither stored in the
				// field nor passed to SetVector2.
				if (_MapSize != value)
				{
					_MapSize = value;
					 GDEDataManager.SetVector2(_key, MapSizeKey, _MapSize);
				}
			}
		}

        private static string Tile_IsoKey = "Tile_Iso";
        private GameObject _Tile_Iso;
        public GameObject Tile_Iso
		{
			get{ return _Tile_Iso; }
			set { 
				// UnityEngine.Object overloads !=, so a destroyed GameObject compares equal to
				// null. Assigning null while the field holds a destroyed object therefore makes no
				// SetUnityObject call.
				if (_Tile_Iso != value)
				{
					_Tile_Iso = value;
					 GDEDataManager.SetUnityObject<GameObject>(_key, Tile_IsoKey, _Tile_Iso);
				}
			}
		}

        private static string StageEffectKey = "StageEffect";
        private GameObject _StageEffect;
        public GameObject StageEffect
		{
			get{ return _StageEffect; }
			set { 
				if (_StageEffect != value)
				{
					_StageEffect = value;
					 GDEDataManager.SetUnityObject<GameObject>(_key, StageEffectKey, _StageEffect);
				}
			}
		}


        /// <summary>
        /// Referenced custom items are held as objects here, but LoadFromDict and the Reset methods
        /// read them from the dictionary as a key string and build a new instance from it.
        /// </summary>
        private static string BattleMapKey = "BattleMap";
        private GDEBattleMapsData _BattleMap;
        public GDEBattleMapsData BattleMap
		{
			get{ return _BattleMap; }
            set
            {
                // Only replacing the reference reaches SetCustom under BattleMapKey. Changing
                // fields of the existing BattleMap object does not pass through this setter.
                if (_BattleMap != value)
                {
                    _BattleMap = value;
                    GDEDataManager.SetCustom<GDEBattleMapsData>(_key, BattleMapKey, _BattleMap);
                }
            }
		}


        private static string FixedObjectKey = "FixedObject";
        private GDEFieldObjectData _FixedObject;
        public GDEFieldObjectData FixedObject
		{
			get{ return _FixedObject; }
            set
            {
                if (_FixedObject != value)
                {
                    _FixedObject = value;
                    GDEDataManager.SetCustom<GDEFieldObjectData>(_key, FixedObjectKey, _FixedObject);
                }
            }
		}


        private static string FieldEnemyKey = "FieldEnemy";
        /// <summary>
        /// List fields have no setter logic. Adding, removing or replacing elements changes only
        /// this object until Set_FieldEnemy is called to hand the current list to
        /// GDEDataManager.SetCustomList.
        /// </summary>
        public List<GDEEnemyQueueData> FieldEnemy;
        public void Set_FieldEnemy() {
            GDEDataManager.SetCustomList<GDEEnemyQueueData>(_key, FieldEnemyKey, FieldEnemy );
        }


        private static string EventObject_SKey = "EventObject_S";
        /// <summary>
        /// Same rule as FieldEnemy: call Set_EventObject_S after editing this list so the manager
        /// receives it.
        /// </summary>
        public List<GDEFieldObjectData> EventObject_S;
        public void Set_EventObject_S() {
            GDEDataManager.SetCustomList<GDEFieldObjectData>(_key, EventObject_SKey, EventObject_S );
        }


        private static string EventObject_LKey = "EventObject_L";
        /// <summary>
        /// Same rule as FieldEnemy: call Set_EventObject_L after editing this list so the manager
        /// receives it.
        /// </summary>
        public List<GDEFieldObjectData> EventObject_L;
        public void Set_EventObject_L() {
            GDEDataManager.SetCustomList<GDEFieldObjectData>(_key, EventObject_LKey, EventObject_L );
        }


        private static string EventEnemyKey = "EventEnemy";
        /// <summary>
        /// Same rule as FieldEnemy: call Set_EventEnemy after editing this list so the manager
        /// receives it.
        /// </summary>
        public List<GDEEnemyQueueData> EventEnemy;
        public void Set_EventEnemy() {
            GDEDataManager.SetCustomList<GDEEnemyQueueData>(_key, EventEnemyKey, EventEnemy );
        }


        private static string BossesKey = "Bosses";
        /// <summary>
        /// Same rule as FieldEnemy: call Set_Bosses after editing this list so the manager receives
        /// it.
        /// </summary>
        public List<GDEEnemyQueueData> Bosses;
        public void Set_Bosses() {
            GDEDataManager.SetCustomList<GDEEnemyQueueData>(_key, BossesKey, Bosses );
        }




		#endregion Primitives

		#region Serialization

        /// <summary>
        /// Builds a fresh dictionary from the in-memory values only, without consulting
        /// GDEDataManager. Direct edits to the public list fields are therefore included even if
        /// their Set_ method was never called.
        /// </summary>
        public override Dictionary<string, object> SaveToDict()
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            // Records the schema name "Stage" under the "_gdeSchema" entry, alongside the field
            // entries added below.
            dict.Add("_gdeSchema", "Stage");

            // Each field is converted by its ToGDEDict extension into an entry under its own key
            // and merged in. Every key is distinct, so the order of these merges does not decide
            // which value wins.
            dict.Merge(true, this.Camp.ToGDEDict(CampKey));
            dict.Merge(true, Cursed_NomalEnemy.ToGDEDict(Cursed_NomalEnemyKey));
            dict.Merge(true, Cursed_EventEnemy.ToGDEDict(Cursed_EventEnemyKey));
            dict.Merge(true, EnemyNum.ToGDEDict(EnemyNumKey));
            dict.Merge(true, Event_S.ToGDEDict(Event_SKey));
            dict.Merge(true, Event_L.ToGDEDict(Event_LKey));
            dict.Merge(true, RareEvent_L.ToGDEDict(RareEvent_LKey));
            dict.Merge(true, RareEvent_S.ToGDEDict(RareEvent_SKey));
            dict.Merge(true, Event_EnemyNum.ToGDEDict(Event_EnemyNumKey));
            dict.Merge(true, Event_LockPer.ToGDEDict(Event_LockPerKey));
            dict.Merge(true, DefultFogTurn.ToGDEDict(DefultFogTurnKey));
            dict.Merge(true, BlockPer.ToGDEDict(BlockPerKey));
            dict.Merge(true, MapSize.ToGDEDict(MapSizeKey));
            dict.Merge(true, Tile_Iso.ToGDEDict(Tile_IsoKey));
            dict.Merge(true, StageEffect.ToGDEDict(StageEffectKey));
            // The custom references and the list fields are converted by the same extension,
            // called on the object or list itself.
            dict.Merge(true, this.BattleMap.ToGDEDict(BattleMapKey));
            dict.Merge(true, FixedObject.ToGDEDict(FixedObjectKey));
            dict.Merge(true, FieldEnemy.ToGDEDict(FieldEnemyKey));
            dict.Merge(true, EventObject_S.ToGDEDict(EventObject_SKey));
            dict.Merge(true, EventObject_L.ToGDEDict(EventObject_LKey));
            dict.Merge(true, EventEnemy.ToGDEDict(EventEnemyKey));
            dict.Merge(true, Bosses.ToGDEDict(BossesKey));
            return dict;
        }

        /// <summary>
        /// Walks the custom items this stage references, depth first. Each referenced item is
        /// passed to GDEDataManager.UpdateItem and then asked to update its own custom items with
        /// the same rebuildKeyList flag, so the whole tree under this stage is visited. BattleMap
        /// and FixedObject are dereferenced directly, so both must be set before this is called.
        /// </summary>
        public override void UpdateCustomItems(bool rebuildKeyList)
        {
            GDEDataManager.UpdateItem(BattleMap, rebuildKeyList);
            BattleMap.UpdateCustomItems(rebuildKeyList);
            GDEDataManager.UpdateItem(FixedObject, rebuildKeyList);
            FixedObject.UpdateCustomItems(rebuildKeyList);
            // A null list is skipped and an empty list runs zero iterations. For a list of three
            // enemies, UpdateItem and UpdateCustomItems each run three times, once per element in
            // index order.
            if (FieldEnemy != null) {
                for (int i = 0; i < FieldEnemy.Count; i++) {
                    GDEDataManager.UpdateItem(FieldEnemy[i], rebuildKeyList);
                    FieldEnemy[i].UpdateCustomItems(rebuildKeyList);
                }
            }
            if (EventObject_S != null) {
                for (int i = 0; i < EventObject_S.Count; i++) {
                    GDEDataManager.UpdateItem(EventObject_S[i], rebuildKeyList);
                    EventObject_S[i].UpdateCustomItems(rebuildKeyList);
                }
            }
            if (EventObject_L != null) {
                for (int i = 0; i < EventObject_L.Count; i++) {
                    GDEDataManager.UpdateItem(EventObject_L[i], rebuildKeyList);
                    EventObject_L[i].UpdateCustomItems(rebuildKeyList);
                }
            }
            if (EventEnemy != null) {
                for (int i = 0; i < EventEnemy.Count; i++) {
                    GDEDataManager.UpdateItem(EventEnemy[i], rebuildKeyList);
                    EventEnemy[i].UpdateCustomItems(rebuildKeyList);
                }
            }
            if (Bosses != null) {
                for (int i = 0; i < Bosses.Count; i++) {
                    GDEDataManager.UpdateItem(Bosses[i], rebuildKeyList);
                    Bosses[i].UpdateCustomItems(rebuildKeyList);
                }
            }
        }

        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            // The key is set first because LoadFromSavedData and every later manager call address
            // the item through it.
            _key = dataKey;
            // With no dictionary, values come only from GDEDataManager, with the current field
            // values passed as the fallback arguments.
            if (dict == null)
            {
                LoadFromSavedData(dataKey);
            }
            else
            {
                // Values go straight into the backing fields, so the property setters and their
                // SetBool, SetInt and other manager calls are not triggered while loading.
                dict.TryGetBool(CampKey, out _Camp );
                dict.TryGetBool(Cursed_NomalEnemyKey, out _Cursed_NomalEnemy );
                dict.TryGetBool(Cursed_EventEnemyKey, out _Cursed_EventEnemy );
                dict.TryGetInt(EnemyNumKey, out _EnemyNum );
                dict.TryGetInt(Event_SKey, out _Event_S );
                dict.TryGetInt(Event_LKey, out _Event_L );
                dict.TryGetInt(RareEvent_LKey, out _RareEvent_L );
                dict.TryGetInt(RareEvent_SKey, out _RareEvent_S );
                dict.TryGetInt(Event_EnemyNumKey, out _Event_EnemyNum );
                dict.TryGetInt(Event_LockPerKey, out _Event_LockPer );
                dict.TryGetInt(DefultFogTurnKey, out _DefultFogTurn );
                dict.TryGetFloat(BlockPerKey, out _BlockPer );
                dict.TryGetVector2(MapSizeKey, out _MapSize );
                dict.TryGetGameObject(Tile_IsoKey, out _Tile_Iso );
                dict.TryGetGameObject(StageEffectKey, out _StageEffect );
                // The dictionary holds only the key string of the referenced battle map. A new
                // GDEBattleMapsData is constructed from that key rather than reusing an existing
                // object.
                string _BattleMapKey;
                dict.TryGetString(BattleMapKey, out _BattleMapKey);
                _BattleMap = new GDEBattleMapsData(_BattleMapKey);
                string _FixedObjectKey;
                dict.TryGetString(FixedObjectKey, out _FixedObjectKey);
                _FixedObject = new GDEFieldObjectData(_FixedObjectKey);
                // Lists are read directly into the public fields, replacing whatever lists they
                // held before.
                dict.TryGetCustomList<GDEEnemyQueueData>(FieldEnemyKey, out FieldEnemy);
                dict.TryGetCustomList<GDEFieldObjectData>(EventObject_SKey, out EventObject_S);
                dict.TryGetCustomList<GDEFieldObjectData>(EventObject_LKey, out EventObject_L);
                dict.TryGetCustomList<GDEEnemyQueueData>(EventEnemyKey, out EventEnemy);
                dict.TryGetCustomList<GDEEnemyQueueData>(BossesKey, out Bosses);
                // Loading from saved data afterwards lets values held by GDEDataManager override
                // the dictionary. Each dictionary value only serves as the fallback passed to the
                // Get calls.
                LoadFromSavedData(dataKey);
            }
        }

        /// <summary>
        /// Refreshes every field from GDEDataManager. Each field ends up holding what the Get call
        /// returns for its key, with the field's present value supplied as the third argument.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            _Camp = GDEDataManager.GetBool(_key, CampKey, _Camp );
            _Cursed_NomalEnemy = GDEDataManager.GetBool(_key, Cursed_NomalEnemyKey, _Cursed_NomalEnemy );
            _Cursed_EventEnemy = GDEDataManager.GetBool(_key, Cursed_EventEnemyKey, _Cursed_EventEnemy );
            _EnemyNum = GDEDataManager.GetInt(_key, EnemyNumKey, _EnemyNum );
            _Event_S = GDEDataManager.GetInt(_key, Event_SKey, _Event_S );
            _Event_L = GDEDataManager.GetInt(_key, Event_LKey, _Event_L );
            _RareEvent_L = GDEDataManager.GetInt(_key, RareEvent_LKey, _RareEvent_L );
            _RareEvent_S = GDEDataManager.GetInt(_key, RareEvent_SKey, _RareEvent_S );
            _Event_EnemyNum = GDEDataManager.GetInt(_key, Event_EnemyNumKey, _Event_EnemyNum );
            _Event_LockPer = GDEDataManager.GetInt(_key, Event_LockPerKey, _Event_LockPer );
            _DefultFogTurn = GDEDataManager.GetInt(_key, DefultFogTurnKey, _DefultFogTurn );
            _BlockPer = GDEDataManager.GetFloat(_key, BlockPerKey, _BlockPer );
            _MapSize = GDEDataManager.GetVector2(_key, MapSizeKey, _MapSize );
            _Tile_Iso = GDEDataManager.GetUnityObject<GameObject>(_key, Tile_IsoKey, _Tile_Iso);
            _StageEffect = GDEDataManager.GetUnityObject<GameObject>(_key, StageEffectKey, _StageEffect);
            // The custom references and the lists are assigned whatever objects GetCustom and
            // GetCustomList return, rather than being updated in place.
            _BattleMap = GDEDataManager.GetCustom<GDEBattleMapsData>(_key, BattleMapKey, _BattleMap );
            _FixedObject = GDEDataManager.GetCustom<GDEFieldObjectData>(_key, FixedObjectKey, _FixedObject );
            FieldEnemy = GDEDataManager.GetCustomList<GDEEnemyQueueData>(_key, FieldEnemyKey, FieldEnemy );
            EventObject_S = GDEDataManager.GetCustomList<GDEFieldObjectData>(_key, EventObject_SKey, EventObject_S );
            EventObject_L = GDEDataManager.GetCustomList<GDEFieldObjectData>(_key, EventObject_LKey, EventObject_L );
            EventEnemy = GDEDataManager.GetCustomList<GDEEnemyQueueData>(_key, EventEnemyKey, EventEnemy );
            Bosses = GDEDataManager.GetCustomList<GDEEnemyQueueData>(_key, BossesKey, Bosses );
        }

        #endregion Serialization

        #region Utility

        /// <summary>
        /// Creates a copy under a new GUID key, so it never shares a key with the original. The
        /// constructor registers that key with GDEDataManager.
        /// </summary>
        public GDEStageData ShallowClone() {
            string newKey = System.Guid.NewGuid().ToString();
            GDEStageData clone = new GDEStageData( newKey );
            // The clone's backing fields start at their type defaults and these assignments go
            // through the setters, so only values that differ from the default reach the manager.
            // For example, copying Camp false makes no SetBool call, while copying EnemyNum 5
            // calls SetInt with the clone's key.
            clone.Camp = this.Camp;
            clone.Cursed_NomalEnemy = this.Cursed_NomalEnemy;
            clone.Cursed_EventEnemy = this.Cursed_EventEnemy;
            clone.EnemyNum = this.EnemyNum;
            clone.Event_S = this.Event_S;
            clone.Event_L = this.Event_L;
            clone.RareEvent_L = this.RareEvent_L;
            clone.RareEvent_S = this.RareEvent_S;
            clone.Event_EnemyNum = this.Event_EnemyNum;
            clone.Event_LockPer = this.Event_LockPer;
            clone.DefultFogTurn = this.DefultFogTurn;
            clone.BlockPer = this.BlockPer;
            clone.MapSize = this.MapSize;
            // For the two GameObject fields, the string stored for each field in the original's
            // manager data is copied under the clone's key with SetString before the property is
            // assigned. The clone's stored entry then matches the original's, not just its
            // in-memory object.
            GDEDataManager.Get( _key, out Dictionary<string,object> oldData );
            oldData.TryGetString( Tile_IsoKey, out string Tile_Isokey);
            GDEDataManager.SetString( clone.Key, Tile_IsoKey, Tile_Isokey );
            clone.Tile_Iso = this.Tile_Iso;
            oldData.TryGetString( StageEffectKey, out string StageEffectkey);
            GDEDataManager.SetString( clone.Key, StageEffectKey, StageEffectkey );
            clone.StageEffect = this.StageEffect;
            // BattleMap and FixedObject are assigned by reference, so the clone and the original
            // share the same referenced objects until DeepClone replaces them.
            clone.BattleMap = this.BattleMap;
            clone.FixedObject = this.FixedObject;
            // Each list is copied into a new List, so adding or removing elements on one item does
            // not affect the other, though the elements themselves are shared. The List
            // constructor throws ArgumentNullException for a null source, so all five lists must
            // be non-null here. Each Set_ call then hands the clone's list to GDEDataManager.
            clone.FieldEnemy = new List<GDEEnemyQueueData>( this.FieldEnemy);
            clone.Set_FieldEnemy();
            clone.EventObject_S = new List<GDEFieldObjectData>( this.EventObject_S);
            clone.Set_EventObject_S();
            clone.EventObject_L = new List<GDEFieldObjectData>( this.EventObject_L);
            clone.Set_EventObject_L();
            clone.EventEnemy = new List<GDEEnemyQueueData>( this.EventEnemy);
            clone.Set_EventEnemy();
            clone.Bosses = new List<GDEEnemyQueueData>( this.Bosses);
            clone.Set_Bosses();
            return clone;
        }

        /// <summary>
        /// Starts from a shallow clone, then replaces the shared references with independent
        /// copies. BattleMap and FixedObject get their own DeepClone results, and every list
        /// element is deep-cloned into a new list, so editing a nested item of the clone leaves the
        /// original's items untouched.
        /// </summary>
        public GDEStageData DeepClone() {
            GDEStageData clone = ShallowClone();
            // Assigning through the property means SetCustom is called for the clone whenever the
            // copy compares unequal to the shared object set by ShallowClone.
            clone.BattleMap = this.BattleMap.DeepClone();
            clone.FixedObject = this.FixedObject.DeepClone();
            clone.FieldEnemy = new List<GDEEnemyQueueData>();
            if ( this.FieldEnemy != null ) {
                foreach( GDEEnemyQueueData item in this.FieldEnemy ) {
                    clone.FieldEnemy.Add( item.DeepClone() );
                }
            }
            // Calling Set_FieldEnemy again replaces the shallow list the manager received from
            // ShallowClone with this list of copied elements.
            clone.Set_FieldEnemy();
            clone.EventObject_S = new List<GDEFieldObjectData>();
            if ( this.EventObject_S != null ) {
                foreach( GDEFieldObjectData item in this.EventObject_S ) {
                    clone.EventObject_S.Add( item.DeepClone() );
                }
            }
            // As with FieldEnemy, this second Set_ call replaces the shallow copy the manager
            // already holds.
            clone.Set_EventObject_S();
            clone.EventObject_L = new List<GDEFieldObjectData>();
            if ( this.EventObject_L != null ) {
                foreach( GDEFieldObjectData item in this.EventObject_L ) {
                    clone.EventObject_L.Add( item.DeepClone() );
                }
            }
            clone.Set_EventObject_L();
            clone.EventEnemy = new List<GDEEnemyQueueData>();
            if ( this.EventEnemy != null ) {
                foreach( GDEEnemyQueueData item in this.EventEnemy ) {
                    clone.EventEnemy.Add( item.DeepClone() );
                }
            }
            clone.Set_EventEnemy();
            clone.Bosses = new List<GDEEnemyQueueData>();
            if ( this.Bosses != null ) {
                foreach( GDEEnemyQueueData item in this.Bosses ) {
                    clone.Bosses.Add( item.DeepClone() );
                }
            }
            clone.Set_Bosses();
            return clone;
        }

        /// <summary>
        /// Resets in two steps: GDEDataManager restores the default for this field, then the item's
        /// dictionary is fetched and the value is read into the backing field. Reading into the
        /// field bypasses the setter, so no SetBool call follows. Each scalar Reset method below
        /// repeats this pattern with its own reader.
        /// </summary>
        public void Reset_Camp() {
            GDEDataManager.ResetToDefault( _key, CampKey );
            GDEDataManager.Get( _key, out Dictionary<string,object> data );
            data.TryGetBool( CampKey, out _Camp );
        }

        public void Reset_Cursed_NomalEnemy() {
            GDEDataManager.ResetToDefault( _key, Cursed_NomalEnemyKey );
            GDEDataManager.Get( _key, out Dictionary<string,object> data );
            data.TryGetBool( Cursed_NomalEnemyKey, out _Cursed_NomalEnemy );
        }

        public void Reset_Cursed_EventEnemy() {
            GDEDataManager.ResetToDefault( _key, Cursed_EventEnemyKey );
            GDEDataManager.Get( _key, out Dictionary<string,object> data );
            data.TryGetBool( Cursed_EventEnemyKey, out _Cursed_EventEnemy );
        }

        public void Reset_EnemyNum() {
            GDEDataManager.ResetToDefault( _key, EnemyNumKey );
            GDEDataManager.Get( _key, out Dictionary<string,object> data );
            data.TryGetInt( EnemyNumKey, out _EnemyNum );
        }

        public void Reset_Event_S() {
            GDEDataManager.ResetToDefault( _key, Event_SKey );
            GDEDataManager.Get( _key, out Dictionary<string,object> data );
            data.TryGetInt( Event_SKey, out _Event_S );
        }

        public void Reset_Event_L() {
            GDEDataManager.ResetToDefault( _key, Event_LKey );
            GDEDataManager.Get( _key, out Dictionary<string,object> data );
            data.TryGetInt( Event_LKey, out _Event_L );
        }

        public void Reset_RareEvent_L() {
            GDEDataManager.ResetToDefault( _key, RareEvent_LKey );
            GDEDataManager.Get( _key, out Dictionary<string,object> data );
            data.TryGetInt( RareEvent_LKey, out _RareEvent_L );
        }

        public void Reset_RareEvent_S() {
            GDEDataManager.ResetToDefault( _key, RareEvent_SKey );
            GDEDataManager.Get( _key, out Dictionary<string,object> data );
            data.TryGetInt( RareEvent_SKey, out _RareEvent_S );
        }

        public void Reset_Event_EnemyNum() {
            GDEDataManager.ResetToDefault( _key, Event_EnemyNumKey );
            GDEDataManager.Get( _key, out Dictionary<string,object> data );
            data.TryGetInt( Event_EnemyNumKey, out _Event_EnemyNum );
        }

        public void Reset_Event_LockPer() {
            GDEDataManager.ResetToDefault( _key, Event_LockPerKey );
            GDEDataManager.Get( _key, out Dictionary<string,object> data );
            data.TryGetInt( Event_LockPerKey, out _Event_LockPer );
        }

        public void Reset_DefultFogTurn() {
            GDEDataManager.ResetToDefault( _key, DefultFogTurnKey );
            GDEDataManager.Get( _key, out Dictionary<string,object> data );
            data.TryGetInt( DefultFogTurnKey, out _DefultFogTurn );
        }

        public void Reset_BlockPer() {
            GDEDataManager.ResetToDefault( _key, BlockPerKey );
            GDEDataManager.Get( _key, out Dictionary<string,object> data );
            data.TryGetFloat( BlockPerKey, out _BlockPer );
        }

        public void Reset_MapSize() {
            GDEDataManager.ResetToDefault( _key, MapSizeKey );
            GDEDataManager.Get( _key, out Dictionary<string,object> data );
            data.TryGetVector2( MapSizeKey, out _MapSize );
        }

        /// <summary>
        /// GameObject fields are reread with TryGetGameObject, the same reader LoadFromDict uses
        /// for them.
        /// </summary>
        public void Reset_Tile_Iso() {
            GDEDataManager.ResetToDefault( _key, Tile_IsoKey );
            GDEDataManager.Get( _key, out Dictionary<string,object> data );
            data.TryGetGameObject( Tile_IsoKey, out _Tile_Iso );
        }

        public void Reset_StageEffect() {
            GDEDataManager.ResetToDefault( _key, StageEffectKey );
            GDEDataManager.Get( _key, out Dictionary<string,object> data );
            data.TryGetGameObject( StageEffectKey, out _StageEffect );
        }

        /// <summary>
        /// After the key string is restored to its default, a new GDEBattleMapsData is built from
        /// it and ResetAll runs on that object. The reset therefore cascades into the referenced
        /// battle map's own fields.
        /// </summary>
        public void Reset_BattleMap() {
            GDEDataManager.ResetToDefault( _key, BattleMapKey );
            GDEDataManager.Get( _key, out Dictionary<string,object> data );
            data.TryGetString( BattleMapKey, out string _BattleMapKey );
            _BattleMap = new GDEBattleMapsData(_BattleMapKey);
            this.BattleMap.ResetAll();
        }

        /// <summary>
        /// Same cascade for FixedObject: rebuild the object from the restored key string, then
        /// reset the referenced object itself.
        /// </summary>
        public void Reset_FixedObject() {
            GDEDataManager.ResetToDefault( _key, FixedObjectKey );
            GDEDataManager.Get( _key, out Dictionary<string,object> data );
            data.TryGetString( FixedObjectKey, out string _FixedObjectKey );
            _FixedObject = new GDEFieldObjectData(_FixedObjectKey);
            FixedObject.ResetAll();
        }

        /// <summary>
        /// The list is read from the item's dictionary and passed as the fallback to GetCustomList,
        /// whose result replaces it. ResetAll then runs on every element, so each referenced item
        /// is reset too; an empty list resets nothing further.
        /// </summary>
        public void Reset_FieldEnemy() {
            GDEDataManager.ResetToDefault( _key, FieldEnemyKey );
            GDEDataManager.Get( _key, out Dictionary<string,object> data );
            data.TryGetCustomList( FieldEnemyKey, out FieldEnemy );
            FieldEnemy = GDEDataManager.GetCustomList<GDEEnemyQueueData>( _key, FieldEnemyKey, FieldEnemy );
            FieldEnemy.ForEach( x => {x.ResetAll() ;});
        }

        /// <summary>
        /// Same sequence as Reset_FieldEnemy, cascading ResetAll into each referenced field object
        /// in EventObject_S.
        /// </summary>
        public void Reset_EventObject_S() {
            GDEDataManager.ResetToDefault( _key, EventObject_SKey );
            GDEDataManager.Get( _key, out Dictionary<string,object> data );
            data.TryGetCustomList( EventObject_SKey, out EventObject_S );
            EventObject_S = GDEDataManager.GetCustomList<GDEFieldObjectData>( _key, EventObject_SKey, EventObject_S );
            EventObject_S.ForEach( x => {x.ResetAll() ;});
        }

        /// <summary>
        /// Same sequence as Reset_FieldEnemy, cascading ResetAll into each referenced field object
        /// in EventObject_L.
        /// </summary>
        public void Reset_EventObject_L() {
            GDEDataManager.ResetToDefault( _key, EventObject_LKey );
            GDEDataManager.Get( _key, out Dictionary<string,object> data );
            data.TryGetCustomList( EventObject_LKey, out EventObject_L );
            EventObject_L = GDEDataManager.GetCustomList<GDEFieldObjectData>( _key, EventObject_LKey, EventObject_L );
            EventObject_L.ForEach( x => {x.ResetAll() ;});
        }

        /// <summary>
        /// Same sequence as Reset_FieldEnemy, cascading ResetAll into each referenced item in
        /// EventEnemy.
        /// </summary>
        public void Reset_EventEnemy() {
            GDEDataManager.ResetToDefault( _key, EventEnemyKey );
            GDEDataManager.Get( _key, out Dictionary<string,object> data );
            data.TryGetCustomList( EventEnemyKey, out EventEnemy );
            EventEnemy = GDEDataManager.GetCustomList<GDEEnemyQueueData>( _key, EventEnemyKey, EventEnemy );
            EventEnemy.ForEach( x => {x.ResetAll() ;});
        }

        /// <summary>
        /// Same sequence as Reset_FieldEnemy, cascading ResetAll into each referenced item in
        /// Bosses.
        /// </summary>
        public void Reset_Bosses() {
            GDEDataManager.ResetToDefault( _key, BossesKey );
            GDEDataManager.Get( _key, out Dictionary<string,object> data );
            data.TryGetCustomList( BossesKey, out Bosses );
            Bosses = GDEDataManager.GetCustomList<GDEEnemyQueueData>( _key, BossesKey, Bosses );
            Bosses.ForEach( x => {x.ResetAll() ;});
        }

        /// <summary>
        /// Resets all 22 field keys in GDEDataManager, then runs the seven Reset methods for the
        /// custom references and lists so the reset reaches each referenced item. Each of those
        /// methods also resets its own key before rebuilding.
        /// </summary>
        public void ResetAll() {
            GDEDataManager.ResetToDefault( _key, FieldEnemyKey );
            GDEDataManager.ResetToDefault( _key, MapSizeKey );
            GDEDataManager.ResetToDefault( _key, BlockPerKey );
            GDEDataManager.ResetToDefault( _key, EventObject_SKey );
            GDEDataManager.ResetToDefault( _key, EventObject_LKey );
            GDEDataManager.ResetToDefault( _key, EventEnemyKey );
            GDEDataManager.ResetToDefault( _key, EnemyNumKey );
            GDEDataManager.ResetToDefault( _key, Event_SKey );
            GDEDataManager.ResetToDefault( _key, Event_LKey );
            GDEDataManager.ResetToDefault( _key, BossesKey );
            GDEDataManager.ResetToDefault( _key, BattleMapKey );
            GDEDataManager.ResetToDefault( _key, RareEvent_LKey );
            GDEDataManager.ResetToDefault( _key, RareEvent_SKey );
            GDEDataManager.ResetToDefault( _key, Tile_IsoKey );
            GDEDataManager.ResetToDefault( _key, StageEffectKey );
            GDEDataManager.ResetToDefault( _key, Event_EnemyNumKey );
            GDEDataManager.ResetToDefault( _key, Event_LockPerKey );
            GDEDataManager.ResetToDefault( _key, CampKey );
            GDEDataManager.ResetToDefault( _key, DefultFogTurnKey );
            GDEDataManager.ResetToDefault( _key, Cursed_NomalEnemyKey );
            GDEDataManager.ResetToDefault( _key, Cursed_EventEnemyKey );
            GDEDataManager.ResetToDefault( _key, FixedObjectKey );
            Reset_BattleMap();
            Reset_FixedObject();
            Reset_FieldEnemy();
            Reset_EventObject_S();
            Reset_EventObject_L();
            Reset_EventEnemy();
            Reset_Bosses();
            // Reloading comes last, after every cascading reset. LoadFromDict refreshes all fields
            // from the reset data, builds new BattleMap and FixedObject instances from their
            // stored key strings, and then overlays LoadFromSavedData.
            GDEDataManager.Get( _key, out Dictionary<string,object> data );
            LoadFromDict( _key, data );
        }


        #endregion //Utility
    }
}
