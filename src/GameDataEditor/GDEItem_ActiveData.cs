/*
 * Holds one data item with fourteen fields: three flags, three integers, a float, three strings, a
 * Texture2D, and three nested records. The nested records are GDESkillData, GDEs_targettypeData
 * and GDEItemClassData, each stored as a string key. Each property caches its value in a private
 * field and, on a real change, writes it to GDEDataManager under the item key and the field name.
 * LoadFromDict rebuilds the cache from a dictionary and creates the nested records from their
 * stored keys, then LoadFromSavedData overlays what GDEDataManager returns. The reset methods
 * restore stored defaults and recurse into the nested records, and the clone methods copy values
 * under a new GUID key.
 */
using System;
using System.Collections.Generic;

namespace GameDataEditor
{
    public class GDEItem_ActiveData : IGDEData
    {
        /// <summary>
        /// Each constant is the field name used in saved dictionaries and in GDEDataManager calls,
        /// so renaming one changes where that value is stored and looked up.
        /// </summary>
        private static string active_fieldKey = "active_field";
        private static string active_battleKey = "active_battle";
        private static string LockKey = "Lock";
        private static string TimeMoneyPriceKey = "TimeMoneyPrice";
        private static string ChargeKey = "Charge";
        private static string AutoChargeKey = "AutoCharge";
        private static string CoolDownTurnKey = "CoolDownTurn";
        private static string nameKey = "name";
        private static string DescriptionKey = "Description";
        private static string FieldUseKey = "FieldUse";
        private static string imageKey = "image";
        private static string BattleUseKey = "BattleUse";
        private static string TargetKey = "Target";
        private static string ItemclassKey = "Itemclass";

        /// <summary>
        /// These are cached values: reading a property returns the field and never calls
        /// GDEDataManager.
        /// </summary>
        private bool _active_field;
        private bool _active_battle;
        private bool _Lock;
        private int _TimeMoneyPrice;
        private int _Charge;
        private int _AutoCharge;
        private float _CoolDownTurn;
        private string _name;
        private string _Description;
        private string _FieldUse;
        private UnityEngine.Texture2D _image;
        /// <summary>
        /// Nested records are held here as objects but read from dictionaries as key strings, as
        /// LoadFromDict's TryGetString calls show.
        /// </summary>
        private GDESkillData _BattleUse;
        private GDEs_targettypeData _Target;
        private GDEItemClassData _Itemclass;

        public GDEItem_ActiveData(string key)
            : base(key)
        {
            // Registration runs in the constructor, so each ShallowClone registers its new GUID
            // key immediately.
            GDEDataManager.RegisterItem(this.SchemaName(), key);
        }

        #region Properties

        public bool active_field
        {
            get
            {
                return _active_field;
            }
            set
            {
                // Storage is skipped when the value is unchanged. Every setter below follows this
                // pattern, so assigning a value equal to a fresh instance's default (false, 0, 0f,
                // null) stores nothing.
                if (_active_field != value)
                {
                    _active_field = value;
                    GDEDataManager.SetBool(_key, active_fieldKey, _active_field);
                }
            }
        }

        public bool active_battle
        {
            get
            {
                return _active_battle;
            }
            set
            {
                if (_active_battle != value)
                {
                    _active_battle = value;
                    GDEDataManager.SetBool(_key, active_battleKey, _active_battle);
                }
            }
        }

        public bool Lock
        {
            get
            {
                return _Lock;
            }
            set
            {
                if (_Lock != value)
                {
                    _Lock = value;
                    GDEDataManager.SetBool(_key, LockKey, _Lock);
                }
            }
        }

        public int TimeMoneyPrice
        {
            get
            {
                return _TimeMoneyPrice;
            }
            set
            {
                if (_TimeMoneyPrice != value)
                {
                    _TimeMoneyPrice = value;
                    GDEDataManager.SetInt(_key, TimeMoneyPriceKey, _TimeMoneyPrice);
                }
            }
        }

        public int Charge
        {
            get
            {
                return _Charge;
            }
            set
            {
                if (_Charge != value)
                {
                    _Charge = value;
                    GDEDataManager.SetInt(_key, ChargeKey, _Charge);
                }
            }
        }

        public int AutoCharge
        {
            get
            {
                return _AutoCharge;
            }
            set
            {
                if (_AutoCharge != value)
                {
                    _AutoCharge = value;
                    GDEDataManager.SetInt(_key, AutoChargeKey, _AutoCharge);
                }
            }
        }

        public float CoolDownTurn
        {
            get
            {
                return _CoolDownTurn;
            }
            set
            {
                // Exact float inequality is used, so any tiny difference, such as 0.1f versus
                // 0.1000001f, counts as a change and is written.
                if (_CoolDownTurn != value)
                {
                    _CoolDownTurn = value;
                    GDEDataManager.SetFloat(_key, CoolDownTurnKey, _CoolDownTurn);
                }
            }
        }

        public string name
        {
            get
            {
                return _name;
            }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    GDEDataManager.SetString(_key, nameKey, _name);
                }
            }
        }

        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                if (_Description != value)
                {
                    _Description = value;
                    GDEDataManager.SetString(_key, DescriptionKey, _Description);
                }
            }
        }

        public string FieldUse
        {
            get
            {
                return _FieldUse;
            }
            set
            {
                if (_FieldUse != value)
                {
                    _FieldUse = value;
                    GDEDataManager.SetString(_key, FieldUseKey, _FieldUse);
                }
            }
        }

        public UnityEngine.Texture2D image
        {
            get
            {
                return _image;
            }
            set
            {
                // For UnityEngine.Object types this uses Unity's overloaded inequality operator
                // rather than plain reference comparison.
                if (_image != value)
                {
                    _image = value;
                    GDEDataManager.SetUnityObject<UnityEngine.Texture2D>(_key, imageKey, _image);
                }
            }
        }

        public GDESkillData BattleUse
        {
            get
            {
                return _BattleUse;
            }
            set
            {
                if (_BattleUse != value)
                {
                    _BattleUse = value;
                    GDEDataManager.SetCustom(_key, BattleUseKey, _BattleUse);
                }
            }
        }

        public GDEs_targettypeData Target
        {
            get
            {
                return _Target;
            }
            set
            {
                if (_Target != value)
                {
                    _Target = value;
                    GDEDataManager.SetCustom(_key, TargetKey, _Target);
                }
            }
        }

        public GDEItemClassData Itemclass
        {
            get
            {
                return _Itemclass;
            }
            set
            {
                if (_Itemclass != value)
                {
                    _Itemclass = value;
                    GDEDataManager.SetCustom(_key, ItemclassKey, _Itemclass);
                }
            }
        }
        #endregion

        #region Methods

        public override Dictionary<string, object> SaveToDict()
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();

            // The schema entry is added first, and each field's ToGDEDict result is then merged in
            // under that field's constant name.
            dict.Add("_gdeSchema", "Item_Active");
            dict.Merge(
                active_field.ToGDEDict (active_fieldKey)
            );
            dict.Merge(
                active_battle.ToGDEDict (active_battleKey)
            );
            dict.Merge(
                Lock.ToGDEDict (LockKey)
            );
            dict.Merge(
                TimeMoneyPrice.ToGDEDict (TimeMoneyPriceKey)
            );
            dict.Merge(
                Charge.ToGDEDict (ChargeKey)
            );
            dict.Merge(
                AutoCharge.ToGDEDict (AutoChargeKey)
            );
            dict.Merge(
                CoolDownTurn.ToGDEDict (CoolDownTurnKey)
            );
            dict.Merge(
                name.ToGDEDict (nameKey)
            );
            dict.Merge(
                Description.ToGDEDict (DescriptionKey)
            );
            dict.Merge(
                FieldUse.ToGDEDict (FieldUseKey)
            );
            dict.Merge(
                image.ToGDEDict (imageKey)
            );
            dict.Merge(
                BattleUse.ToGDEDict(BattleUseKey)
            );
            dict.Merge(
                Target.ToGDEDict(TargetKey)
            );
            dict.Merge(
                Itemclass.ToGDEDict(ItemclassKey)
            );
            return dict;
        }

        public override void UpdateCustomItems(bool rebuildKeyList)
        {
            // Each nested record goes to GDEDataManager.UpdateItem before its own
            // UpdateCustomItems runs, so the walk moves parent to child through the nested records
            // with the same rebuildKeyList flag.
            GDEDataManager.UpdateItem(BattleUse, rebuildKeyList);
            BattleUse.UpdateCustomItems(rebuildKeyList);
            GDEDataManager.UpdateItem(Target, rebuildKeyList);
            Target.UpdateCustomItems(rebuildKeyList);
            GDEDataManager.UpdateItem(Itemclass, rebuildKeyList);
            Itemclass.UpdateCustomItems(rebuildKeyList);
        }

        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;

            // With a null dictionary nothing is read locally; each field keeps its cached value,
            // which LoadFromSavedData passes as the third argument.
            if (dict == null)
                LoadFromSavedData(dataKey);
            else
            {
                dict.TryGetBool(active_fieldKey, out _active_field);
                dict.TryGetBool(active_battleKey, out _active_battle);
                dict.TryGetBool(LockKey, out _Lock);
                dict.TryGetInt(TimeMoneyPriceKey, out _TimeMoneyPrice);
                dict.TryGetInt(ChargeKey, out _Charge);
                dict.TryGetInt(AutoChargeKey, out _AutoCharge);
                dict.TryGetFloat(CoolDownTurnKey, out _CoolDownTurn);
                dict.TryGetString(nameKey, out _name);
                dict.TryGetString(DescriptionKey, out _Description);
                dict.TryGetString(FieldUseKey, out _FieldUse);
                dict.TryGetTexture2D(imageKey, out _image);
                // One guid variable serves all three nested keys; each TryGetString overwrites it
                // before the matching constructor uses it.
                string guid;
                dict.TryGetString(BattleUseKey, out guid);
                // A fresh nested record is built from the stored key string, replacing the
                // previous instance rather than updating it.
                _BattleUse = new GDESkillData(guid);
                dict.TryGetString(TargetKey, out guid);
                _Target = new GDEs_targettypeData(guid);
                dict.TryGetString(ItemclassKey, out guid);
                _Itemclass = new GDEItemClassData(guid);
                // This runs after the dictionary reads, so GDEDataManager's results are assigned
                // last and are what the fields finally hold.
                LoadFromSavedData(dataKey);
            }
        }

        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            // Each getter receives the field's current cached value as its third argument, and the
            // result overwrites the cache.
            _active_field = GDEDataManager.GetBool(_key, active_fieldKey, _active_field);
            _active_battle = GDEDataManager.GetBool(_key, active_battleKey, _active_battle);
            _Lock = GDEDataManager.GetBool(_key, LockKey, _Lock);
            _TimeMoneyPrice = GDEDataManager.GetInt(_key, TimeMoneyPriceKey, _TimeMoneyPrice);
            _Charge = GDEDataManager.GetInt(_key, ChargeKey, _Charge);
            _AutoCharge = GDEDataManager.GetInt(_key, AutoChargeKey, _AutoCharge);
            _CoolDownTurn = GDEDataManager.GetFloat(_key, CoolDownTurnKey, _CoolDownTurn);
            _name = GDEDataManager.GetString(_key, nameKey, _name);
            _Description = GDEDataManager.GetString(_key, DescriptionKey, _Description);
            _FieldUse = GDEDataManager.GetString(_key, FieldUseKey, _FieldUse);
            _image = GDEDataManager.GetUnityObject<UnityEngine.Texture2D>(_key, imageKey, _image);
            // Nested records go through GetCustom, with the instance LoadFromDict just built
            // passed as the third argument.
            _BattleUse = GDEDataManager.GetCustom<GDESkillData>(_key, BattleUseKey, _BattleUse);
            _Target = GDEDataManager.GetCustom<GDEs_targettypeData>(_key, TargetKey, _Target);
            _Itemclass = GDEDataManager.GetCustom<GDEItemClassData>(_key, ItemclassKey, _Itemclass);
        }

        #region Cloning

        /// <summary>
        /// Returns a new item under a fresh GUID key. Its plain fields are copied, and its nested
        /// fields point to the same nested record objects as this item.
        /// </summary>
        public GDEItem_ActiveData ShallowClone()
        {
            string newKey = Guid.NewGuid().ToString();

            GDEItem_ActiveData newData = new GDEItem_ActiveData(newKey);
            // Values are copied through the public setters so each one is written under the new
            // key. A setter skips values equal to the fresh instance's defaults: with Charge 0 or
            // Lock false, nothing is written for that field.
            newData.active_field = active_field;
            newData.active_battle = active_battle;
            newData.Lock = Lock;
            newData.TimeMoneyPrice = TimeMoneyPrice;
            newData.Charge = Charge;
            newData.AutoCharge = AutoCharge;
            newData.CoolDownTurn = CoolDownTurn;
            newData.name = name;
            newData.Description = Description;
            newData.FieldUse = FieldUse;
            Dictionary<string, object> curDict;
            GDEDataManager.Get(_key, out curDict);
            // The image's stored string form is copied directly to the new key before the property
            // is set. The setter writes only when the Texture2D differs, and a null source image
            // does not differ from the clone's null.
            string backing_image;
            curDict.TryGetString("image", out backing_image);
            GDEDataManager.SetString(newData.Key, "image", backing_image);
            newData.image = image;
            // The clone shares the original's nested record instances, so changing a field through
            // newData.BattleUse changes the same object this item's BattleUse refers to.
            newData.BattleUse = BattleUse;
            newData.Target = Target;
            newData.Itemclass = Itemclass;
            return newData;
        }

        /// <summary>
        /// Starts from a shallow clone and differs only in the three nested fields.
        /// </summary>
        public GDEItem_ActiveData DeepClone()
        {
            var newData = ShallowClone();
            // Each nested record is replaced by its own DeepClone, which carries a new key, so the
            // clone no longer shares nested objects with this item.
            newData.BattleUse = BattleUse.DeepClone();
            newData.Target = Target.DeepClone();
            newData.Itemclass = Itemclass.DeepClone();
            return newData;
        }
        #endregion

        #region Reset methods
        public void Reset_active_field()
        {
            // Each single-field reset first restores the stored default, then reads the stored
            // dictionary back into the cached field. The cache is updated without calling the
            // setter, so no further write happens.
            GDEDataManager.ResetToDefault(_key, active_fieldKey);
            Dictionary<string, object> curDict;
            GDEDataManager.Get(_key, out curDict);
            curDict.TryGetBool(active_fieldKey, out _active_field);
        }

        public void Reset_active_battle()
        {
            GDEDataManager.ResetToDefault(_key, active_battleKey);
            Dictionary<string, object> curDict;
            GDEDataManager.Get(_key, out curDict);
            curDict.TryGetBool(active_battleKey, out _active_battle);
        }

        public void Reset_Lock()
        {
            GDEDataManager.ResetToDefault(_key, LockKey);
            Dictionary<string, object> curDict;
            GDEDataManager.Get(_key, out curDict);
            curDict.TryGetBool(LockKey, out _Lock);
        }

        public void Reset_TimeMoneyPrice()
        {
            GDEDataManager.ResetToDefault(_key, TimeMoneyPriceKey);
            Dictionary<string, object> curDict;
            GDEDataManager.Get(_key, out curDict);
            curDict.TryGetInt(TimeMoneyPriceKey, out _TimeMoneyPrice);
        }

        public void Reset_Charge()
        {
            GDEDataManager.ResetToDefault(_key, ChargeKey);
            Dictionary<string, object> curDict;
            GDEDataManager.Get(_key, out curDict);
            curDict.TryGetInt(ChargeKey, out _Charge);
        }

        public void Reset_AutoCharge()
        {
            GDEDataManager.ResetToDefault(_key, AutoChargeKey);
            Dictionary<string, object> curDict;
            GDEDataManager.Get(_key, out curDict);
            curDict.TryGetInt(AutoChargeKey, out _AutoCharge);
        }

        public void Reset_CoolDownTurn()
        {
            GDEDataManager.ResetToDefault(_key, CoolDownTurnKey);
            Dictionary<string, object> curDict;
            GDEDataManager.Get(_key, out curDict);
            curDict.TryGetFloat(CoolDownTurnKey, out _CoolDownTurn);
        }

        public void Reset_name()
        {
            GDEDataManager.ResetToDefault(_key, nameKey);
            Dictionary<string, object> curDict;
            GDEDataManager.Get(_key, out curDict);
            curDict.TryGetString(nameKey, out _name);
        }

        public void Reset_Description()
        {
            GDEDataManager.ResetToDefault(_key, DescriptionKey);
            Dictionary<string, object> curDict;
            GDEDataManager.Get(_key, out curDict);
            curDict.TryGetString(DescriptionKey, out _Description);
        }

        public void Reset_FieldUse()
        {
            GDEDataManager.ResetToDefault(_key, FieldUseKey);
            Dictionary<string, object> curDict;
            GDEDataManager.Get(_key, out curDict);
            curDict.TryGetString(FieldUseKey, out _FieldUse);
        }

        public void Reset_image()
        {
            GDEDataManager.ResetToDefault(_key, imageKey);
            Dictionary<string, object> curDict;
            GDEDataManager.Get(_key, out curDict);
            // The image is read back with TryGetTexture2D, the same call LoadFromDict uses for it.
            curDict.TryGetTexture2D(imageKey, out _image);
        }

        public void Reset_BattleUse()
        {
            GDEDataManager.ResetToDefault(_key, BattleUseKey);
            Dictionary<string, object> curDict;
            GDEDataManager.Get(_key, out curDict);
            string guid;
            curDict.TryGetString(BattleUseKey, out guid);
            // A new nested record is built from the reset key string, and its ResetAll then
            // restores its own fields, so resetting this field recurses into the nested record.
            _BattleUse = new GDESkillData(guid);
            BattleUse.ResetAll();
        }

        public void Reset_Target()
        {
            GDEDataManager.ResetToDefault(_key, TargetKey);
            Dictionary<string, object> curDict;
            GDEDataManager.Get(_key, out curDict);
            string guid;
            curDict.TryGetString(TargetKey, out guid);
            _Target = new GDEs_targettypeData(guid);
            Target.ResetAll();
        }

        public void Reset_Itemclass()
        {
            GDEDataManager.ResetToDefault(_key, ItemclassKey);
            Dictionary<string, object> curDict;
            GDEDataManager.Get(_key, out curDict);
            string guid;
            curDict.TryGetString(ItemclassKey, out guid);
            _Itemclass = new GDEItemClassData(guid);
            Itemclass.ResetAll();
        }

        /// <summary>
        /// Restores every field of this item and of its nested records, then reloads the cache from
        /// storage.
        /// </summary>
        public void ResetAll()
        {
            // All fourteen field keys are reset here, in an order that differs from the
            // declarations.
            GDEDataManager.ResetToDefault(_key, nameKey);
            GDEDataManager.ResetToDefault(_key, imageKey);
            GDEDataManager.ResetToDefault(_key, DescriptionKey);
            GDEDataManager.ResetToDefault(_key, active_fieldKey);
            GDEDataManager.ResetToDefault(_key, active_battleKey);
            GDEDataManager.ResetToDefault(_key, BattleUseKey);
            GDEDataManager.ResetToDefault(_key, LockKey);
            GDEDataManager.ResetToDefault(_key, TimeMoneyPriceKey);
            GDEDataManager.ResetToDefault(_key, FieldUseKey);
            GDEDataManager.ResetToDefault(_key, TargetKey);
            GDEDataManager.ResetToDefault(_key, ChargeKey);
            GDEDataManager.ResetToDefault(_key, CoolDownTurnKey);
            GDEDataManager.ResetToDefault(_key, ItemclassKey);
            GDEDataManager.ResetToDefault(_key, AutoChargeKey);
            // These calls run after the key resets, so each nested rebuild reads the already reset
            // key string.
            Reset_BattleUse();
            Reset_Target();
            Reset_Itemclass();
            Dictionary<string, object> curDict;
            GDEDataManager.Get(_key, out curDict);
            // Reloading through LoadFromDict refreshes every cached field at once. It also builds
            // new nested record instances from the stored key strings, replacing the ones the
            // three reset calls above just made.
            LoadFromDict(_key, curDict);
        }
        #endregion
        #endregion
    }
}
