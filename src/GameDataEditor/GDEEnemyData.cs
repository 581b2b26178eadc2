/*
 * Holds one "Enemy" record for the game data editor, tied to the string key given to the
 * constructor: flags, integer stats, strings, two GameObject references, a category reference and
 * three lists. Scalar properties cache a private copy and push each change to GDEDataManager under
 * that key plus a per-field key. The three public lists are written to the manager only by their
 * Set_ methods. LoadFromDict parses a dictionary into the private fields, then hands off to
 * LoadFromSavedData, which rereads every field through GDEDataManager. SaveToDict goes the other
 * way, and the Reset_ methods, ShallowClone, DeepClone and UpdateCustomItems extend the same
 * key-based calls to the nested category, skill and buff items.
 */
namespace GameDataEditor
{
    using System.Collections.Generic;
    using UnityEngine;
    using System;

    public class GDEEnemyData : IGDEData
    {
        /// <summary>
        /// Field keys shared by the setters, SaveToDict, LoadFromDict, LoadFromSavedData and the
        /// Reset_ methods. Changing one string moves where that field is written and read on every
        /// one of those paths at once, so data stored under the old key would no longer be found.
        /// </summary>
        private static string BossKey = "Boss";
        private static string NotCursedKey = "NotCursed";
        private static string maxhpKey = "maxhp";
        private static string atkKey = "atk";
        private static string defKey = "def";
        private static string criKey = "cri";
        private static string dodgeKey = "dodge";
        private static string hitKey = "hit";
        private static string regKey = "reg";
        private static string spdKey = "spd";
        private static string RES_CCKey = "RES_CC";
        private static string RES_DEBUFFKey = "RES_DEBUFF";
        private static string RES_DOTKey = "RES_DOT";
        private static string nameKey = "name";
        private static string AIKey = "AI";
        private static string BattleObjectKey = "BattleObject";
        private static string FaceKey = "Face";
        private static string EnemyCateKey = "EnemyCate";
        private static string PlusActCountKey = "PlusActCount";
        private static string SkillsKey = "Skills";
        private static string PassivesKey = "Passives";
        #region Private Fields
        /// <summary>
        /// Backing values for the properties. Loading and resetting write these directly, which
        /// skips the setters and so sends nothing back to GDEDataManager.
        /// </summary>
        private bool _Boss;
        private bool _NotCursed;
        private int _maxhp;
        private int _atk;
        private int _def;
        private int _cri;
        private int _dodge;
        private int _hit;
        private int _reg;
        private int _spd;
        private int _RES_CC;
        private int _RES_DEBUFF;
        private int _RES_DOT;
        private string _name;
        private string _AI;
        private GameObject _BattleObject;
        private GameObject _Face;
        private GDEEnemyCategoryData _EnemyCate;
        #endregion
        #region Public Fields
        /// <summary>
        /// These lists have no setter wrapper. Changing or replacing one alters only this object
        /// until the matching Set_ method is called.
        /// </summary>
        public List<int> PlusActCount;
        public List<GDESkillData> Skills;
        public List<GDEBuffData> Passives;
        #endregion

        /// <summary>
        /// The body only registers the schema name and key with GDEDataManager. Reading field
        /// values is left to LoadFromDict or LoadFromSavedData.
        /// </summary>
        public GDEEnemyData(string key) : base(key)
        {
            GDEDataManager.RegisterItem(this.SchemaName(), key);
        }

        /// <summary>
        /// Every scalar property below follows one pattern. The getter returns the cached field,
        /// and the setter writes to GDEDataManager only when the value actually changes, so
        /// assigning the same value twice produces a single call.
        /// </summary>
        public bool Boss
        {
            get
            {
                return _Boss;
            }
            set
            {
                // Example: with _Boss false, setting Boss to false makes no SetBool call; setting
                // it to true stores true and calls SetBool(_key, "Boss", true).
                if(_Boss != value)
                {
                    _Boss = value;
                    GDEDataManager.SetBool(_key, BossKey, _Boss);
                }
            }
        }

        public bool NotCursed
        {
            get
            {
                return _NotCursed;
            }
            set
            {
                if(_NotCursed != value)
                {
                    _NotCursed = value;
                    GDEDataManager.SetBool(_key, NotCursedKey, _NotCursed);
                }
            }
        }

        /// <summary>
        /// Integer stats use plain int equality, so assigning maxhp = 100 when it is already 100 is
        /// a no-op.
        /// </summary>
        public int maxhp
        {
            get
            {
                return _maxhp;
            }
            set
            {
                if(_maxhp != value)
                {
                    _maxhp = value;
                    GDEDataManager.SetInt(_key, maxhpKey, _maxhp);
                }
            }
        }

        public int atk
        {
            get
            {
                return _atk;
            }
            set
            {
                if(_atk != value)
                {
                    _atk = value;
                    GDEDataManager.SetInt(_key, atkKey, _atk);
                }
            }
        }

        public int def
        {
            get
            {
                return _def;
            }
            set
            {
                if(_def != value)
                {
                    _def = value;
                    GDEDataManager.SetInt(_key, defKey, _def);
                }
            }
        }

        public int cri
        {
            get
            {
                return _cri;
            }
            set
            {
                if(_cri != value)
                {
                    _cri = value;
                    GDEDataManager.SetInt(_key, criKey, _cri);
                }
            }
        }

        public int dodge
        {
            get
            {
                return _dodge;
            }
            set
            {
                if(_dodge != value)
                {
                    _dodge = value;
                    GDEDataManager.SetInt(_key, dodgeKey, _dodge);
                }
            }
        }

        public int hit
        {
            get
            {
                return _hit;
            }
            set
            {
                if(_hit != value)
                {
                    _hit = value;
                    GDEDataManager.SetInt(_key, hitKey, _hit);
                }
            }
        }

        public int reg
        {
            get
            {
                return _reg;
            }
            set
            {
                if(_reg != value)
                {
                    _reg = value;
                    GDEDataManager.SetInt(_key, regKey, _reg);
                }
            }
        }

        public int spd
        {
            get
            {
                return _spd;
            }
            set
            {
                if(_spd != value)
                {
                    _spd = value;
                    GDEDataManager.SetInt(_key, spdKey, _spd);
                }
            }
        }

        public int RES_CC
        {
            get
            {
                return _RES_CC;
            }
            set
            {
                if(_RES_CC != value)
                {
                    _RES_CC = value;
                    GDEDataManager.SetInt(_key, RES_CCKey, _RES_CC);
                }
            }
        }

        public int RES_DEBUFF
        {
            get
            {
                return _RES_DEBUFF;
            }
            set
            {
                if(_RES_DEBUFF != value)
                {
                    _RES_DEBUFF = value;
                    GDEDataManager.SetInt(_key, RES_DEBUFFKey, _RES_DEBUFF);
                }
            }
        }

        public int RES_DOT
        {
            get
            {
                return _RES_DOT;
            }
            set
            {
                if(_RES_DOT != value)
                {
                    _RES_DOT = value;
                    GDEDataManager.SetInt(_key, RES_DOTKey, _RES_DOT);
                }
            }
        }

        /// <summary>
        /// String != compares contents rather than references, so assigning an equal string built
        /// elsewhere is still skipped.
        /// </summary>
        public string name
        {
            get
            {
                return _name;
            }
            set
            {
                if(_name != value)
                {
                    _name = value;
                    GDEDataManager.SetString(_key, nameKey, _name);
                }
            }
        }

        public string AI
        {
            get
            {
                return _AI;
            }
            set
            {
                if(_AI != value)
                {
                    _AI = value;
                    GDEDataManager.SetString(_key, AIKey, _AI);
                }
            }
        }

        /// <summary>
        /// UnityEngine.Object overloads !=, so a destroyed GameObject compares equal to null.
        /// Setting null over a destroyed reference therefore makes no SetUnityObject call.
        /// </summary>
        public GameObject BattleObject
        {
            get
            {
                return _BattleObject;
            }
            set
            {
                if(_BattleObject != value)
                {
                    _BattleObject = value;
                    GDEDataManager.SetUnityObject<GameObject>(_key, BattleObjectKey, _BattleObject);
                }
            }
        }

        public GameObject Face
        {
            get
            {
                return _Face;
            }
            set
            {
                if(_Face != value)
                {
                    _Face = value;
                    GDEDataManager.SetUnityObject<GameObject>(_key, FaceKey, _Face);
                }
            }
        }

        /// <summary>
        /// Unlike LoadFromDict, which rebuilds the category from a stored reference string, this
        /// setter hands the category object itself to SetCustom.
        /// </summary>
        public GDEEnemyCategoryData EnemyCate
        {
            get
            {
                return _EnemyCate;
            }
            set
            {
                if(_EnemyCate != value)
                {
                    _EnemyCate = value;
                    GDEDataManager.SetCustom<GDEEnemyCategoryData>(_key, EnemyCateKey, _EnemyCate);
                }
            }
        }

        /// <summary>
        /// Pushes the current PlusActCount list to GDEDataManager. Call it after any Add, Remove or
        /// reassignment, because the list field has no setter to do so; ShallowClone follows
        /// exactly this assign-then-Set sequence.
        /// </summary>
        public void Set_PlusActCount()
        {
            GDEDataManager.SetIntList(_key, PlusActCountKey, PlusActCount);
        }

        /// <summary>
        /// Same as Set_PlusActCount for Skills, passing the skill items to SetCustomList.
        /// </summary>
        public void Set_Skills()
        {
            GDEDataManager.SetCustomList<GDESkillData>(_key, SkillsKey, Skills);
        }

        /// <summary>
        /// Same as Set_PlusActCount for Passives, passing the buff items to SetCustomList.
        /// </summary>
        public void Set_Passives()
        {
            GDEDataManager.SetCustomList<GDEBuffData>(_key, PassivesKey, Passives);
        }

        /// <summary>
        /// Builds a plain dictionary tagged with "_gdeSchema" = "Enemy", then merges in one small
        /// dictionary per field from ToGDEDictExtensions.ToGDEDict. It reads the public properties
        /// and fields, so it reflects the values cached on this object, not values re-fetched from
        /// GDEDataManager.
        /// </summary>
        public override Dictionary<string, object> SaveToDict()
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("_gdeSchema", "Enemy");
            dict.Merge(true, ToGDEDictExtensions.ToGDEDict(Boss, BossKey));
            dict.Merge(true, ToGDEDictExtensions.ToGDEDict(NotCursed, NotCursedKey));
            dict.Merge(true, ToGDEDictExtensions.ToGDEDict(maxhp, maxhpKey));
            dict.Merge(true, ToGDEDictExtensions.ToGDEDict(atk, atkKey));
            dict.Merge(true, ToGDEDictExtensions.ToGDEDict(def, defKey));
            dict.Merge(true, ToGDEDictExtensions.ToGDEDict(cri, criKey));
            dict.Merge(true, ToGDEDictExtensions.ToGDEDict(dodge, dodgeKey));
            dict.Merge(true, ToGDEDictExtensions.ToGDEDict(hit, hitKey));
            dict.Merge(true, ToGDEDictExtensions.ToGDEDict(reg, regKey));
            dict.Merge(true, ToGDEDictExtensions.ToGDEDict(spd, spdKey));
            dict.Merge(true, ToGDEDictExtensions.ToGDEDict(RES_CC, RES_CCKey));
            dict.Merge(true, ToGDEDictExtensions.ToGDEDict(RES_DEBUFF, RES_DEBUFFKey));
            dict.Merge(true, ToGDEDictExtensions.ToGDEDict(RES_DOT, RES_DOTKey));
            dict.Merge(true, ToGDEDictExtensions.ToGDEDict(name, nameKey));
            dict.Merge(true, ToGDEDictExtensions.ToGDEDict(AI, AIKey));
            dict.Merge(true, ToGDEDictExtensions.ToGDEDict(BattleObject, BattleObjectKey));
            dict.Merge(true, ToGDEDictExtensions.ToGDEDict(Face, FaceKey));
            // PlusActCount uses the non-generic overload, while the category and the two custom
            // lists use generic overloads typed with their item class.
            dict.Merge(true, ToGDEDictExtensions.ToGDEDict(PlusActCount, PlusActCountKey));
            dict.Merge(true, ToGDEDictExtensions.ToGDEDict<GDEEnemyCategoryData>(EnemyCate, EnemyCateKey));
            dict.Merge(true, ToGDEDictExtensions.ToGDEDict<GDESkillData>(Skills, SkillsKey));
            dict.Merge(true, ToGDEDictExtensions.ToGDEDict<GDEBuffData>(Passives, PassivesKey));
            return dict;
        }

        /// <summary>
        /// Walks the nested items. For the category and for each skill and passive, it first calls
        /// GDEDataManager.UpdateItem and then that item's own UpdateCustomItems, so the same
        /// rebuildKeyList flag travels down through every level beneath this enemy.
        /// </summary>
        public override void UpdateCustomItems(bool rebuildKeyList)
        {

            GDEDataManager.UpdateItem(EnemyCate, rebuildKeyList);
            EnemyCate.UpdateCustomItems(rebuildKeyList);
            // A null list is skipped; an empty list simply runs zero iterations.
            if(Skills != null)
            {
                for(int i = 0; i < Skills.Count; ++i)
                {
                    GDEDataManager.UpdateItem(Skills[i], rebuildKeyList);
                    Skills[i].UpdateCustomItems(rebuildKeyList);
                }
            }
            if(Passives != null)
            {
                for(int i = 0; i < Passives.Count; ++i)
                {
                    GDEDataManager.UpdateItem(Passives[i], rebuildKeyList);
                    Passives[i].UpdateCustomItems(rebuildKeyList);
                }
            }
        }

        /// <summary>
        /// _key is set first because both branches, and every manager call after them, read it.
        /// </summary>
        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict = null)
        {
            _key = dataKey;
            // With no dictionary supplied, loading falls back entirely to LoadFromSavedData for
            // the same key.
            if(dict == null)
            {
                LoadFromSavedData(dataKey);
                return;
            }

            // Parsed values go straight into the private fields through out parameters. This
            // bypasses the setters, so loading sends no Set calls back to GDEDataManager.
            dict.TryGetBool(BossKey, out _Boss);
            dict.TryGetBool(NotCursedKey, out _NotCursed);
            dict.TryGetInt(maxhpKey, out _maxhp);
            dict.TryGetInt(atkKey, out _atk);
            dict.TryGetInt(defKey, out _def);
            dict.TryGetInt(criKey, out _cri);
            dict.TryGetInt(dodgeKey, out _dodge);
            dict.TryGetInt(hitKey, out _hit);
            dict.TryGetInt(regKey, out _reg);
            dict.TryGetInt(spdKey, out _spd);
            dict.TryGetInt(RES_CCKey, out _RES_CC);
            dict.TryGetInt(RES_DEBUFFKey, out _RES_DEBUFF);
            dict.TryGetInt(RES_DOTKey, out _RES_DOT);
            dict.TryGetString(nameKey, out _name);
            dict.TryGetString(AIKey, out _AI);
            dict.TryGetGameObject(BattleObjectKey, out _BattleObject);
            dict.TryGetGameObject(FaceKey, out _Face);
            // The category is stored as a reference string, and a new GDEEnemyCategoryData is
            // built with that string as its key. The category's own data is not read from this
            // dictionary.
            string refToEnemyCate;
            dict.TryGetString(EnemyCateKey, out refToEnemyCate);
            _EnemyCate = new GDEEnemyCategoryData(refToEnemyCate);
            dict.TryGetIntList(PlusActCountKey, out PlusActCount);
            dict.TryGetCustomList<GDESkillData>(SkillsKey, out Skills);
            dict.TryGetCustomList<GDEBuffData>(PassivesKey, out Passives);
            
            // Runs after parsing, so LoadFromSavedData rereads every field through GDEDataManager
            // with the freshly parsed values passed in. The values left in the fields are the ones
            // those getters return.
            LoadFromSavedData(dataKey);
        }

        /// <summary>
        /// Re-fetches all 21 fields from GDEDataManager for dataKey, passing each field's current
        /// value as the third argument to the matching Get call. No line depends on another; each
        /// one touches only its own key.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            _Boss = GDEDataManager.GetBool( _key, BossKey, _Boss);
            _NotCursed = GDEDataManager.GetBool( _key, NotCursedKey, _NotCursed);
            _maxhp = GDEDataManager.GetInt( _key, maxhpKey, _maxhp);
            _atk = GDEDataManager.GetInt( _key, atkKey, _atk);
            _def = GDEDataManager.GetInt( _key, defKey, _def);
            _cri = GDEDataManager.GetInt( _key, criKey, _cri);
            _dodge = GDEDataManager.GetInt( _key, dodgeKey, _dodge);
            _hit = GDEDataManager.GetInt( _key, hitKey, _hit);
            _reg = GDEDataManager.GetInt( _key, regKey, _reg);
            _spd = GDEDataManager.GetInt( _key, spdKey, _spd);
            _RES_CC = GDEDataManager.GetInt( _key, RES_CCKey, _RES_CC);
            _RES_DEBUFF = GDEDataManager.GetInt( _key, RES_DEBUFFKey, _RES_DEBUFF);
            _RES_DOT = GDEDataManager.GetInt( _key, RES_DOTKey, _RES_DOT);
            _name = GDEDataManager.GetString( _key, nameKey, _name);
            _AI = GDEDataManager.GetString( _key, AIKey, _AI);
            _BattleObject = GDEDataManager.GetUnityObject<GameObject>( _key, BattleObjectKey, _BattleObject);
            _Face = GDEDataManager.GetUnityObject<GameObject>( _key, FaceKey, _Face);
            // The category and the two custom lists use the generic getters typed with their item
            // class and receive the current object or list, not a key string.
            _EnemyCate = GDEDataManager.GetCustom<GDEEnemyCategoryData>(_key, EnemyCateKey, _EnemyCate);
            PlusActCount = GDEDataManager.GetIntList( _key, PlusActCountKey, PlusActCount);
            Skills = GDEDataManager.GetCustomList<GDESkillData>(_key, SkillsKey, Skills);
            Passives = GDEDataManager.GetCustomList<GDEBuffData>(_key, PassivesKey, Passives);
        }

        /// <summary>
        /// Creates a new item under a fresh GUID key and copies every field onto it through the
        /// setters, so each copied value is written to GDEDataManager under the new key. A setter
        /// skips the write when the new object's field already equals the value. For example, if
        /// the fresh object still holds C# defaults, an original with Boss false and maxhp 0 makes
        /// no SetBool or SetInt call for those two.
        /// </summary>
        public GDEEnemyData ShallowClone()
        {
            string newKey = System.Guid.NewGuid().ToString();
            GDEEnemyData newEnemy = new GDEEnemyData(newKey);
            newEnemy.Boss = Boss;
            newEnemy.NotCursed = NotCursed;
            newEnemy.maxhp = maxhp;
            newEnemy.atk = atk;
            newEnemy.def = def;
            newEnemy.cri = cri;
            newEnemy.dodge = dodge;
            newEnemy.hit = hit;
            newEnemy.reg = reg;
            newEnemy.spd = spd;
            newEnemy.RES_CC = RES_CC;
            newEnemy.RES_DEBUFF = RES_DEBUFF;
            newEnemy.RES_DOT = RES_DOT;
            newEnemy.name = name;
            newEnemy.AI = AI;
            // Fetches the original item's dictionary from GDEDataManager to read the raw strings
            // stored for BattleObject and Face.
            Dictionary<string, object> _dictFromJson;
            GDEDataManager.Get(_key, out _dictFromJson);
            string objAssetName;
            _dictFromJson.TryGetString(BattleObjectKey, out objAssetName);
            // The stored string is written under the new key before the GameObject is assigned. If
            // BattleObject is null, the setter below sees no change and makes no call, so this
            // string is the clone's only entry for that field.
            GDEDataManager.SetString(newEnemy.Key, BattleObjectKey, objAssetName);
            newEnemy.BattleObject = BattleObject;
            _dictFromJson.TryGetString(FaceKey, out objAssetName);
            GDEDataManager.SetString(newEnemy.Key, FaceKey, objAssetName);
            // Face goes through the same two steps as BattleObject, reusing objAssetName.
            newEnemy.Face = Face;
            // The category object itself is shared with the original, not copied.
            newEnemy.EnemyCate = EnemyCate;
            // Each list is copied into a new List, so adding to or removing from the clone's list
            // leaves the original's list alone, but the elements are the same objects. Each copy
            // is then pushed with its Set_ method, since assigning a list writes nothing by
            // itself.
            newEnemy.PlusActCount = new List<int>(PlusActCount);
            newEnemy.Set_PlusActCount();
            newEnemy.Skills = new List<GDESkillData>(Skills);
            newEnemy.Set_Skills();
            newEnemy.Passives = new List<GDEBuffData>(Passives);
            newEnemy.Set_Passives();
            return newEnemy;
        }

        /// <summary>
        /// Starts from ShallowClone, then replaces the shared parts: the category becomes
        /// EnemyCate.DeepClone(), and Skills and Passives are rebuilt from a DeepClone of each
        /// element.
        /// </summary>
        public GDEEnemyData DeepClone()
        {
            GDEEnemyData newEnemy = ShallowClone();
            newEnemy.EnemyCate = EnemyCate.DeepClone();
            // The list is recreated empty before filling, so a null Skills on the original gives
            // the clone an empty list. Set_Skills then pushes the rebuilt list under the new key.
            newEnemy.Skills = new List<GDESkillData>();
            if(Skills != null)
            {
                foreach(GDESkillData newSkills in Skills)
                {
                    newEnemy.Skills.Add(newSkills.DeepClone());
                }
            }
            newEnemy.Set_Skills();
            newEnemy.Passives = new List<GDEBuffData>();
            if(Passives != null)
            {
                foreach(GDEBuffData newPassives in Passives)
                {
                    newEnemy.Passives.Add(newPassives.DeepClone());
                }
            }
            newEnemy.Set_Passives();
            return newEnemy;
        }

        /// <summary>
        /// Each Reset_ method asks GDEDataManager to reset one field key for this item, then
        /// fetches the item's dictionary and reads that key back into the private field. Reading
        /// into the field bypasses the setter, so no write follows the reset.
        /// </summary>
        public void Reset_Boss()
        {
            GDEDataManager.ResetToDefault(_key, BossKey);
            Dictionary<string, object> defaults;
            GDEDataManager.Get(_key, out defaults);
            defaults.TryGetBool(BossKey, out _Boss);
        }
        public void Reset_NotCursed()
        {
            GDEDataManager.ResetToDefault(_key, NotCursedKey);
            Dictionary<string, object> defaults;
            GDEDataManager.Get(_key, out defaults);
            defaults.TryGetBool(NotCursedKey, out _NotCursed);
        }
        /// <summary>
        /// Integer resets read back with TryGetInt, the same helper LoadFromDict uses for that key.
        /// </summary>
        public void Reset_maxhp()
        {
            GDEDataManager.ResetToDefault(_key, maxhpKey);
            Dictionary<string, object> defaults;
            GDEDataManager.Get(_key, out defaults);
            defaults.TryGetInt(maxhpKey, out _maxhp);
        }
        public void Reset_atk()
        {
            GDEDataManager.ResetToDefault(_key, atkKey);
            Dictionary<string, object> defaults;
            GDEDataManager.Get(_key, out defaults);
            defaults.TryGetInt(atkKey, out _atk);
        }
        public void Reset_def()
        {
            GDEDataManager.ResetToDefault(_key, defKey);
            Dictionary<string, object> defaults;
            GDEDataManager.Get(_key, out defaults);
            defaults.TryGetInt(defKey, out _def);
        }
        public void Reset_cri()
        {
            GDEDataManager.ResetToDefault(_key, criKey);
            Dictionary<string, object> defaults;
            GDEDataManager.Get(_key, out defaults);
            defaults.TryGetInt(criKey, out _cri);
        }
        public void Reset_dodge()
        {
            GDEDataManager.ResetToDefault(_key, dodgeKey);
            Dictionary<string, object> defaults;
            GDEDataManager.Get(_key, out defaults);
            defaults.TryGetInt(dodgeKey, out _dodge);
        }
        public void Reset_hit()
        {
            GDEDataManager.ResetToDefault(_key, hitKey);
            Dictionary<string, object> defaults;
            GDEDataManager.Get(_key, out defaults);
            defaults.TryGetInt(hitKey, out _hit);
        }
        public void Reset_reg()
        {
            GDEDataManager.ResetToDefault(_key, regKey);
            Dictionary<string, object> defaults;
            GDEDataManager.Get(_key, out defaults);
            defaults.TryGetInt(regKey, out _reg);
        }
        public void Reset_spd()
        {
            GDEDataManager.ResetToDefault(_key, spdKey);
            Dictionary<string, object> defaults;
            GDEDataManager.Get(_key, out defaults);
            defaults.TryGetInt(spdKey, out _spd);
        }
        public void Reset_RES_CC()
        {
            GDEDataManager.ResetToDefault(_key, RES_CCKey);
            Dictionary<string, object> defaults;
            GDEDataManager.Get(_key, out defaults);
            defaults.TryGetInt(RES_CCKey, out _RES_CC);
        }
        public void Reset_RES_DEBUFF()
        {
            GDEDataManager.ResetToDefault(_key, RES_DEBUFFKey);
            Dictionary<string, object> defaults;
            GDEDataManager.Get(_key, out defaults);
            defaults.TryGetInt(RES_DEBUFFKey, out _RES_DEBUFF);
        }
        public void Reset_RES_DOT()
        {
            GDEDataManager.ResetToDefault(_key, RES_DOTKey);
            Dictionary<string, object> defaults;
            GDEDataManager.Get(_key, out defaults);
            defaults.TryGetInt(RES_DOTKey, out _RES_DOT);
        }
        /// <summary>
        /// String resets read back with TryGetString.
        /// </summary>
        public void Reset_name()
        {
            GDEDataManager.ResetToDefault(_key, nameKey);
            Dictionary<string, object> defaults;
            GDEDataManager.Get(_key, out defaults);
            defaults.TryGetString(nameKey, out _name);
        }
        public void Reset_AI()
        {
            GDEDataManager.ResetToDefault(_key, AIKey);
            Dictionary<string, object> defaults;
            GDEDataManager.Get(_key, out defaults);
            defaults.TryGetString(AIKey, out _AI);
        }
        /// <summary>
        /// GameObject resets read back with TryGetGameObject, as LoadFromDict does.
        /// </summary>
        public void Reset_BattleObject()
        {
            GDEDataManager.ResetToDefault(_key, BattleObjectKey);
            Dictionary<string, object> defaults;
            GDEDataManager.Get(_key, out defaults);
            defaults.TryGetGameObject(BattleObjectKey, out _BattleObject);
        }
        public void Reset_Face()
        {
            GDEDataManager.ResetToDefault(_key, FaceKey);
            Dictionary<string, object> defaults;
            GDEDataManager.Get(_key, out defaults);
            defaults.TryGetGameObject(FaceKey, out _Face);
        }
        /// <summary>
        /// Replaces the PlusActCount list object with the one read from the dictionary, so any
        /// reference to the old list held elsewhere no longer tracks this field.
        /// </summary>
        public void Reset_PlusActCount()
        {
            GDEDataManager.ResetToDefault(_key, PlusActCountKey);
            Dictionary<string, object> defaults;
            GDEDataManager.Get(_key, out defaults);
            defaults.TryGetIntList(PlusActCountKey, out PlusActCount);
        }
        /// <summary>
        /// The category is rebuilt from its reference string, as in LoadFromDict, and then reset
        /// through its own ResetAll, so resetting this field resets the category item as well.
        /// </summary>
        public void Reset_EnemyCate()
        {
            GDEDataManager.ResetToDefault(_key, EnemyCateKey);
            Dictionary<string, object> defaults;
            GDEDataManager.Get(_key, out defaults);
            string refToGDEEnemyCategoryData;
            defaults.TryGetString(EnemyCateKey, out refToGDEEnemyCategoryData);
            _EnemyCate = new GDEEnemyCategoryData(refToGDEEnemyCategoryData);
            EnemyCate.ResetAll();
        }
        /// <summary>
        /// The list read from the dictionary is passed to GetCustomList for this key, and each
        /// resulting skill is reset with its own ResetAll, carrying the reset into every skill
        /// item.
        /// </summary>
        public void Reset_Skills()
        {
            GDEDataManager.ResetToDefault(_key, SkillsKey);
            Dictionary<string, object> defaults;
            GDEDataManager.Get(_key, out defaults);
            defaults.TryGetCustomList<GDESkillData>(SkillsKey, out Skills);
            Skills = GDEDataManager.GetCustomList<GDESkillData>(_key, SkillsKey, Skills);
            Skills.ForEach((x) => x.ResetAll());
        }
        /// <summary>
        /// Same cascade as Reset_Skills, applied to each buff in Passives.
        /// </summary>
        public void Reset_Passives()
        {
            GDEDataManager.ResetToDefault(_key, PassivesKey);
            Dictionary<string, object> defaults;
            GDEDataManager.Get(_key, out defaults);
            defaults.TryGetCustomList<GDEBuffData>(PassivesKey, out Passives);
            Passives = GDEDataManager.GetCustomList<GDEBuffData>(_key, PassivesKey, Passives);
            Passives.ForEach((x) => x.ResetAll());
        }

        /// <summary>
        /// Resets all 21 field keys in GDEDataManager, then cascades into the category, skills and
        /// passives, and finally fetches the item's dictionary and reloads it through LoadFromDict.
        /// The reload comes last so that every cached field, including the scalars whose Reset_
        /// methods are not called here, matches the reset data.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, maxhpKey);
            GDEDataManager.ResetToDefault(_key, atkKey);
            GDEDataManager.ResetToDefault(_key, defKey);
            GDEDataManager.ResetToDefault(_key, criKey);
            GDEDataManager.ResetToDefault(_key, dodgeKey);
            GDEDataManager.ResetToDefault(_key, hitKey);
            GDEDataManager.ResetToDefault(_key, nameKey);
            GDEDataManager.ResetToDefault(_key, SkillsKey);
            GDEDataManager.ResetToDefault(_key, BattleObjectKey);
            GDEDataManager.ResetToDefault(_key, AIKey);
            GDEDataManager.ResetToDefault(_key, PassivesKey);
            GDEDataManager.ResetToDefault(_key, BossKey);
            GDEDataManager.ResetToDefault(_key, regKey);
            GDEDataManager.ResetToDefault(_key, spdKey);
            GDEDataManager.ResetToDefault(_key, RES_CCKey);
            GDEDataManager.ResetToDefault(_key, RES_DEBUFFKey);
            GDEDataManager.ResetToDefault(_key, RES_DOTKey);
            GDEDataManager.ResetToDefault(_key, PlusActCountKey);
            GDEDataManager.ResetToDefault(_key, EnemyCateKey);
            GDEDataManager.ResetToDefault(_key, NotCursedKey);
            GDEDataManager.ResetToDefault(_key, FaceKey);
            // These three run after the key resets, so the nested items they rebuild come from the
            // already-reset reference and list entries.
            Reset_EnemyCate();
            Reset_Skills();
            Reset_Passives();
            // LoadFromDict parses this dictionary and then also runs LoadFromSavedData, so the
            // final values pass through GDEDataManager's getters once more.
            Dictionary<string, object> copy;
            GDEDataManager.Get(_key, out copy);
            LoadFromDict(_key, copy);
        }
        
    }
    
}
