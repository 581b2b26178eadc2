/*
 * Holds one record of the Item_Equip schema in memory and keeps it in step with GDEDataManager
 * under the record's key. Each scalar property writes through to the manager only when its value
 * changes. The nested item class and the list of skill records are handled as custom items.
 * LoadFromDict takes defaults from a dictionary and then lets saved data override them; SaveToDict
 * goes the other way and builds a dictionary. The clone methods copy a record under a fresh key,
 * and the reset methods restore manager defaults and reload the fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;

namespace GameDataEditor
{
    public class GDEItem_EquipData : IGDEData
    {
        /// <summary>
        /// Passes the key to the base type, then registers the key with the manager under this
        /// record's schema name, so a new instance is known to the manager as soon as it exists.
        /// </summary>
        public GDEItem_EquipData(string key) : base(key)
        {
            GDEDataManager.RegisterItem(this.SchemaName(), key);
        }

        public bool Lock
        {
            get { return _Lock; }
            set
            {
                // Writes through only on a real change, so assigning the value already held makes
                // no manager call.
                if (_Lock != value)
                {
                    _Lock = value;
                    GDEDataManager.SetBool(_key,LockKey,_Lock);
                }
            }
        }
        private bool _Lock;

        /// <summary>
        /// Each of these static key names is used by the setter, SaveToDict, LoadFromDict,
        /// LoadFromSavedData and the reset methods, so changing one changes where the field is
        /// stored and read everywhere.
        /// </summary>
        private static string LockKey = "Lock";

        public bool Off
        {
            get { return _Off; }
            set
            {
                if (_Off != value)
                {
                    _Off = value;
                    GDEDataManager.SetBool(_key,OffKey,_Off);
                }
            }
        }
        private bool _Off;

        private static string OffKey = "Off";

        public bool SpecialUnlock
        {
            get { return _SpecialUnlock; }
            set
            {
                if (_SpecialUnlock != value)
                {
                    _SpecialUnlock = value;
                    GDEDataManager.SetBool(_key,SpecialUnlockKey,_SpecialUnlock);
                }
            }
        }
        private bool _SpecialUnlock;

        private static string SpecialUnlockKey = "SpecialUnlock";

        public int TimeMoneyPrice
        {
            get { return _TimeMoneyPrice; }
            set
            {
                if (_TimeMoneyPrice != value)
                {
                    _TimeMoneyPrice = value;
                    GDEDataManager.SetInt(_key,TimeMoneyPriceKey,_TimeMoneyPrice);
                }
            }
        }
        private int _TimeMoneyPrice;

        private static string TimeMoneyPriceKey = "TimeMoneyPrice";

        public string name
        {
            get { return _name; }
            set
            {
                // The string inequality compares by value, so assigning an equal string makes no
                // write. Null and a non-null string count as different.
                if (_name != value)
                {
                    _name = value;
                    GDEDataManager.SetString(_key,nameKey,_name);
                }
            }
        }
        private string _name;

        private static string nameKey = "name";

        public string Description
        {
            get { return _Description; }
            set
            {
                if (_Description != value)
                {
                    _Description = value;
                    GDEDataManager.SetString(_key,DescriptionKey,_Description);
                }
            }
        }
        private string _Description;

        private static string DescriptionKey = "Description";

        public string Equip_Script
        {
            get { return _Equip_Script; }
            set
            {
                if (_Equip_Script != value)
                {
                    _Equip_Script = value;
                    GDEDataManager.SetString(_key,Equip_ScriptKey,_Equip_Script);
                }
            }
        }
        private string _Equip_Script;

        private static string Equip_ScriptKey = "Equip_Script";

        public Texture2D image
        {
            get { return _image; }
            set
            {
                // Compared by reference like any Unity object, so assigning a different texture
                // instance always writes through.
                if (_image != value)
                {
                    _image = value;
                    GDEDataManager.SetUnityObject(_key,imageKey,_image);
                }
            }
        }
        private Texture2D _image;

        private static string imageKey = "image";

        public GDEItemClassData Itemclass
        {
            get { return _Itemclass; }
            set
            {
                if (_Itemclass != value)
                {
                    _Itemclass = value;
                    // Stored as a custom item reference under this record's key, not as a copy of
                    // the nested record's fields.
                    GDEDataManager.SetCustom(_key,ItemclassKey,_Itemclass);
                }
            }
        }
        private GDEItemClassData _Itemclass;

        private static string ItemclassKey = "Itemclass";

        /// <summary>
        /// A plain public field with no setter, so adding to, removing from or replacing this list
        /// is not written to the manager until Set_EquipSkill is called.
        /// </summary>
        public List<GDESkillData> EquipSkill;
        /// <summary>
        /// Writes the whole current EquipSkill list to the manager. Callers must invoke it after
        /// any change to the list.
        /// </summary>
        public void Set_EquipSkill()
        {
            GDEDataManager.SetCustomList(_key,EquipSkillKey,EquipSkill);
        }

        private static string EquipSkillKey = "EquipSkill";

        public override Dictionary<string, object> SaveToDict()
        {
            var saveDict = new Dictionary<string, object>();
            // Tags the dictionary with its schema name before the fields are merged in.
            saveDict.Add("_gdeSchema", "Item_Equip");
            // Reads through the public properties, so the dictionary reflects the in-memory values
            // rather than what the manager holds.
            saveDict.Merge(true,Lock.ToGDEDict(LockKey));
            saveDict.Merge(true,Off.ToGDEDict(OffKey));
            saveDict.Merge(true,SpecialUnlock.ToGDEDict(SpecialUnlockKey));
            saveDict.Merge(true,TimeMoneyPrice.ToGDEDict(TimeMoneyPriceKey));
            saveDict.Merge(true,name.ToGDEDict(nameKey));
            saveDict.Merge(true,Description.ToGDEDict(DescriptionKey));
            saveDict.Merge(true,Equip_Script.ToGDEDict(Equip_ScriptKey));
            saveDict.Merge(true,image.ToGDEDict(imageKey));
            saveDict.Merge(true,Itemclass.ToGDEDict(ItemclassKey));
            saveDict.Merge(true,EquipSkill.ToGDEDict(EquipSkillKey));
            return saveDict;
        }

        public override void UpdateCustomItems(bool rebuildKeyList)
        {
            // Registers the nested item class and then each skill with the manager, recursing into
            // each one so that items nested deeper are updated too.
            GDEDataManager.UpdateItem(Itemclass, rebuildKeyList);
            Itemclass.UpdateCustomItems(rebuildKeyList);
            // A null skill list is skipped, so a record without skills updates only its item
            // class.
            if(EquipSkill != null){
                for (int i = 0; i < EquipSkill.Count; ++i)
                {
                    GDEDataManager.UpdateItem(EquipSkill[i], rebuildKeyList);
                    EquipSkill[i].UpdateCustomItems(rebuildKeyList);
                }
            }
        }
                    
        /// <summary>
        /// With no dictionary it loads only from saved data. Otherwise it fills the backing fields
        /// from the dictionary first, and those values become the fallbacks that LoadFromSavedData
        /// keeps wherever nothing is saved.
        /// </summary>
        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
        {
            _key = dataKey;
            if (dict == null)
            {
                this.LoadFromSavedData(dataKey);
                return;
            }

            // Writes straight to the backing fields, so loading triggers none of the setters'
            // write-backs.
            dict.TryGetBool(LockKey, out _Lock);
            dict.TryGetBool(OffKey, out _Off);
            dict.TryGetBool(SpecialUnlockKey, out _SpecialUnlock);
            dict.TryGetInt(TimeMoneyPriceKey, out _TimeMoneyPrice);
            dict.TryGetString(nameKey, out _name);
            dict.TryGetString(DescriptionKey, out _Description);
            dict.TryGetString(Equip_ScriptKey, out _Equip_Script);
            dict.TryGetTexture2D(imageKey, out _image);
            string itemclassKey;
            // The dictionary holds only the item class's key string. A new GDEItemClassData is
            // built from that key, and that object loads its own fields.
            dict.TryGetString(ItemclassKey, out itemclassKey);
            _Itemclass = new GDEItemClassData(itemclassKey);
            dict.TryGetCustomList<string, object, GDESkillData>(EquipSkillKey, out EquipSkill);
            // Must run last so that saved values override the dictionary defaults just read.
            this.LoadFromSavedData(dataKey);
        }

        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            // Each read passes the current field as its default, so a field with no saved value
            // keeps what it already held. For example, a Lock of true taken from the dictionary
            // stays true when nothing is saved for Lock.
            _Lock = GDEDataManager.GetBool(_key, LockKey, _Lock);
            _Off = GDEDataManager.GetBool(_key, OffKey, _Off);
            _SpecialUnlock = GDEDataManager.GetBool(_key, SpecialUnlockKey, _SpecialUnlock);
            _TimeMoneyPrice = GDEDataManager.GetInt(_key, TimeMoneyPriceKey, _TimeMoneyPrice);
            _name = GDEDataManager.GetString(_key, nameKey, _name);
            _Description = GDEDataManager.GetString(_key, DescriptionKey, _Description);
            _Equip_Script = GDEDataManager.GetString(_key, Equip_ScriptKey, _Equip_Script);
            _image = GDEDataManager.GetUnityObject<Texture2D>(_key, imageKey, _image);
            _Itemclass = GDEDataManager.GetCustom<GDEItemClassData>(_key, ItemclassKey, _Itemclass);
            EquipSkill = GDEDataManager.GetCustomList<GDESkillData>(_key, EquipSkillKey, EquipSkill);
       }

        /// <summary>
        /// Creates a record under a new GUID key and copies each field through the setters, so
        /// every changed field is written under the new key. The item class and the skill elements
        /// stay shared with the source; only the list container is new.
        /// </summary>
        public GDEItem_EquipData ShallowClone()
        {
            //Generate a random unique key
            string uniqueKey = System.Guid.NewGuid().ToString();
            GDEItem_EquipData item_EquipData = new GDEItem_EquipData(uniqueKey);
            item_EquipData.Lock = Lock;
            item_EquipData.Off = Off;
            item_EquipData.SpecialUnlock = SpecialUnlock;
            item_EquipData.TimeMoneyPrice = TimeMoneyPrice;
            item_EquipData.name = name;
            item_EquipData.Description = Description;
            item_EquipData.Equip_Script = Equip_Script;
            Dictionary<string, object> dict;
            // Copies the raw stored string for image from the source's manager entry to the
            // clone's entry before the texture itself is assigned.
            GDEDataManager.Get(_key, out dict);
            string src_imageKey;
            dict.TryGetString(imageKey, out src_imageKey);
            GDEDataManager.SetString(item_EquipData.Key, imageKey, src_imageKey);
            item_EquipData.image = image;
            item_EquipData.Itemclass = Itemclass;
            // Builds a new list so that adding to or removing from the clone's list leaves the
            // source's list unchanged. It is then written under the clone's key.
            item_EquipData.EquipSkill = new List<GDESkillData>(EquipSkill);
            item_EquipData.Set_EquipSkill();
            return item_EquipData;
        }
        
        /// <summary>
        /// Starts from a shallow clone, then replaces the shared item class and skill elements with
        /// deep copies. A null source skill list gives an empty list.
        /// </summary>
        public GDEItem_EquipData DeepClone()
        {
            GDEItem_EquipData item_EquipData = ShallowClone();
            item_EquipData.Itemclass = Itemclass.DeepClone();
            item_EquipData.EquipSkill = new List<GDESkillData>();
            if (EquipSkill != null)
            {
                foreach (var arrayItem in EquipSkill)
                {
                    item_EquipData.EquipSkill.Add(arrayItem.DeepClone());
                }
            }
            // Needed again because replacing the list field after ShallowClone bypasses any
            // write-back.
            item_EquipData.Set_EquipSkill();
            return item_EquipData;
        }

        #region reset functions
        public void Reset_Lock()
        {
            // Each Reset_ method restores the manager's default for one field, then re-reads that
            // field from the manager's dictionary for this key into the backing field, which does
            // not call the setter.
            GDEDataManager.ResetToDefault(_key,LockKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetBool(LockKey, out _Lock);
        }
        public void Reset_Off()
        {
            GDEDataManager.ResetToDefault(_key,OffKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetBool(OffKey, out _Off);
        }
        public void Reset_SpecialUnlock()
        {
            GDEDataManager.ResetToDefault(_key,SpecialUnlockKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetBool(SpecialUnlockKey, out _SpecialUnlock);
        }
        public void Reset_TimeMoneyPrice()
        {
            GDEDataManager.ResetToDefault(_key,TimeMoneyPriceKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(TimeMoneyPriceKey, out _TimeMoneyPrice);
        }
        public void Reset_name()
        {
            GDEDataManager.ResetToDefault(_key,nameKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(nameKey, out _name);
        }
        public void Reset_Description()
        {
            GDEDataManager.ResetToDefault(_key,DescriptionKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(DescriptionKey, out _Description);
        }
        public void Reset_Equip_Script()
        {
            GDEDataManager.ResetToDefault(_key,Equip_ScriptKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetString(Equip_ScriptKey, out _Equip_Script);
        }
        public void Reset_image()
        {
            GDEDataManager.ResetToDefault(_key,imageKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetTexture2D(imageKey, out _image);
        }
        public void Reset_Itemclass()
        {
            GDEDataManager.ResetToDefault(_key,ItemclassKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            string itemclassKey;
            dict.TryGetString(ItemclassKey, out itemclassKey);
            // Rebuilds the item class object from the key string restored by the reset. It then
            // resets every field of that nested record too, not just the reference.
            _Itemclass = new GDEItemClassData(itemclassKey);
            Itemclass.ResetAll();
        }
        public void Reset_EquipSkill()
        {
            GDEDataManager.ResetToDefault(_key,EquipSkillKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            // Takes the list from the manager's dictionary first and then lets any saved list
            // override it, like LoadFromDict, before resetting every skill in the resulting list.
            dict.TryGetCustomList<string, object, GDESkillData>(EquipSkillKey, out EquipSkill);
            EquipSkill = GDEDataManager.GetCustomList<GDESkillData>(_key, EquipSkillKey, EquipSkill);
            EquipSkill.ForEach(x => x.ResetAll());
        }
        #endregion
        
        #region reset all function
        /// <summary>
        /// Restores defaults for all ten fields and resets the nested item class and skills through
        /// their own reset methods. It then reloads every field in one pass through LoadFromDict,
        /// using the manager's dictionary for this key.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key,nameKey);
            GDEDataManager.ResetToDefault(_key,imageKey);
            GDEDataManager.ResetToDefault(_key,DescriptionKey);
            GDEDataManager.ResetToDefault(_key,Equip_ScriptKey);
            GDEDataManager.ResetToDefault(_key,LockKey);
            GDEDataManager.ResetToDefault(_key,TimeMoneyPriceKey);
            GDEDataManager.ResetToDefault(_key,ItemclassKey);
            GDEDataManager.ResetToDefault(_key,EquipSkillKey);
            GDEDataManager.ResetToDefault(_key,OffKey);
            GDEDataManager.ResetToDefault(_key,SpecialUnlockKey);
            Reset_Itemclass();
            Reset_EquipSkill();
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            // Reloads from the manager's dictionary so the in-memory fields match the restored
            // defaults. Without this step only the item class and the skill list would be
            // refreshed.
            LoadFromDict(_key, dict);
        }
        #endregion
    }
}
