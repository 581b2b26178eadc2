/*
 * Holds one reward entry as private fields and passes every change to GDEDataManager, using this
 * item's _key plus a key string for each field. Scalar and vector properties pass a value on only
 * when it changes, and the four public lists are passed on only through the matching Set_ method.
 * LoadFromDict fills the fields from a dictionary and then calls LoadFromSavedData, which asks
 * GDEDataManager for each value with the dictionary value as the fallback; SaveToDict goes the
 * other way and builds a dictionary tagged with the schema name. The clone methods copy into a new
 * item under a fresh GUID key, and the Reset methods reset stored keys in GDEDataManager and then
 * reload the fields from it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GameDataEditor
{
    /// <summary>
    /// Builds on IGDEData, which supplies the _key field and the base(key) constructor used below.
    /// </summary>
    public class GDERewardData : IGDEData
    {
        /// <summary>
        /// These strings are the dictionary keys in SaveToDict and LoadFromDict and the field names
        /// in every GDEDataManager call, so renaming one means values kept under the old string are
        /// no longer found by these lookups.
        /// </summary>
        private static string PassiveKey = "Passive";
        private static string ActiveKey = "Active";
        private static string PublicSkillKey = "PublicSkill";
        private static string ScrollKey = "Scroll";
        private static string PotionsKey = "Potions";
        private static string ItemNumKey = "ItemNum";
        private static string SoulKey = "Soul";
        private static string GoldKey = "Gold";
        private static string CrystalKey = "Crystal";
        private static string ItemKeyKey = "ItemKey";
        private static string HealKey = "Heal";
        private static string TimeMoneyKey = "TimeMoney";
        private static string ConsumeKey = "Consume";
        private static string EquipKey = "Equip";
        private static string Item_PublicSkillKey = "Item_PublicSkill";
        private static string Reward_ExtendedKey = "Reward_Extended";
        private static string Item_ConsumeKey = "Item_Consume";
        private static string Item_PassiveKey = "Item_Passive";
        private static string Item_EquipKey = "Item_Equip";
        
        /// <summary>
        /// Backing fields; the load and reset methods write them directly, which skips the setters
        /// and so makes no GDEDataManager Set call.
        /// </summary>
        private int _Passive;
        private int _Active;
        private int _PublicSkill;
        private int _Scroll;
        private int _Potions;
        private Vector2 _ItemNum;
        private Vector3 _Soul;
        private Vector3 _Gold;
        private Vector3 _Crystal;
        private Vector3 _ItemKey;
        private Vector3 _Heal;
        private Vector3 _TimeMoney;
        /// <summary>
        /// Nested items held by reference; LoadFromDict and the Reset methods replace them with new
        /// instances built from key strings.
        /// </summary>
        private GDERandomDropData _Consume;
        private GDERandomDropData _Equip;
        private GDESkillData _Item_PublicSkill;
        /// <summary>
        /// Plain public fields with no setter logic: adding to, removing from or replacing a list
        /// does not reach GDEDataManager until the matching Set_ method runs.
        /// </summary>
        public List<string> Reward_Extended;
        public List<GDEItem_ConsumeData> Item_Consume;
        public List<GDEItem_PassiveData> Item_Passive;
        public List<GDEItem_EquipData> Item_Equip;
        
        public GDERewardData(string key) 
            : base(key)
        {
            // Runs on every construction, including the nested items built in LoadFromDict and the
            // Reset methods and each clone, so each one is registered under its own schema name
            // and key.
            GDEDataManager.RegisterItem(this.SchemaName(), key);
        }
        
        public int Passive
        {
            get
            {
                return _Passive;
            }
            
            set
            {
                // An equal value skips the call, so assigning the current value again leaves
                // GDEDataManager untouched; the same guard is used by every property setter below.
                if(_Passive != value)
                {
                    _Passive = value;
                    GDEDataManager.SetInt(_key, PassiveKey, _Passive);
                }
            }
        }
        
        public int Active
        {
            get
            {
                return _Active;
            }
            
            set
            {
                if(_Active != value)
                {
                    _Active = value;
                    GDEDataManager.SetInt(_key, ActiveKey, _Active);
                }
            }
        }
        
        public int PublicSkill
        {
            get
            {
                return _PublicSkill;
            }
            
            set
            {
                if(_PublicSkill != value)
                {
                    _PublicSkill = value;
                    GDEDataManager.SetInt(_key, PublicSkillKey, _PublicSkill);
                }
            }
        }
        
        public int Scroll
        {
            get
            {
                return _Scroll;
            }
            
            set
            {
                if(_Scroll != value)
                {
                    _Scroll = value;
                    GDEDataManager.SetInt(_key, ScrollKey, _Scroll);
                }
            }
        }
        
        public int Potions
        {
            get
            {
                return _Potions;
            }
            
            set
            {
                if(_Potions != value)
                {
                    _Potions = value;
                    GDEDataManager.SetInt(_key, PotionsKey, _Potions);
                }
            }
        }
        
        public Vector2 ItemNum
        {
            get
            {
                return _ItemNum;
            }
            
            set
            {
                // Unity's vector != treats vectors that are very close as equal, so a change
                // smaller than that tolerance is neither stored nor passed on; the Vector3
                // properties below behave the same way.
                if(_ItemNum != value)
                {
                    _ItemNum = value;
                    GDEDataManager.SetVector2(_key, ItemNumKey, _ItemNum);
                }
            }
        }
        
        public Vector3 Soul
        {
            get
            {
                return _Soul;
            }
            
            set
            {
                if(_Soul != value)
                {
                    _Soul = value;
                    GDEDataManager.SetVector3(_key, SoulKey, _Soul);
                }
            }
        }
        
        public Vector3 Gold
        {
            get
            {
                return _Gold;
            }
            
            set
            {
                if(_Gold != value)
                {
                    _Gold = value;
                    GDEDataManager.SetVector3(_key, GoldKey, _Gold);
                }
            }
        }
        
        public Vector3 Crystal
        {
            get
            {
                return _Crystal;
            }
            
            set
            {
                if(_Crystal != value)
                {
                    _Crystal = value;
                    GDEDataManager.SetVector3(_key, CrystalKey, _Crystal);
                }
            }
        }
        
        public Vector3 ItemKey
        {
            get
            {
                return _ItemKey;
            }
            
            set
            {
                if(_ItemKey != value)
                {
                    _ItemKey = value;
                    GDEDataManager.SetVector3(_key, ItemKeyKey, _ItemKey);
                }
            }
        }
        
        public Vector3 Heal
        {
            get
            {
                return _Heal;
            }
            
            set
            {
                if(_Heal != value)
                {
                    _Heal = value;
                    GDEDataManager.SetVector3(_key, HealKey, _Heal);
                }
            }
        }
        
        public Vector3 TimeMoney
        {
            get
            {
                return _TimeMoney;
            }
            
            set
            {
                if(_TimeMoney != value)
                {
                    _TimeMoney = value;
                    GDEDataManager.SetVector3(_key, TimeMoneyKey, _TimeMoney);
                }
            }
        }
        
        public GDERandomDropData Consume
        {
            get
            {
                return _Consume;
            }
            
            set
            {
                // For these object-valued properties the nested item object itself is handed to
                // SetCustom, and the guard depends on how != compares the two references.
                if(_Consume!=value)
                {
                    _Consume = value;
                    GDEDataManager.SetCustom<GDERandomDropData>(_key, ConsumeKey, _Consume);
                }
            }
        }
        
        public GDERandomDropData Equip
        {
            get
            {
                return _Equip;
            }
            
            set
            {
                if(_Equip!=value)
                {
                    _Equip = value;
                    GDEDataManager.SetCustom<GDERandomDropData>(_key, EquipKey, _Equip);
                }
            }
        }
        
        public GDESkillData Item_PublicSkill
        {
            get
            {
                return _Item_PublicSkill;
            }
            
            set
            {
                if(_Item_PublicSkill!=value)
                {
                    _Item_PublicSkill = value;
                    GDEDataManager.SetCustom<GDESkillData>(_key, Item_PublicSkillKey, _Item_PublicSkill);
                }
            }
        }
        
        /// <summary>
        /// Passes the whole current list under its key; call it after any change to
        /// Reward_Extended, since the field has no setter to do it.
        /// </summary>
        public void Set_Reward_Extended()
        {
            GDEDataManager.SetStringList(_key, Reward_ExtendedKey, this.Reward_Extended);
        }
        
        public void Set_Item_Consume()
        {
            GDEDataManager.SetCustomList<GDEItem_ConsumeData>(_key, Item_ConsumeKey, this.Item_Consume);
        }
        
        public void Set_Item_Passive()
        {
            GDEDataManager.SetCustomList<GDEItem_PassiveData>(_key, Item_PassiveKey, this.Item_Passive);
        }
        
        public void Set_Item_Equip()
        {
            GDEDataManager.SetCustomList<GDEItem_EquipData>(_key, Item_EquipKey, this.Item_Equip);
        }
        
        public override Dictionary<string, object> SaveToDict()
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            // The schema tag is added first and is the same for every Reward item; the field
            // entries are merged in after it.
            dict.Add("_gdeSchema", "Reward");
            // Each value is read through its property getter, so the dictionary shows the
            // in-memory fields and not whatever GDEDataManager holds.
            dict.Merge(true, Passive.ToGDEDict(PassiveKey));
            dict.Merge(true, Active.ToGDEDict(ActiveKey));
            dict.Merge(true, PublicSkill.ToGDEDict(PublicSkillKey));
            dict.Merge(true, Scroll.ToGDEDict(ScrollKey));
            dict.Merge(true, Potions.ToGDEDict(PotionsKey));
            dict.Merge(true, ItemNum.ToGDEDict(ItemNumKey));
            dict.Merge(true, Soul.ToGDEDict(SoulKey));
            dict.Merge(true, Gold.ToGDEDict(GoldKey));
            dict.Merge(true, Crystal.ToGDEDict(CrystalKey));
            dict.Merge(true, ItemKey.ToGDEDict(ItemKeyKey));
            dict.Merge(true, Heal.ToGDEDict(HealKey));
            dict.Merge(true, TimeMoney.ToGDEDict(TimeMoneyKey));
            dict.Merge(true, Reward_Extended.ToGDEDict(Reward_ExtendedKey));
            dict.Merge(true, Consume.ToGDEDict<GDERandomDropData>(ConsumeKey));
            dict.Merge(true, Equip.ToGDEDict<GDERandomDropData>(EquipKey));
            dict.Merge(true, Item_PublicSkill.ToGDEDict<GDESkillData>(Item_PublicSkillKey));
            dict.Merge(true, Item_Consume.ToGDEDict<GDEItem_ConsumeData>(Item_ConsumeKey));
            dict.Merge(true, Item_Passive.ToGDEDict<GDEItem_PassiveData>(Item_PassiveKey));
            dict.Merge(true, Item_Equip.ToGDEDict<GDEItem_EquipData>(Item_EquipKey));
            return dict;
        }
        
        /// <summary>
        /// Passes each nested item to GDEDataManager.UpdateItem and then lets it update its own
        /// nested items, so the whole tree below this reward is walked depth first.
        /// </summary>
        public override void UpdateCustomItems(bool rebuildKeyList) 
        {
            // The three single nested items are used without a null check, so they must already be
            // set, as LoadFromDict does.
            GDEDataManager.UpdateItem(Consume, rebuildKeyList);
            Consume.UpdateCustomItems(rebuildKeyList);
            GDEDataManager.UpdateItem(Equip, rebuildKeyList);
            Equip.UpdateCustomItems(rebuildKeyList);
            GDEDataManager.UpdateItem(Item_PublicSkill, rebuildKeyList);
            Item_PublicSkill.UpdateCustomItems(rebuildKeyList);
            // A null list is skipped and an empty list does nothing; otherwise elements are
            // handled in list order.
            if(Item_Consume!=null)
            {
                for(int i = 0; i < Item_Consume.Count; i++)
                {
                    GDEDataManager.UpdateItem(Item_Consume[i], rebuildKeyList);
                    Item_Consume[i].UpdateCustomItems(rebuildKeyList);
                }
            }
            if(Item_Passive!=null)
            {
                for(int i = 0; i < Item_Passive.Count; i++)
                {
                    GDEDataManager.UpdateItem(Item_Passive[i], rebuildKeyList);
                    Item_Passive[i].UpdateCustomItems(rebuildKeyList);
                }
            }
            if(Item_Equip!=null)
            {
                for(int i = 0; i < Item_Equip.Count; i++)
                {
                    GDEDataManager.UpdateItem(Item_Equip[i], rebuildKeyList);
                    Item_Equip[i].UpdateCustomItems(rebuildKeyList);
                }
            }
        }
        
        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict )
        {
            // _key is set before the null check, so both branches leave the item bound to dataKey.
            _key = dataKey;
            if(dict == null)
            {
                // With no dictionary, values come only from GDEDataManager, with the current field
                // values as the fallbacks.
                LoadFromSavedData(dataKey);
                return;
            }
            // Because these are out parameters, each field is always assigned by the call, whether
            // or not the key is in the dictionary.
            dict.TryGetInt(PassiveKey, out _Passive);
            dict.TryGetInt(ActiveKey, out _Active);
            dict.TryGetInt(PublicSkillKey, out _PublicSkill);
            dict.TryGetInt(ScrollKey, out _Scroll);
            dict.TryGetInt(PotionsKey, out _Potions);
            dict.TryGetVector2(ItemNumKey, out _ItemNum);
            dict.TryGetVector3(SoulKey, out _Soul);
            dict.TryGetVector3(GoldKey, out _Gold);
            dict.TryGetVector3(CrystalKey, out _Crystal);
            dict.TryGetVector3(ItemKeyKey, out _ItemKey);
            dict.TryGetVector3(HealKey, out _Heal);
            dict.TryGetVector3(TimeMoneyKey, out _TimeMoney);
            // Nested items are stored as key strings; a new instance is built for each key read,
            // and its constructor registers it.
            string tmpClassKey; 
            dict.TryGetString(ConsumeKey, out tmpClassKey);
            _Consume = new GDERandomDropData(tmpClassKey);
            dict.TryGetString(EquipKey, out tmpClassKey);
            _Equip = new GDERandomDropData(tmpClassKey);
            dict.TryGetString(Item_PublicSkillKey, out tmpClassKey);
            _Item_PublicSkill = new GDESkillData(tmpClassKey);
                        // The lists are replaced outright by whatever the TryGet calls hand back.
                        dict.TryGetStringList(Reward_ExtendedKey, out Reward_Extended);
            dict.TryGetCustomList(Item_ConsumeKey, out Item_Consume);
            dict.TryGetCustomList(Item_PassiveKey, out Item_Passive);
            dict.TryGetCustomList(Item_EquipKey, out Item_Equip);
            
            // Runs last so that values held by GDEDataManager override those just read from the
            // dictionary.
            LoadFromSavedData(dataKey);
        }
        
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            // The third argument is the fallback; passing the current field keeps the dictionary
            // value when nothing else is returned, e.g. Passive read as 3 from the dictionary
            // stays 3 unless GetInt hands back another value.
            _Passive = GDEDataManager.GetInt(_key, PassiveKey, _Passive);
            _Active = GDEDataManager.GetInt(_key, ActiveKey, _Active);
            _PublicSkill = GDEDataManager.GetInt(_key, PublicSkillKey, _PublicSkill);
            _Scroll = GDEDataManager.GetInt(_key, ScrollKey, _Scroll);
            _Potions = GDEDataManager.GetInt(_key, PotionsKey, _Potions);
            _ItemNum = GDEDataManager.GetVector2(_key, ItemNumKey, _ItemNum);
            _Soul = GDEDataManager.GetVector3(_key, SoulKey, _Soul);
            _Gold = GDEDataManager.GetVector3(_key, GoldKey, _Gold);
            _Crystal = GDEDataManager.GetVector3(_key, CrystalKey, _Crystal);
            _ItemKey = GDEDataManager.GetVector3(_key, ItemKeyKey, _ItemKey);
            _Heal = GDEDataManager.GetVector3(_key, HealKey, _Heal);
            _TimeMoney = GDEDataManager.GetVector3(_key, TimeMoneyKey, _TimeMoney);
            _Consume = GDEDataManager.GetCustom<GDERandomDropData>(_key, ConsumeKey, _Consume);
            _Equip = GDEDataManager.GetCustom<GDERandomDropData>(_key, EquipKey, _Equip);
            _Item_PublicSkill = GDEDataManager.GetCustom<GDESkillData>(_key, Item_PublicSkillKey, _Item_PublicSkill);
                        Reward_Extended = GDEDataManager.GetStringList(_key, Reward_ExtendedKey, Reward_Extended);
            Item_Consume = GDEDataManager.GetCustomList<GDEItem_ConsumeData>(_key, Item_ConsumeKey, Item_Consume);
            Item_Passive = GDEDataManager.GetCustomList<GDEItem_PassiveData>(_key, Item_PassiveKey, Item_Passive);
            Item_Equip = GDEDataManager.GetCustomList<GDEItem_EquipData>(_key, Item_EquipKey, Item_Equip);
        }
        /// <summary>
        /// The copy shares Consume, Equip and Item_PublicSkill with this item; only the lists are
        /// new, and their elements are still shared.
        /// </summary>
        public GDERewardData ShallowClone()
        {
            // A new GUID gives the copy a distinct key, so its values sit apart from the source
            // item's.
            string _classKey = System.Guid.NewGuid().ToString();
            // The initializer runs each property setter, and the new item's fields start at their
            // C# defaults, so only values that differ are passed on: with Passive at 0 no SetInt
            // call is made, with Passive at 5 one is. All four lists must be non-null here,
            // because the List<T> copy constructor throws ArgumentNullException on null.
            var f = new GDERewardData( _classKey)
            {
                Passive = Passive,
                Active = Active,
                PublicSkill = PublicSkill,
                Scroll = Scroll,
                Potions = Potions,
                ItemNum = ItemNum,
                Soul = Soul,
                Gold = Gold,
                Crystal = Crystal,
                ItemKey = ItemKey,
                Heal = Heal,
                TimeMoney = TimeMoney,
                                Consume = Consume,
                Equip = Equip,
                Item_PublicSkill = Item_PublicSkill,
                Reward_Extended = new List<string>(Reward_Extended),
                Item_Consume = new List<GDEItem_ConsumeData>(Item_Consume),
                Item_Passive = new List<GDEItem_PassiveData>(Item_Passive),
                Item_Equip = new List<GDEItem_EquipData>(Item_Equip),
            };
            
            // The list fields have no setters, so the copied lists are passed on explicitly here.
            f.Set_Reward_Extended();
            f.Set_Item_Consume();
            f.Set_Item_Passive();
            f.Set_Item_Equip();
            return f;
        }
        public GDERewardData DeepClone()
        {
            // Starts from the shallow copy, which already holds the new key, the scalar values and
            // a copied Reward_Extended; since strings are immutable, that copied list is enough.
            GDERewardData f = ShallowClone();
            
            // Each shared nested item is replaced by its own deep copy, assigned through the
            // property so the setter's change check runs.
            f.Consume = Consume.DeepClone();
            f.Equip = Equip.DeepClone();
            f.Item_PublicSkill = Item_PublicSkill.DeepClone();
            // A fresh list is always made, so a null source list gives an empty list in the copy;
            // each element is deep-copied, and the list is passed on once it is filled.
            f.Item_Consume = new List<GDEItem_ConsumeData>();
            if(Item_Consume!=null)
            {
                foreach(var _item in Item_Consume)
                {
                    f.Item_Consume.Add(_item.DeepClone());
                }
            }
            f.Set_Item_Consume();
            f.Item_Passive = new List<GDEItem_PassiveData>();
            if(Item_Passive!=null)
            {
                foreach(var _item in Item_Passive)
                {
                    f.Item_Passive.Add(_item.DeepClone());
                }
            }
            f.Set_Item_Passive();
            f.Item_Equip = new List<GDEItem_EquipData>();
            if(Item_Equip!=null)
            {
                foreach(var _item in Item_Equip)
                {
                    f.Item_Equip.Add(_item.DeepClone());
                }
            }
            f.Set_Item_Equip();
            return f;
        }
        
        /// <summary>
        /// Each Reset_ method resets the stored key, fetches the item's dictionary from
        /// GDEDataManager and writes the field directly from it, so no Set call follows.
        /// </summary>
        public void Reset_Passive()
        {
            GDEDataManager.ResetToDefault(_key, PassiveKey);
            Dictionary<string,object> dict;
            GDEDataManager.Get(_key, out dict);
            // dict must be non-null here, or this call on it fails.
            dict.TryGetInt(PassiveKey, out _Passive);
        }
        
        public void Reset_Active()
        {
            GDEDataManager.ResetToDefault(_key, ActiveKey);
            Dictionary<string,object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(ActiveKey, out _Active);
        }
        
        public void Reset_PublicSkill()
        {
            GDEDataManager.ResetToDefault(_key, PublicSkillKey);
            Dictionary<string,object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(PublicSkillKey, out _PublicSkill);
        }
        
        public void Reset_Scroll()
        {
            GDEDataManager.ResetToDefault(_key, ScrollKey);
            Dictionary<string,object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(ScrollKey, out _Scroll);
        }
        
        public void Reset_Potions()
        {
            GDEDataManager.ResetToDefault(_key, PotionsKey);
            Dictionary<string,object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(PotionsKey, out _Potions);
        }
        
        public void Reset_ItemNum()
        {
            GDEDataManager.ResetToDefault(_key, ItemNumKey);
            Dictionary<string,object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetVector2(ItemNumKey, out _ItemNum);
        }
        
        public void Reset_Soul()
        {
            GDEDataManager.ResetToDefault(_key, SoulKey);
            Dictionary<string,object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetVector3(SoulKey, out _Soul);
        }
        
        public void Reset_Gold()
        {
            GDEDataManager.ResetToDefault(_key, GoldKey);
            Dictionary<string,object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetVector3(GoldKey, out _Gold);
        }
        
        public void Reset_Crystal()
        {
            GDEDataManager.ResetToDefault(_key, CrystalKey);
            Dictionary<string,object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetVector3(CrystalKey, out _Crystal);
        }
        
        public void Reset_ItemKey()
        {
            GDEDataManager.ResetToDefault(_key, ItemKeyKey);
            Dictionary<string,object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetVector3(ItemKeyKey, out _ItemKey);
        }
        
        public void Reset_Heal()
        {
            GDEDataManager.ResetToDefault(_key, HealKey);
            Dictionary<string,object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetVector3(HealKey, out _Heal);
        }
        
        public void Reset_TimeMoney()
        {
            GDEDataManager.ResetToDefault(_key, TimeMoneyKey);
            Dictionary<string,object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetVector3(TimeMoneyKey, out _TimeMoney);
        }
        
        public void Reset_Reward_Extended()
        {
            GDEDataManager.ResetToDefault(_key, Reward_ExtendedKey);
            Dictionary<string,object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetStringList(Reward_ExtendedKey, out Reward_Extended);
        }
        
        public void Reset_Consume()
        {
            GDEDataManager.ResetToDefault(_key, ConsumeKey);
            Dictionary<string,object> dict;
            GDEDataManager.Get(_key, out dict);
            // The nested item is rebuilt from the key string now in the dictionary and then reset
            // as a whole, so its own fields are reset as well.
            string tmpClassKey;
            dict.TryGetString(ConsumeKey, out tmpClassKey);
            _Consume = new GDERandomDropData(tmpClassKey);
            Consume.ResetAll();
        }
        
        public void Reset_Equip()
        {
            GDEDataManager.ResetToDefault(_key, EquipKey);
            Dictionary<string,object> dict;
            GDEDataManager.Get(_key, out dict);
            string tmpClassKey;
            dict.TryGetString(EquipKey, out tmpClassKey);
            _Equip = new GDERandomDropData(tmpClassKey);
            Equip.ResetAll();
        }
        
        public void Reset_Item_PublicSkill()
        {
            GDEDataManager.ResetToDefault(_key, Item_PublicSkillKey);
            Dictionary<string,object> dict;
            GDEDataManager.Get(_key, out dict);
            string tmpClassKey;
            dict.TryGetString(Item_PublicSkillKey, out tmpClassKey);
            _Item_PublicSkill = new GDESkillData(tmpClassKey);
            Item_PublicSkill.ResetAll();
        }
        
        public void Reset_Item_Consume()
        {
            GDEDataManager.ResetToDefault(_key, Item_ConsumeKey);
            Dictionary<string,object> dict;
            GDEDataManager.Get(_key, out dict);
            // Read from the dictionary first, then from GDEDataManager with that result as the
            // fallback, the same two steps LoadFromDict and LoadFromSavedData use.
            dict.TryGetCustomList(Item_ConsumeKey, out Item_Consume);
            Item_Consume = GDEDataManager.GetCustomList<GDEItem_ConsumeData>(_key, Item_ConsumeKey, Item_Consume);
            // Each element is reset in turn, which needs a non-null list, since ForEach cannot be
            // called on null.
            Item_Consume.ForEach(x => x.ResetAll());
        }
        
        public void Reset_Item_Passive()
        {
            GDEDataManager.ResetToDefault(_key, Item_PassiveKey);
            Dictionary<string,object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetCustomList(Item_PassiveKey, out Item_Passive);
            Item_Passive = GDEDataManager.GetCustomList<GDEItem_PassiveData>(_key, Item_PassiveKey, Item_Passive);
            Item_Passive.ForEach(x => x.ResetAll());
        }
        
        public void Reset_Item_Equip()
        {
            GDEDataManager.ResetToDefault(_key, Item_EquipKey);
            Dictionary<string,object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetCustomList(Item_EquipKey, out Item_Equip);
            Item_Equip = GDEDataManager.GetCustomList<GDEItem_EquipData>(_key, Item_EquipKey, Item_Equip);
            Item_Equip.ForEach(x => x.ResetAll());
        }
        
        /// <summary>
        /// Resets every one of the 19 field keys, then rebuilds and resets the six nested items and
        /// lists, then reloads all fields through LoadFromDict.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, SoulKey);
            GDEDataManager.ResetToDefault(_key, GoldKey);
            GDEDataManager.ResetToDefault(_key, ConsumeKey);
            GDEDataManager.ResetToDefault(_key, PassiveKey);
            GDEDataManager.ResetToDefault(_key, ItemNumKey);
            GDEDataManager.ResetToDefault(_key, CrystalKey);
            GDEDataManager.ResetToDefault(_key, ActiveKey);
            GDEDataManager.ResetToDefault(_key, ItemKeyKey);
            GDEDataManager.ResetToDefault(_key, HealKey);
            GDEDataManager.ResetToDefault(_key, Item_ConsumeKey);
            GDEDataManager.ResetToDefault(_key, Item_PassiveKey);
            GDEDataManager.ResetToDefault(_key, Item_EquipKey);
            GDEDataManager.ResetToDefault(_key, TimeMoneyKey);
            GDEDataManager.ResetToDefault(_key, EquipKey);
            GDEDataManager.ResetToDefault(_key, PublicSkillKey);
            GDEDataManager.ResetToDefault(_key, Item_PublicSkillKey);
            GDEDataManager.ResetToDefault(_key, ScrollKey);
            GDEDataManager.ResetToDefault(_key, Reward_ExtendedKey);
            GDEDataManager.ResetToDefault(_key, PotionsKey);
            // These run after the keys are reset, so each nested item is rebuilt from the reset
            // key string before it is reset itself.
            Reset_Consume();
            Reset_Equip();
            Reset_Item_PublicSkill();
            Reset_Item_Consume();
            Reset_Item_Passive();
            Reset_Item_Equip();
            Dictionary<string,object> dict;
            GDEDataManager.Get(_key, out dict);
            // Reloading through LoadFromDict rebuilds the nested items once more from the
            // dictionary and then applies GDEDataManager's values over the top.
            LoadFromDict(_key, dict);
        }
    }
}
