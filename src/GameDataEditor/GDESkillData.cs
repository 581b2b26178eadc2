/*
 * Holds one Skill record of game data (flags, counters, text, Unity asset references, four nested
 * records and four lists) stored in GDEDataManager under the object's key, with the key strings as
 * field names. Property setters write through to GDEDataManager when the assigned value differs.
 * The list fields are plain public fields that reach storage only through their Set_ methods.
 * LoadFromDict fills the backing fields from a dictionary and then overlays saved values.
 * SaveToDict rebuilds a dictionary tagged with the Skill schema. The clone and reset methods
 * combine these steps to copy or restore a record.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// Default class for a GDEData object.
    /// </summary>
    public class GDESkillData : IGDEData
    {
        /// <summary>
        /// Constructor for a new object, assigning it to the named data key.
        /// </summary>
        /// <param name="key">String name of data key that the object represents.</param>
        public GDESkillData(string key)
            : base(key)
        {
            // Runs after the base constructor. The schema name comes from SchemaName for this
            // instance and is passed with the key to RegisterItem before any setter can write
            // under that key. This includes a record built with a fresh GUID key, as ShallowClone
            // does.
            GDEDataManager.RegisterItem(IGDEDataExtensions.SchemaName<GDESkillData>(this), key);
        }

        /// <summary>
        /// Static strings that name the properties in code and storage.
        /// </summary>
        private static string NODODKey = "NODOD";
        /// <summary>
        /// Each literal is the field name used in the dictionaries read by LoadFromDict and built
        /// by SaveToDict, and in every GDEDataManager call for this object. Changing one makes this
        /// class look up values under the new name, so values already stored under the old name are
        /// no longer read.
        /// </summary>
        private static string NotCountKey = "NotCount";
        private static string ViewBuffKey = "ViewBuff";
        private static string NotChuckKey = "NotChuck";
        private static string HealSkillKey = "HealSkill";
        private static string DisposableKey = "Disposable";
        private static string LockKey = "Lock";
        private static string NoDropKey = "NoDrop";
        private static string IgnoreTauntKey = "IgnoreTaunt";
        private static string ExceptKey = "Except";
        private static string NoBasicSkillKey = "NoBasicSkill";
        private static string BasicKey = "Basic";
        private static string TrackKey = "Track";
        private static string RareKey = "Rare";
        private static string EnemyPreviewKey = "EnemyPreview";
        private static string UnknownTargetKey = "UnknownTarget";
        private static string UseApKey = "UseAp";
        private static string AutoDeleteKey = "AutoDelete";
        private static string CountingKey = "Counting";
        private static string EnemySkillSpeedKey = "EnemySkillSpeed";
        private static string NameKey = "Name";
        private static string KeyIDKey = "KeyID";
        private static string DescriptionKey = "Description";
        private static string UserKey = "User";
        private static string LucyPartyDrawKey = "LucyPartyDraw";
        private static string PlusSkillViewKey = "PlusSkillView";
        private static string ParticleKey = "Particle";
        private static string Image_2Key = "Image_2";
        private static string Image_1Key = "Image_1";
        private static string Image_0Key = "Image_0";
        private static string TargetKey = "Target";
        private static string Effect_TargetKey = "Effect_Target";
        private static string Effect_SelfKey = "Effect_Self";
        private static string CategoryKey = "Category";
        private static string SkillExtendedKey = "SkillExtended";
        private static string SKillExtendedItemKey = "SKillExtendedItem";
        private static string PlusViewBuffListKey = "PlusViewBuffList";
        private static string PlusKeyWordsKey = "PlusKeyWords";

        /// <summary>
        /// Member variables.
        /// </summary>
        private bool _NODOD;
        /// <summary>
        /// Reads return the cached backing field without asking GDEDataManager; only the setter
        /// talks to storage. Every other bool, int and string property below follows the same
        /// pattern with its own key and the matching SetBool, SetInt or SetString call.
        /// </summary>
        public bool NODOD
        {
            get { return _NODOD; }
            set
            {
                // The write is skipped when the value is unchanged. On a fresh object _NODOD is
                // false, so assigning false makes no call, while assigning true stores true under
                // this object's _key and NODODKey.
                if(_NODOD != value)
                {
                    _NODOD = value;
                    GDEDataManager.SetBool(_key, NODODKey, _NODOD);
                }
            }
        }

        /// <summary>
        /// A public list with no setter logic. Adding, removing or replacing entries changes only
        /// this object in memory, and the change goes to GDEDataManager only when Set_SkillExtended
        /// is called.
        /// </summary>
        public System.Collections.Generic.List<string> SkillExtended;

        private bool _NotCount;
        public bool NotCount
        {
            get { return _NotCount; }
            set
            {
                if(_NotCount != value)
                {
                    _NotCount = value;
                    GDEDataManager.SetBool(_key, NotCountKey, _NotCount);
                }
            }
        }

        private bool _ViewBuff;
        public bool ViewBuff
        {
            get { return _ViewBuff; }
            set
            {
                if(_ViewBuff != value)
                {
                    _ViewBuff = value;
                    GDEDataManager.SetBool(_key, ViewBuffKey, _ViewBuff);
                }
            }
        }

        /// <summary>
        /// Nested extended-skill records, kept like SkillExtended: edits need Set_SKillExtendedItem
        /// to be stored. UpdateCustomItems and DeepClone walk this list item by item and skip it
        /// when it is null.
        /// </summary>
        public System.Collections.Generic.List<GDESkillExtendedData> SKillExtendedItem;

        private bool _NotChuck;
        public bool NotChuck
        {
            get { return _NotChuck; }
            set
            {
                if(_NotChuck != value)
                {
                    _NotChuck = value;
                    GDEDataManager.SetBool(_key, NotChuckKey, _NotChuck);
                }
            }
        }

        private bool _HealSkill;
        public bool HealSkill
        {
            get { return _HealSkill; }
            set
            {
                if(_HealSkill != value)
                {
                    _HealSkill = value;
                    GDEDataManager.SetBool(_key, HealSkillKey, _HealSkill);
                }
            }
        }

        private bool _Disposable;
        public bool Disposable
        {
            get { return _Disposable; }
            set
            {
                if(_Disposable != value)
                {
                    _Disposable = value;
                    GDEDataManager.SetBool(_key, DisposableKey, _Disposable);
                }
            }
        }

        /// <summary>
        /// Buff records stored as a custom list. Changes are persisted only through
        /// Set_PlusViewBuffList. Reset_PlusViewBuffList calls ResetAll on each entry after
        /// reloading the list.
        /// </summary>
        public System.Collections.Generic.List<GDEBuffData> PlusViewBuffList;

        private bool _Lock;
        public bool Lock
        {
            get { return _Lock; }
            set
            {
                if(_Lock != value)
                {
                    _Lock = value;
                    GDEDataManager.SetBool(_key, LockKey, _Lock);
                }
            }
        }

        private bool _NoDrop;
        public bool NoDrop
        {
            get { return _NoDrop; }
            set
            {
                if(_NoDrop != value)
                {
                    _NoDrop = value;
                    GDEDataManager.SetBool(_key, NoDropKey, _NoDrop);
                }
            }
        }

        private bool _IgnoreTaunt;
        public bool IgnoreTaunt
        {
            get { return _IgnoreTaunt; }
            set
            {
                if(_IgnoreTaunt != value)
                {
                    _IgnoreTaunt = value;
                    GDEDataManager.SetBool(_key, IgnoreTauntKey, _IgnoreTaunt);
                }
            }
        }

        private UnityEngine.GameObject _Particle;
        /// <summary>
        /// Holds a GameObject reference handed to GDEDataManager through SetUnityObject. The stored
        /// dictionary entry under this key is read back as a string in ShallowClone and copied to
        /// the clone.
        /// </summary>
        public UnityEngine.GameObject Particle
        {
            get { return _Particle; }
            set
            {
                // For Unity objects this != is UnityEngine.Object's overloaded operator. A
                // destroyed object therefore compares equal to null, and assigning null over it
                // makes no write.
                if(_Particle != value)
                {
                    _Particle = value;
                    GDEDataManager.SetUnityObject<UnityEngine.GameObject>(_key, ParticleKey, _Particle);
                }
            }
        }

        private UnityEngine.Sprite _Image_2;
        /// <summary>
        /// The three sprite properties follow the same pattern as Particle, with Sprite as the type
        /// parameter. SaveToDict, LoadFromDict and ShallowClone handle them in the order 2, 1, 0.
        /// </summary>
        public UnityEngine.Sprite Image_2
        {
            get { return _Image_2; }
            set
            {
                if(_Image_2 != value)
                {
                    _Image_2 = value;
                    GDEDataManager.SetUnityObject<UnityEngine.Sprite>(_key, Image_2Key, _Image_2);
                }
            }
        }

        private UnityEngine.Sprite _Image_1;
        public UnityEngine.Sprite Image_1
        {
            get { return _Image_1; }
            set
            {
                if(_Image_1 != value)
                {
                    _Image_1 = value;
                    GDEDataManager.SetUnityObject<UnityEngine.Sprite>(_key, Image_1Key, _Image_1);
                }
            }
        }

        private UnityEngine.Sprite _Image_0;
        public UnityEngine.Sprite Image_0
        {
            get { return _Image_0; }
            set
            {
                if(_Image_0 != value)
                {
                    _Image_0 = value;
                    GDEDataManager.SetUnityObject<UnityEngine.Sprite>(_key, Image_0Key, _Image_0);
                }
            }
        }

        private GDEs_targettypeData _Target;
        /// <summary>
        /// A nested record held by reference: SetCustom receives the object itself. LoadFromDict
        /// rebuilds it from a stored key string rather than copying field values. Skills that hold
        /// the same instance, as those made by ShallowClone do, share its state.
        /// </summary>
        public GDEs_targettypeData Target
        {
            get { return _Target; }
            set
            {
                // When != reports the held instance as unchanged, no write happens. Changes made
                // inside that record are therefore not stored through this property.
                if(_Target != value)
                {
                    _Target = value;
                    GDEDataManager.SetCustom<GDEs_targettypeData>(_key, TargetKey, _Target);
                }
            }
        }

        private GDESkillEffectData _Effect_Target;
        /// <summary>
        /// Effect_Target and Effect_Self share the GDESkillEffectData type but are stored under
        /// separate keys. They can point at different records or, after a shallow assignment, at
        /// the same one.
        /// </summary>
        public GDESkillEffectData Effect_Target
        {
            get { return _Effect_Target; }
            set
            {
                if(_Effect_Target != value)
                {
                    _Effect_Target = value;
                    GDEDataManager.SetCustom<GDESkillEffectData>(_key, Effect_TargetKey, _Effect_Target);
                }
            }
        }

        private GDESkillEffectData _Effect_Self;
        public GDESkillEffectData Effect_Self
        {
            get { return _Effect_Self; }
            set
            {
                if(_Effect_Self != value)
                {
                    _Effect_Self = value;
                    GDEDataManager.SetCustom<GDESkillEffectData>(_key, Effect_SelfKey, _Effect_Self);
                }
            }
        }

        private string _Name;
        /// <summary>
        /// For strings != compares contents, so assigning an equal string built elsewhere makes no
        /// write. Assigning null over a non-null value does write, passing null to SetString.
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set
            {
                if(_Name != value)
                {
                    _Name = value;
                    GDEDataManager.SetString(_key, NameKey, _Name);
                }
            }
        }

        private GDESkillCategoryData _Category;
        public GDESkillCategoryData Category
        {
            get { return _Category; }
            set
            {
                if(_Category != value)
                {
                    _Category = value;
                    GDEDataManager.SetCustom<GDESkillCategoryData>(_key, CategoryKey, _Category);
                }
            }
        }

        private string _KeyID;
        public string KeyID
        {
            get { return _KeyID; }
            set
            {
                if(_KeyID != value)
                {
                    _KeyID = value;
                    GDEDataManager.SetString(_key, KeyIDKey, _KeyID);
                }
            }
        }

        private string _Description;
        public string Description
        {
            get { return _Description; }
            set
            {
                if(_Description != value)
                {
                    _Description = value;
                    GDEDataManager.SetString(_key, DescriptionKey, _Description);
                }
            }
        }

        private int _AutoDelete;
        /// <summary>
        /// A plain int with no range check. Any value, negative included, is cached and passed to
        /// SetInt.
        /// </summary>
        public int AutoDelete
        {
            get { return _AutoDelete; }
            set
            {
                if(_AutoDelete != value)
                {
                    _AutoDelete = value;
                    GDEDataManager.SetInt(_key, AutoDeleteKey, _AutoDelete);
                }
            }
        }

        private string _User;
        public string User
        {
            get { return _User; }
            set
            {
                if(_User != value)
                {
                    _User = value;
                    GDEDataManager.SetString(_key, UserKey, _User);
                }
            }
        }

        private bool _Except;
        public bool Except
        {
            get { return _Except; }
            set
            {
                if(_Except != value)
                {
                    _Except = value;
                    GDEDataManager.SetBool(_key, ExceptKey, _Except);
                }
            }
        }

        private bool _NoBasicSkill;
        public bool NoBasicSkill
        {
            get { return _NoBasicSkill; }
            set
            {
                if(_NoBasicSkill != value)
                {
                    _NoBasicSkill = value;
                    GDEDataManager.SetBool(_key, NoBasicSkillKey, _NoBasicSkill);
                }
            }
        }

        private bool _Basic;
        public bool Basic
        {
            get { return _Basic; }
            set
            {
                if(_Basic != value)
                {
                    _Basic = value;
                    GDEDataManager.SetBool(_key, BasicKey, _Basic);
                }
            }
        }

        /// <summary>
        /// Keyword records stored as a custom list and persisted through Set_PlusKeyWords.
        /// DeepClone gives the copy new keyword records rather than shared ones.
        /// </summary>
        public System.Collections.Generic.List<GDESkillKeywordData> PlusKeyWords;

        private int _Counting;
        public int Counting
        {
            get { return _Counting; }
            set
            {
                if(_Counting != value)
                {
                    _Counting = value;
                    GDEDataManager.SetInt(_key, CountingKey, _Counting);
                }
            }
        }

        private bool _Track;
        public bool Track
        {
            get { return _Track; }
            set
            {
                if(_Track != value)
                {
                    _Track = value;
                    GDEDataManager.SetBool(_key, TrackKey, _Track);
                }
            }
        }

        private bool _Rare;
        public bool Rare
        {
            get { return _Rare; }
            set
            {
                if(_Rare != value)
                {
                    _Rare = value;
                    GDEDataManager.SetBool(_key, RareKey, _Rare);
                }
            }
        }

        private string _LucyPartyDraw;
        public string LucyPartyDraw
        {
            get { return _LucyPartyDraw; }
            set
            {
                if(_LucyPartyDraw != value)
                {
                    _LucyPartyDraw = value;
                    GDEDataManager.SetString(_key, LucyPartyDrawKey, _LucyPartyDraw);
                }
            }
        }

        private bool _EnemyPreview;
        public bool EnemyPreview
        {
            get { return _EnemyPreview; }
            set
            {
                if(_EnemyPreview != value)
                {
                    _EnemyPreview = value;
                    GDEDataManager.SetBool(_key, EnemyPreviewKey, _EnemyPreview);
                }
            }
        }

        private string _PlusSkillView;
        public string PlusSkillView
        {
            get { return _PlusSkillView; }
            set
            {
                if(_PlusSkillView != value)
                {
                    _PlusSkillView = value;
                    GDEDataManager.SetString(_key, PlusSkillViewKey, _PlusSkillView);
                }
            }
        }

        private int _EnemySkillSpeed;
        public int EnemySkillSpeed
        {
            get { return _EnemySkillSpeed; }
            set
            {
                if(_EnemySkillSpeed != value)
                {
                    _EnemySkillSpeed = value;
                    GDEDataManager.SetInt(_key, EnemySkillSpeedKey, _EnemySkillSpeed);
                }
            }
        }

        private bool _UnknownTarget;
        public bool UnknownTarget
        {
            get { return _UnknownTarget; }
            set
            {
                if(_UnknownTarget != value)
                {
                    _UnknownTarget = value;
                    GDEDataManager.SetBool(_key, UnknownTargetKey, _UnknownTarget);
                }
            }
        }

        private int _UseAp;
        /// <summary>
        /// Like the other ints, UseAp is read in LoadFromDict with TryGetInt and restored by
        /// Reset_UseAp. No bounds are applied anywhere in this class.
        /// </summary>
        public int UseAp
        {
            get { return _UseAp; }
            set
            {
                if(_UseAp != value)
                {
                    _UseAp = value;
                    GDEDataManager.SetInt(_key, UseApKey, _UseAp);
                }
            }
        }

        /// <summary>
        /// Wrappers for proper saving of mutable items.
        /// </summary>
        public void Set_SkillExtended()
        {
            // Passes the current list object to SetStringList under this key. Call it after
            // changing SkillExtended in place or assigning a new list, because the field itself
            // never writes.
            GDEDataManager.SetStringList(_key, SkillExtendedKey, SkillExtended);
        }

        public void Set_SKillExtendedItem()
        {
            // Same as Set_SkillExtended, for the extended-item records. ShallowClone and DeepClone
            // call it after building the clone's list, so the clone's stored data matches its
            // field.
            GDEDataManager.SetCustomList<GDESkillExtendedData>(_key, SKillExtendedItemKey, SKillExtendedItem);
        }

        public void Set_PlusViewBuffList()
        {
            // Stores the buff list; needed after any edit to PlusViewBuffList.
            GDEDataManager.SetCustomList<GDEBuffData>(_key, PlusViewBuffListKey, PlusViewBuffList);
        }

        public void Set_PlusKeyWords()
        {
            // Stores the keyword list; needed after any edit to PlusKeyWords.
            GDEDataManager.SetCustomList<GDESkillKeywordData>(_key, PlusKeyWordsKey, PlusKeyWords);
        }

        // Save to dictionary

        /// <summary>
        /// Save the object into a dictionary
        /// </summary>
        public override Dictionary<string, System.Object> SaveToDict()
        {
            // Builds a fresh dictionary from the current in-memory values, not from what
            // GDEDataManager holds. A list edited without its Set_ call therefore still appears
            // here with its edits.
            Dictionary<string, object> dict = new Dictionary<string, object>();
            
            // The schema tag goes in first so the dictionary names its record type. LoadFromDict
            // does not read this entry back.
            dict.Add ("_gdeSchema", "Skill");

            // Each value is turned into a dictionary under its own key by the ToGDEDict extension
            // for its type, then merged into dict.
            dict.Merge(true, NODOD.ToGDEDict(NODODKey));
            dict.Merge(true, NotCount.ToGDEDict(NotCountKey));
            dict.Merge(true, ViewBuff.ToGDEDict(ViewBuffKey));
            dict.Merge(true, NotChuck.ToGDEDict(NotChuckKey));
            dict.Merge(true, HealSkill.ToGDEDict(HealSkillKey));
            dict.Merge(true, Disposable.ToGDEDict(DisposableKey));
            dict.Merge(true, Lock.ToGDEDict(LockKey));
            dict.Merge(true, NoDrop.ToGDEDict(NoDropKey));
            dict.Merge(true, IgnoreTaunt.ToGDEDict(IgnoreTauntKey));
            // Unity asset references go through the same ToGDEDict call as the scalars.
            // LoadFromDict, by contrast, reads them back with the GameObject- and Sprite-specific
            // getters.
            dict.Merge(true, Particle.ToGDEDict(ParticleKey));
            dict.Merge(true, Image_2.ToGDEDict(Image_2Key));
            dict.Merge(true, Image_1.ToGDEDict(Image_1Key));
            dict.Merge(true, Image_0.ToGDEDict(Image_0Key));
            dict.Merge(true, Name.ToGDEDict(NameKey));
            dict.Merge(true, KeyID.ToGDEDict(KeyIDKey));
            dict.Merge(true, Description.ToGDEDict(DescriptionKey));
            // SkillExtended is saved among the scalar values with the non-generic ToGDEDict, while
            // the three custom lists below use the generic form.
            dict.Merge(true, SkillExtended.ToGDEDict(SkillExtendedKey));
            dict.Merge(true, AutoDelete.ToGDEDict(AutoDeleteKey));
            dict.Merge(true, User.ToGDEDict(UserKey));
            dict.Merge(true, Except.ToGDEDict(ExceptKey));
            dict.Merge(true, NoBasicSkill.ToGDEDict(NoBasicSkillKey));
            dict.Merge(true, Basic.ToGDEDict(BasicKey));
            dict.Merge(true, Counting.ToGDEDict(CountingKey));
            dict.Merge(true, Track.ToGDEDict(TrackKey));
            dict.Merge(true, Rare.ToGDEDict(RareKey));
            dict.Merge(true, LucyPartyDraw.ToGDEDict(LucyPartyDrawKey));
            dict.Merge(true, EnemyPreview.ToGDEDict(EnemyPreviewKey));
            dict.Merge(true, PlusSkillView.ToGDEDict(PlusSkillViewKey));
            dict.Merge(true, EnemySkillSpeed.ToGDEDict(EnemySkillSpeedKey));
            dict.Merge(true, UnknownTarget.ToGDEDict(UnknownTargetKey));
            dict.Merge(true, UseAp.ToGDEDict(UseApKey));
        
            // CustomIList
            dict.Merge(true, Target.ToGDEDict<GDEs_targettypeData>(TargetKey));
            // Nested records use the generic ToGDEDict, given their record type and the key this
            // skill stores them under.
            dict.Merge(true, Effect_Target.ToGDEDict<GDESkillEffectData>(Effect_TargetKey));
            dict.Merge(true, Effect_Self.ToGDEDict<GDESkillEffectData>(Effect_SelfKey));
            dict.Merge(true, Category.ToGDEDict<GDESkillCategoryData>(CategoryKey));
            // CustomCollection
            dict.Merge(true, SKillExtendedItem.ToGDEDict<GDESkillExtendedData>(SKillExtendedItemKey));
            dict.Merge(true, PlusViewBuffList.ToGDEDict<GDEBuffData>(PlusViewBuffListKey));
            dict.Merge(true, PlusKeyWords.ToGDEDict<GDESkillKeywordData>(PlusKeyWordsKey));
        
            // The returned dictionary is new on each call, and this method itself makes no
            // GDEDataManager call.
            return dict;
        }

        /// <summary>
        /// Update any defined, non-default class objects and resave to dictionary.
        /// </summary>
        public override void UpdateCustomItems(bool rebuildKeyList)
        {
            // Each nested record is first passed to UpdateItem and then asked to update its own
            // nested records, so the walk goes depth first with the same rebuildKeyList flag. The
            // four single records are used without a null check and must be set before this runs.
            GDEDataManager.UpdateItem(Target, rebuildKeyList);
            Target.UpdateCustomItems(rebuildKeyList);
            GDEDataManager.UpdateItem(Effect_Target, rebuildKeyList);
            Effect_Target.UpdateCustomItems(rebuildKeyList);
            GDEDataManager.UpdateItem(Effect_Self, rebuildKeyList);
            Effect_Self.UpdateCustomItems(rebuildKeyList);
            GDEDataManager.UpdateItem(Category, rebuildKeyList);
            Category.UpdateCustomItems(rebuildKeyList);
        
            // Unlike the single records, the lists are checked for null. A null or empty list adds
            // nothing to the walk.
            if (SKillExtendedItem != null)
            {
                // Index loop in list order. Items are updated in place, and the list itself is not
                // stored again here.
                for (int i = 0; i < SKillExtendedItem.Count; i++)
                {
                    GDEDataManager.UpdateItem(SKillExtendedItem[i], rebuildKeyList);
                    SKillExtendedItem[i].UpdateCustomItems(rebuildKeyList);
                }
            }
            // Same null-checked walk over the buff records.
            if (PlusViewBuffList != null)
            {
                for (int i = 0; i < PlusViewBuffList.Count; i++)
                {
                    GDEDataManager.UpdateItem(PlusViewBuffList[i], rebuildKeyList);
                    PlusViewBuffList[i].UpdateCustomItems(rebuildKeyList);
                }
            }
            if (PlusKeyWords != null)
            {
                for (int i = 0; i < PlusKeyWords.Count; i++)
                {
                    GDEDataManager.UpdateItem(PlusKeyWords[i], rebuildKeyList);
                    PlusKeyWords[i].UpdateCustomItems(rebuildKeyList);
                }
            }
        }

        // Load from dictionary

        /// <summary>
        /// Load the data from dictionary or from save.
        /// </summary>
        public override void LoadFromDict(string dataKey, Dictionary<string, System.Object> dict)
        {
            // The key is taken first so that LoadFromSavedData and any later setter use dataKey,
            // whichever branch runs.
            _key = dataKey;
            // With no dictionary there is nothing to read first. The fields keep what they already
            // hold (false, zero or null on a new object), and LoadFromSavedData passes those
            // values along.
            if (dict == null)
            {
                LoadFromSavedData(dataKey);
            }
            else
            {
                // Values go straight into the backing fields, not through the setters. Loading
                // therefore makes no SetBool, SetInt or SetString calls back to GDEDataManager.
                dict.TryGetBool(NODODKey, out _NODOD);
                dict.TryGetBool(NotCountKey, out _NotCount);
                dict.TryGetBool(ViewBuffKey, out _ViewBuff);
                dict.TryGetBool(NotChuckKey, out _NotChuck);
                dict.TryGetBool(HealSkillKey, out _HealSkill);
                dict.TryGetBool(DisposableKey, out _Disposable);
                dict.TryGetBool(LockKey, out _Lock);
                dict.TryGetBool(NoDropKey, out _NoDrop);
                dict.TryGetBool(IgnoreTauntKey, out _IgnoreTaunt);
                // Asset fields are read with the GameObject and Sprite getters that match the
                // types given to SetUnityObject in the setters.
                dict.TryGetGameObject(ParticleKey, out _Particle);
                dict.TryGetSprite(Image_2Key, out _Image_2);
                dict.TryGetSprite(Image_1Key, out _Image_1);
                dict.TryGetSprite(Image_0Key, out _Image_0);
                dict.TryGetBool(ExceptKey, out _Except);
                dict.TryGetBool(NoBasicSkillKey, out _NoBasicSkill);
                dict.TryGetBool(BasicKey, out _Basic);
                dict.TryGetBool(TrackKey, out _Track);
                dict.TryGetBool(RareKey, out _Rare);
                dict.TryGetBool(EnemyPreviewKey, out _EnemyPreview);
                dict.TryGetBool(UnknownTargetKey, out _UnknownTarget);
                dict.TryGetInt(UseApKey, out _UseAp);
                dict.TryGetInt(AutoDeleteKey, out _AutoDelete);
                dict.TryGetInt(CountingKey, out _Counting);
                dict.TryGetInt(EnemySkillSpeedKey, out _EnemySkillSpeed);
                dict.TryGetString(NameKey, out _Name);
                dict.TryGetString(KeyIDKey, out _KeyID);
                dict.TryGetString(DescriptionKey, out _Description);
                dict.TryGetString(UserKey, out _User);
                dict.TryGetString(LucyPartyDrawKey, out _LucyPartyDraw);
                dict.TryGetString(PlusSkillViewKey, out _PlusSkillView);
                // CustomIList
                string tempKey;
                // Nested records are stored as the key string of the record. One temporary
                // variable is reused for all four lookups, and each result is used right after it
                // is read.
                dict.TryGetString(TargetKey, out tempKey);
                // A new record object is built from the key read. The previous instance is dropped
                // rather than refreshed, so any other holder of it keeps the old object.
                _Target = new GDEs_targettypeData(tempKey);
                dict.TryGetString(Effect_TargetKey, out tempKey);
                _Effect_Target = new GDESkillEffectData(tempKey);
                dict.TryGetString(Effect_SelfKey, out tempKey);
                _Effect_Self = new GDESkillEffectData(tempKey);
                dict.TryGetString(CategoryKey, out tempKey);
                _Category = new GDESkillCategoryData(tempKey);
                // CustomCollection
                dict.TryGetStringList(SkillExtendedKey, out SkillExtended);
                // The three custom lists are read as whole lists of records, and the existing list
                // objects are replaced through the out parameters.
                dict.TryGetCustomList<GDESkillExtendedData>(SKillExtendedItemKey, out SKillExtendedItem);
                dict.TryGetCustomList<GDEBuffData>(PlusViewBuffListKey, out PlusViewBuffList);
                dict.TryGetCustomList<GDESkillKeywordData>(PlusKeyWordsKey, out PlusKeyWords);
        
                // The dictionary values then act as inputs to LoadFromSavedData. It passes each
                // one to GDEDataManager along with the key and assigns the result back, so values
                // saved for this key can supersede what the dictionary gave.
                LoadFromSavedData(dataKey);
            }
        }

        /// <summary>
        /// Load the data saved for the object.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            // Reads every property of the class back from GDEDataManager under dataKey. Each Get
            // call receives the field's current value as its last argument, and its return value
            // replaces the field.
            _key = dataKey;
            _NODOD = GDEDataManager.GetBool(_key, NODODKey, _NODOD);
            _NotCount = GDEDataManager.GetBool(_key, NotCountKey, _NotCount);
            _ViewBuff = GDEDataManager.GetBool(_key, ViewBuffKey, _ViewBuff);
            _NotChuck = GDEDataManager.GetBool(_key, NotChuckKey, _NotChuck);
            _HealSkill = GDEDataManager.GetBool(_key, HealSkillKey, _HealSkill);
            _Disposable = GDEDataManager.GetBool(_key, DisposableKey, _Disposable);
            _Lock = GDEDataManager.GetBool(_key, LockKey, _Lock);
            _NoDrop = GDEDataManager.GetBool(_key, NoDropKey, _NoDrop);
            _IgnoreTaunt = GDEDataManager.GetBool(_key, IgnoreTauntKey, _IgnoreTaunt);
            _Particle = GDEDataManager.GetUnityObject<UnityEngine.GameObject>(_key, ParticleKey, _Particle);
            _Image_2 = GDEDataManager.GetUnityObject<UnityEngine.Sprite>(_key, Image_2Key, _Image_2);
            _Image_1 = GDEDataManager.GetUnityObject<UnityEngine.Sprite>(_key, Image_1Key, _Image_1);
            _Image_0 = GDEDataManager.GetUnityObject<UnityEngine.Sprite>(_key, Image_0Key, _Image_0);
            _Except = GDEDataManager.GetBool(_key, ExceptKey, _Except);
            _NoBasicSkill = GDEDataManager.GetBool(_key, NoBasicSkillKey, _NoBasicSkill);
            _Basic = GDEDataManager.GetBool(_key, BasicKey, _Basic);
            _Track = GDEDataManager.GetBool(_key, TrackKey, _Track);
            _Rare = GDEDataManager.GetBool(_key, RareKey, _Rare);
            _EnemyPreview = GDEDataManager.GetBool(_key, EnemyPreviewKey, _EnemyPreview);
            _UnknownTarget = GDEDataManager.GetBool(_key, UnknownTargetKey, _UnknownTarget);
            _UseAp = GDEDataManager.GetInt(_key, UseApKey, _UseAp);
            _AutoDelete = GDEDataManager.GetInt(_key, AutoDeleteKey, _AutoDelete);
            _Counting = GDEDataManager.GetInt(_key, CountingKey, _Counting);
            _EnemySkillSpeed = GDEDataManager.GetInt(_key, EnemySkillSpeedKey, _EnemySkillSpeed);
            _Name = GDEDataManager.GetString(_key, NameKey, _Name);
            _KeyID = GDEDataManager.GetString(_key, KeyIDKey, _KeyID);
            _Description = GDEDataManager.GetString(_key, DescriptionKey, _Description);
            _User = GDEDataManager.GetString(_key, UserKey, _User);
            _LucyPartyDraw = GDEDataManager.GetString(_key, LucyPartyDrawKey, _LucyPartyDraw);
            _PlusSkillView = GDEDataManager.GetString(_key, PlusSkillViewKey, _PlusSkillView);
            // Nested records go through GetCustom with the current instance as the value passed
            // in. When reached from the null-dictionary branch on a new object, that value is
            // null.
            _Target = GDEDataManager.GetCustom<GDEs_targettypeData>(_key, TargetKey, _Target);
            _Effect_Target = GDEDataManager.GetCustom<GDESkillEffectData>(_key, Effect_TargetKey, _Effect_Target);
            _Effect_Self = GDEDataManager.GetCustom<GDESkillEffectData>(_key, Effect_SelfKey, _Effect_Self);
            _Category = GDEDataManager.GetCustom<GDESkillCategoryData>(_key, CategoryKey, _Category);
            // The lists are reassigned from the Get results. A caller holding a reference to the
            // old list object may no longer see the list this object uses.
            SkillExtended = GDEDataManager.GetStringList(_key, SkillExtendedKey, SkillExtended);
            SKillExtendedItem = GDEDataManager.GetCustomList<GDESkillExtendedData>(_key, SKillExtendedItemKey, SKillExtendedItem);
            PlusViewBuffList = GDEDataManager.GetCustomList<GDEBuffData>(_key, PlusViewBuffListKey, PlusViewBuffList);
            PlusKeyWords = GDEDataManager.GetCustomList<GDESkillKeywordData>(_key, PlusKeyWordsKey, PlusKeyWords);
        }

        // ShallowClone
        /// <summary>
        /// Returns a shallow copy of the object.
        /// </summary>
        public GDESkillData ShallowClone()
        {
            // A new GUID string becomes the clone's key, so the copy is stored under a different
            // key from the source.
            string guid = Guid.NewGuid().ToString();
            // The constructor registers the new key, so the setter writes below go to that key.
            GDESkillData data = new GDESkillData(guid);
            // Values are copied through the public setters, which write only when the value
            // differs from the clone's starting value. A true flag is stored under the new key, a
            // false one is not, because the new object already holds false.
            data.NODOD = NODOD;
            data.NotCount = NotCount;
            data.ViewBuff = ViewBuff;
            data.NotChuck = NotChuck;
            data.HealSkill = HealSkill;
            data.Disposable = Disposable;
            data.Lock = Lock;
            data.NoDrop = NoDrop;
            data.IgnoreTaunt = IgnoreTaunt;
            // Copy Asset Path for UnityEngine.GameObject
            Dictionary<string, object> oldDict;
            // The source's stored dictionary is fetched once and reused for the particle and all
            // three sprites.
            GDEDataManager.Get(_key, out oldDict);
            string assetPath;
            // The stored entry for an asset is a string, copied to the new key before the object
            // reference is assigned. When the source asset is null, the setter below makes no
            // write, and this string copy is the only asset data the clone gets for that key.
            oldDict.TryGetString(ParticleKey, out assetPath);
            GDEDataManager.SetString(data.Key, ParticleKey, assetPath);
            data.Particle = Particle;
            // Copy Asset Path for UnityEngine.Sprite
            oldDict.TryGetString(Image_2Key, out assetPath);
            GDEDataManager.SetString(data.Key, Image_2Key, assetPath);
            data.Image_2 = Image_2;
            // Copy Asset Path for UnityEngine.Sprite
            oldDict.TryGetString(Image_1Key, out assetPath);
            GDEDataManager.SetString(data.Key, Image_1Key, assetPath);
            data.Image_1 = Image_1;
            // Copy Asset Path for UnityEngine.Sprite
            oldDict.TryGetString(Image_0Key, out assetPath);
            GDEDataManager.SetString(data.Key, Image_0Key, assetPath);
            data.Image_0 = Image_0;
            data.Except = Except;
            data.NoBasicSkill = NoBasicSkill;
            data.Basic = Basic;
            data.Track = Track;
            data.Rare = Rare;
            data.EnemyPreview = EnemyPreview;
            data.UnknownTarget = UnknownTarget;
            data.UseAp = UseAp;
            data.AutoDelete = AutoDelete;
            data.Counting = Counting;
            data.EnemySkillSpeed = EnemySkillSpeed;
            data.Name = Name;
            data.KeyID = KeyID;
            data.Description = Description;
            data.User = User;
            data.LucyPartyDraw = LucyPartyDraw;
            data.PlusSkillView = PlusSkillView;
            // Object Copy
            data.Target = Target;
            // The four nested records are the source's own instances. The clone and the source
            // share them, so an edit inside one of these records shows in both.
            data.Effect_Target = Effect_Target;
            data.Effect_Self = Effect_Self;
            data.Category = Category;
            // List Copy
            data.SkillExtended = new List<string>(SkillExtended);
            // The list field has no setter, so without this call the copied strings would not be
            // stored for the clone.
            data.Set_SkillExtended();
            // New List objects keep the two skills' lists independent, but the record objects
            // inside these custom lists are the same instances in both. DeepClone replaces them.
            data.SKillExtendedItem = new List<GDESkillExtendedData>(SKillExtendedItem);
            data.Set_SKillExtendedItem();
            data.PlusViewBuffList = new List<GDEBuffData>(PlusViewBuffList);
            data.Set_PlusViewBuffList();
            data.PlusKeyWords = new List<GDESkillKeywordData>(PlusKeyWords);
            data.Set_PlusKeyWords();
        
            // Returned after the setters and Set_ calls above have written its values under the
            // new key.
            return data;
        }

        // DeepClone
        /// <summary>
        /// Comprehensively creates a deep copy of the object by resaving the dictionary values for all sub-items.
        /// </summary>
        public GDESkillData DeepClone()
        {
            // Starts from a shallow copy, which already has its own key, scalars, asset entries
            // and lists. The steps below then replace the shared record references with copies.
            GDESkillData data = ShallowClone();
            // Object Copy
            data.Target = Target.DeepClone();
            // Each nested record is replaced by its own DeepClone through the setter. The setter
            // passes the new record to SetCustom when it compares different from the shared one.
            data.Effect_Target = Effect_Target.DeepClone();
            data.Effect_Self = Effect_Self.DeepClone();
            data.Category = Category.DeepClone();
        
            // The list copied by ShallowClone is discarded and refilled with deep copies in source
            // order. A null source list leaves the clone with an empty list rather than null.
            data.SKillExtendedItem = new List<GDESkillExtendedData>();
            if (SKillExtendedItem != null)
            {
                foreach (GDESkillExtendedData item in SKillExtendedItem)
                {
                    data.SKillExtendedItem.Add(item.DeepClone());
                }
            }
            // Stores the rebuilt list, replacing the one Set_SKillExtendedItem stored during
            // ShallowClone.
            data.Set_SKillExtendedItem();
            data.PlusViewBuffList = new List<GDEBuffData>();
            if (PlusViewBuffList != null)
            {
                foreach (GDEBuffData item in PlusViewBuffList)
                {
                    data.PlusViewBuffList.Add(item.DeepClone());
                }
            }
            data.Set_PlusViewBuffList();
            // Same rebuild for the keyword records; the buff list above is handled the same way.
            data.PlusKeyWords = new List<GDESkillKeywordData>();
            if (PlusKeyWords != null)
            {
                foreach (GDESkillKeywordData item in PlusKeyWords)
                {
                    data.PlusKeyWords.Add(item.DeepClone());
                }
            }
            data.Set_PlusKeyWords();
        
            // Apart from Unity assets, which are copied by reference, no record object in the
            // returned skill is shared with the source.
            return data;
        }
        
        // Reset to defaults
        // NODOD
        public void Reset_NODOD()
        {
            // Resets the stored NODOD value, then fetches this object's whole stored dictionary
            // and reads that one field back into the backing field. The read bypasses the setter,
            // so the reset value is not written again. The other scalar Reset_ methods below work
            // the same way with their own key and getter.
            GDEDataManager.ResetToDefault(_key, NODODKey);
        
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetBool(NODODKey, out _NODOD);
        }

        // NotCount
        public void Reset_NotCount()
        {
            // Only this one cached field is refreshed. The other properties keep their cached
            // values even if the stored dictionary now differs.
            GDEDataManager.ResetToDefault(_key, NotCountKey);
        
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetBool(NotCountKey, out _NotCount);
        }

        // ViewBuff
        public void Reset_ViewBuff()
        {
            GDEDataManager.ResetToDefault(_key, ViewBuffKey);
        
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetBool(ViewBuffKey, out _ViewBuff);
        }

        // NotChuck
        public void Reset_NotChuck()
        {
            GDEDataManager.ResetToDefault(_key, NotChuckKey);
        
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetBool(NotChuckKey, out _NotChuck);
        }

        // HealSkill
        public void Reset_HealSkill()
        {
            GDEDataManager.ResetToDefault(_key, HealSkillKey);
        
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetBool(HealSkillKey, out _HealSkill);
        }

        // Disposable
        public void Reset_Disposable()
        {
            GDEDataManager.ResetToDefault(_key, DisposableKey);
        
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetBool(DisposableKey, out _Disposable);
        }

        // Lock
        public void Reset_Lock()
        {
            GDEDataManager.ResetToDefault(_key, LockKey);
        
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetBool(LockKey, out _Lock);
        }

        // NoDrop
        public void Reset_NoDrop()
        {
            GDEDataManager.ResetToDefault(_key, NoDropKey);
        
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetBool(NoDropKey, out _NoDrop);
        }

        // IgnoreTaunt
        public void Reset_IgnoreTaunt()
        {
            GDEDataManager.ResetToDefault(_key, IgnoreTauntKey);
        
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetBool(IgnoreTauntKey, out _IgnoreTaunt);
        }

        // Particle
        public void Reset_Particle()
        {
            GDEDataManager.ResetToDefault(_key, ParticleKey);
        
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            // The particle is read back with TryGetGameObject, matching LoadFromDict rather than
            // the SetUnityObject call in the setter.
            dict.TryGetGameObject(ParticleKey, out _Particle);
        }

        // Image_2
        public void Reset_Image_2()
        {
            GDEDataManager.ResetToDefault(_key, Image_2Key);
        
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetSprite(Image_2Key, out _Image_2);
        }

        // Image_1
        public void Reset_Image_1()
        {
            GDEDataManager.ResetToDefault(_key, Image_1Key);
        
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetSprite(Image_1Key, out _Image_1);
        }

        // Image_0
        public void Reset_Image_0()
        {
            GDEDataManager.ResetToDefault(_key, Image_0Key);
        
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetSprite(Image_0Key, out _Image_0);
        }

        // Except
        public void Reset_Except()
        {
            GDEDataManager.ResetToDefault(_key, ExceptKey);
        
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetBool(ExceptKey, out _Except);
        }

        // NoBasicSkill
        public void Reset_NoBasicSkill()
        {
            GDEDataManager.ResetToDefault(_key, NoBasicSkillKey);
        
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetBool(NoBasicSkillKey, out _NoBasicSkill);
        }

        // Basic
        public void Reset_Basic()
        {
            GDEDataManager.ResetToDefault(_key, BasicKey);
        
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetBool(BasicKey, out _Basic);
        }

        // SkillExtended
        public void Reset_SkillExtended()
        {
            GDEDataManager.ResetToDefault(_key, SkillExtendedKey);
        
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            // The string list is replaced through the out parameter. Callers holding the old list
            // object keep the old contents.
            dict.TryGetStringList(SkillExtendedKey, out SkillExtended);
        }

        // Track
        public void Reset_Track()
        {
            GDEDataManager.ResetToDefault(_key, TrackKey);
        
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetBool(TrackKey, out _Track);
        }

        // Rare
        public void Reset_Rare()
        {
            GDEDataManager.ResetToDefault(_key, RareKey);
        
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetBool(RareKey, out _Rare);
        }

        // LucyPartyDraw
        public void Reset_LucyPartyDraw()
        {
            GDEDataManager.ResetToDefault(_key, LucyPartyDrawKey);
        
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(LucyPartyDrawKey, out _LucyPartyDraw);
        }

        // EnemyPreview
        public void Reset_EnemyPreview()
        {
            GDEDataManager.ResetToDefault(_key, EnemyPreviewKey);
        
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetBool(EnemyPreviewKey, out _EnemyPreview);
        }

        // PlusSkillView
        public void Reset_PlusSkillView()
        {
            GDEDataManager.ResetToDefault(_key, PlusSkillViewKey);
        
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(PlusSkillViewKey, out _PlusSkillView);
        }

        // EnemySkillSpeed
        public void Reset_EnemySkillSpeed()
        {
            GDEDataManager.ResetToDefault(_key, EnemySkillSpeedKey);
        
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(EnemySkillSpeedKey, out _EnemySkillSpeed);
        }

        // UnknownTarget
        public void Reset_UnknownTarget()
        {
            GDEDataManager.ResetToDefault(_key, UnknownTargetKey);
        
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetBool(UnknownTargetKey, out _UnknownTarget);
        }

        // UseAp
        public void Reset_UseAp()
        {
            GDEDataManager.ResetToDefault(_key, UseApKey);
        
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(UseApKey, out _UseAp);
        }

        // Target
        public void Reset_Target()
        {
            // For a nested record, the reset first restores this skill's stored reference to the
            // record, so the key read below is the one in place after the reset.
            GDEDataManager.ResetToDefault(_key, TargetKey);
        
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            string tempKey;
            dict.TryGetString(TargetKey, out tempKey);
            // A new record is built for that key, dropping the previous instance, which may still
            // be shared with clones made by ShallowClone.
            _Target = new GDEs_targettypeData(tempKey);
            // ResetAll is then called on the new record, carrying the reset into the nested record
            // itself.
            Target.ResetAll();
        }

        // Effect_Target
        public void Reset_Effect_Target()
        {
            // Same steps as Reset_Target, for the target-effect record.
            GDEDataManager.ResetToDefault(_key, Effect_TargetKey);
        
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            string tempKey;
            dict.TryGetString(Effect_TargetKey, out tempKey);
            _Effect_Target = new GDESkillEffectData(tempKey);
            Effect_Target.ResetAll();
        }

        // Effect_Self
        public void Reset_Effect_Self()
        {
            GDEDataManager.ResetToDefault(_key, Effect_SelfKey);
        
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            string tempKey;
            dict.TryGetString(Effect_SelfKey, out tempKey);
            _Effect_Self = new GDESkillEffectData(tempKey);
            Effect_Self.ResetAll();
        }

        // Name
        public void Reset_Name()
        {
            GDEDataManager.ResetToDefault(_key, NameKey);
        
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(NameKey, out _Name);
        }

        // Category
        public void Reset_Category()
        {
            // Same steps as Reset_Target, for the category record.
            GDEDataManager.ResetToDefault(_key, CategoryKey);
        
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            string tempKey;
            dict.TryGetString(CategoryKey, out tempKey);
            _Category = new GDESkillCategoryData(tempKey);
            Category.ResetAll();
        }

        // KeyID
        public void Reset_KeyID()
        {
            GDEDataManager.ResetToDefault(_key, KeyIDKey);
        
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(KeyIDKey, out _KeyID);
        }

        // Description
        public void Reset_Description()
        {
            GDEDataManager.ResetToDefault(_key, DescriptionKey);
        
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(DescriptionKey, out _Description);
        }

        // SKillExtendedItem
        public void Reset_SKillExtendedItem()
        {
            GDEDataManager.ResetToDefault(_key, SKillExtendedItemKey);
        
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            // The list is read from the stored dictionary and then passed through GetCustomList.
            // These are the same two steps LoadFromDict and LoadFromSavedData use, so the field
            // ends up as a full load would set it.
            dict.TryGetCustomList<GDESkillExtendedData>(SKillExtendedItemKey, out SKillExtendedItem);
            SKillExtendedItem = GDEDataManager.GetCustomList<GDESkillExtendedData>(_key, SKillExtendedItemKey, SKillExtendedItem);
            // Each record in the reloaded list is reset on its own, so resetting the list also
            // resets the records it holds.
            SKillExtendedItem.ForEach(x => { x.ResetAll(); });
        }

        // AutoDelete
        public void Reset_AutoDelete()
        {
            GDEDataManager.ResetToDefault(_key, AutoDeleteKey);
        
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(AutoDeleteKey, out _AutoDelete);
        }

        // User
        public void Reset_User()
        {
            GDEDataManager.ResetToDefault(_key, UserKey);
        
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(UserKey, out _User);
        }

        // PlusViewBuffList
        public void Reset_PlusViewBuffList()
        {
            GDEDataManager.ResetToDefault(_key, PlusViewBuffListKey);
        
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetCustomList<GDEBuffData>(PlusViewBuffListKey, out PlusViewBuffList);
            PlusViewBuffList = GDEDataManager.GetCustomList<GDEBuffData>(_key, PlusViewBuffListKey, PlusViewBuffList);
            // As in Reset_SKillExtendedItem, every buff record in the reloaded list is reset too.
            PlusViewBuffList.ForEach(x => { x.ResetAll(); });
        }

        // Counting
        public void Reset_Counting()
        {
            GDEDataManager.ResetToDefault(_key, CountingKey);
        
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(CountingKey, out _Counting);
        }

        // PlusKeyWords
        public void Reset_PlusKeyWords()
        {
            GDEDataManager.ResetToDefault(_key, PlusKeyWordsKey);
        
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetCustomList<GDESkillKeywordData>(PlusKeyWordsKey, out PlusKeyWords);
            PlusKeyWords = GDEDataManager.GetCustomList<GDESkillKeywordData>(_key, PlusKeyWordsKey, PlusKeyWords);
            // Keyword records are reset one by one after the list is reloaded.
            PlusKeyWords.ForEach(x => { x.ResetAll(); });
        }

        /// <summary>
        /// Reset all the custom members.
        /// </summary>
        public void ResetAll()
        {
            // Resets the stored value for every property key of the class: scalars, assets, nested
            // references and lists alike. The cached fields are not touched until the steps below.
            GDEDataManager.ResetToDefault(_key, UseApKey);
            GDEDataManager.ResetToDefault(_key, TargetKey);
            GDEDataManager.ResetToDefault(_key, ParticleKey);
            GDEDataManager.ResetToDefault(_key, Effect_TargetKey);
            GDEDataManager.ResetToDefault(_key, Effect_SelfKey);
            GDEDataManager.ResetToDefault(_key, NameKey);
            GDEDataManager.ResetToDefault(_key, KeyIDKey);
            GDEDataManager.ResetToDefault(_key, CategoryKey);
            GDEDataManager.ResetToDefault(_key, NODODKey);
            GDEDataManager.ResetToDefault(_key, DescriptionKey);
            GDEDataManager.ResetToDefault(_key, SkillExtendedKey);
            GDEDataManager.ResetToDefault(_key, AutoDeleteKey);
            GDEDataManager.ResetToDefault(_key, NotCountKey);
            GDEDataManager.ResetToDefault(_key, ViewBuffKey);
            GDEDataManager.ResetToDefault(_key, SKillExtendedItemKey);
            GDEDataManager.ResetToDefault(_key, NotChuckKey);
            GDEDataManager.ResetToDefault(_key, HealSkillKey);
            GDEDataManager.ResetToDefault(_key, DisposableKey);
            GDEDataManager.ResetToDefault(_key, UserKey);
            GDEDataManager.ResetToDefault(_key, PlusViewBuffListKey);
            GDEDataManager.ResetToDefault(_key, LockKey);
            GDEDataManager.ResetToDefault(_key, NoDropKey);
            GDEDataManager.ResetToDefault(_key, IgnoreTauntKey);
            GDEDataManager.ResetToDefault(_key, Image_2Key);
            GDEDataManager.ResetToDefault(_key, Image_1Key);
            GDEDataManager.ResetToDefault(_key, Image_0Key);
            GDEDataManager.ResetToDefault(_key, ExceptKey);
            GDEDataManager.ResetToDefault(_key, NoBasicSkillKey);
            GDEDataManager.ResetToDefault(_key, BasicKey);
            GDEDataManager.ResetToDefault(_key, PlusKeyWordsKey);
            GDEDataManager.ResetToDefault(_key, CountingKey);
            GDEDataManager.ResetToDefault(_key, TrackKey);
            GDEDataManager.ResetToDefault(_key, RareKey);
            GDEDataManager.ResetToDefault(_key, LucyPartyDrawKey);
            GDEDataManager.ResetToDefault(_key, EnemyPreviewKey);
            GDEDataManager.ResetToDefault(_key, PlusSkillViewKey);
            GDEDataManager.ResetToDefault(_key, EnemySkillSpeedKey);
            GDEDataManager.ResetToDefault(_key, UnknownTargetKey);
        
            // The nested records and custom lists then get their own Reset_ calls. These reset
            // their keys once more and, unlike the scalars, also reset the records they point to.
            Reset_Target();
            Reset_Effect_Target();
            Reset_Effect_Self();
            Reset_Category();
            Reset_SKillExtendedItem();
            Reset_PlusViewBuffList();
            Reset_PlusKeyWords();
        
            Dictionary<string, object> dict;
            // The whole stored dictionary is fetched after all resets, so the load below sees only
            // reset values.
            GDEDataManager.Get(_key, out dict);
            // Loading refreshes every cached field, builds new instances of the four nested
            // records once more (replacing those the Reset_ calls just made), and then overlays
            // saved data as LoadFromDict does.
            LoadFromDict(_key, dict);
        }

    }
}
