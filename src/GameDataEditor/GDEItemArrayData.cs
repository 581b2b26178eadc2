//This is an auto-generated file. Please don't modify it!
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using GameDataEditor;

namespace GameDataEditor
{
    public class GDEItemArrayData : IGDEData
    {
        /// <summary>
        /// Public lists with no change tracking: assigning or editing them stores nothing through
        /// GDEDataManager until the matching Set_ method is called.
        /// </summary>
        public List<GDEItem_ConsumeData> Consume;
        public List<GDEItem_PassiveData> Passive;
        public List<GDEItem_EquipData> Equip;
        public List<GDESkillData> Skill;

        /// <summary>
        /// Field names used both as dictionary keys in SaveToDict and LoadFromDict and as field
        /// keys in GDEDataManager calls on this item's _key.
        /// </summary>
        private static string ConsumeKey = "Consume",
            PassiveKey = "Passive",
            EquipKey = "Equip",
            SkillKey = "Skill";

        public GDEItemArrayData( string key)
            : base( key)
        {
            // Registers the new instance with GDEDataManager under its schema name and key, so the
            // GUID key made in ShallowClone gives a separately registered item.
            GDEDataManager.RegisterItem((this).SchemaName(), key);
        }

        public void Set_Consume()
        {
            // Pushes the whole current Consume list to GDEDataManager under this item's key; the
            // other Set_ methods do the same for their own list.
            GDEDataManager.SetCustomList(_key, ConsumeKey, Consume);
        }

        public void Set_Passive()
        {
            GDEDataManager.SetCustomList(_key, PassiveKey, Passive);
        }

        public void Set_Equip()
        {
            GDEDataManager.SetCustomList(_key, EquipKey, Equip);
        }

        public void Set_Skill()
        {
            GDEDataManager.SetCustomList(_key, SkillKey, Skill);
        }

        public override Dictionary<string, object> SaveToDict()
        {
            // The _gdeSchema entry tags the dictionary with the ItemArray schema before the four
            // lists are merged in, each converted under its own key.
            Dictionary<string, object> dict = new Dictionary<string, object>(){
                {"_gdeSchema","ItemArray"},
            };
            dict.Merge(true, ((Consume).ToGDEDict( ConsumeKey)));
            dict.Merge(true, ((Passive).ToGDEDict( PassiveKey)));
            dict.Merge(true, ((Equip).ToGDEDict( EquipKey)));
            dict.Merge(true, ((Skill).ToGDEDict( SkillKey)));
            return dict;
        }

        public override void UpdateCustomItems(bool rebuildKeyList = true)
        {
            // A null list is skipped; for each element the manager's copy is updated first and
            // then the element's own nested items, with rebuildKeyList passed down at every level.
            if (Consume != null)
            {
                for( int i = 0; i < Consume.Count; i++)
                {
                    GDEDataManager.UpdateItem(Consume[i], rebuildKeyList);
                    Consume[i].UpdateCustomItems(rebuildKeyList);
                }
            }

            if (Passive != null)
            {
                for( int i = 0; i < Passive.Count; i++)
                {
                    GDEDataManager.UpdateItem(Passive[i], rebuildKeyList);
                    Passive[i].UpdateCustomItems(rebuildKeyList);
                }
            }

            if (Equip != null)
            {
                for( int i = 0; i < Equip.Count; i++)
                {
                    GDEDataManager.UpdateItem(Equip[i], rebuildKeyList);
                    Equip[i].UpdateCustomItems(rebuildKeyList);
                }
            }

            if (Skill != null)
            {
                for( int i = 0; i < Skill.Count; i++)
                {
                    GDEDataManager.UpdateItem(Skill[i], rebuildKeyList);
                    Skill[i].UpdateCustomItems(rebuildKeyList);
                }
            }
        }

        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict = null)
        {
            _key = dataKey;
            // With no dictionary, the fields are filled only from saved data.
            if (dict == null)
            {
                LoadFromSavedData(dataKey);
                return;
            }
            // Dictionary values are read first and then handed on to LoadFromSavedData, which
            // passes each current list to GetCustomList and stores whatever it returns, so that
            // result replaces the dictionary value.
            dict.TryGetCustomList(ConsumeKey, out Consume);
            dict.TryGetCustomList(PassiveKey, out Passive);
            dict.TryGetCustomList(EquipKey, out Equip);
            dict.TryGetCustomList(SkillKey, out Skill);

            LoadFromSavedData(dataKey);
        }

        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            // Each field is replaced by GetCustomList's result, with the field's current value
            // given as the third argument.
            Consume = GDEDataManager.GetCustomList(_key, ConsumeKey, Consume);
            Passive = GDEDataManager.GetCustomList(_key, PassiveKey, Passive);
            Equip = GDEDataManager.GetCustomList(_key, EquipKey, Equip);
            Skill = GDEDataManager.GetCustomList(_key, SkillKey, Skill);
        }

        public GDEItemArrayData ShallowClone()
        {
            // A fresh GUID key gives the clone its own key, so its stored lists are kept apart
            // from the original's.
            string randomKey = System.Guid.NewGuid().ToString();

            var data = new GDEItemArrayData(randomKey);
            // The List copy constructor copies element references, so the clone's lists hold the
            // same element objects as the original, and it throws if a source list is null. Each
            // Set_ call then stores the copied list under the new key.
            data.Consume = new List<GDEItem_ConsumeData>(Consume);
            data.Set_Consume();
            data.Passive = new List<GDEItem_PassiveData>(Passive);
            data.Set_Passive();
            data.Equip = new List<GDEItem_EquipData>(Equip);
            data.Set_Equip();
            data.Skill = new List<GDESkillData>(Skill);
            data.Set_Skill();
            return data;
        }

        public GDEItemArrayData DeepClone()
        {
            // Starts from ShallowClone for the new key and registration, then replaces every list
            // with one holding each element's own DeepClone, so the clone shares no element
            // objects with the original.
            var data = ShallowClone();

            data.Consume = new List<GDEItem_ConsumeData>();
            if (Consume != null)
            {
                foreach( var v in Consume)
                {
                    data.Consume.Add(v.DeepClone());
                }
            }
            data.Set_Consume();

            data.Passive = new List<GDEItem_PassiveData>();
            if (Passive != null)
            {
                foreach( var v in Passive)
                {
                    data.Passive.Add(v.DeepClone());
                }
            }
            data.Set_Passive();

            data.Equip = new List<GDEItem_EquipData>();
            if (Equip != null)
            {
                foreach( var v in Equip)
                {
                    data.Equip.Add(v.DeepClone());
                }
            }
            data.Set_Equip();

            data.Skill = new List<GDESkillData>();
            if (Skill != null)
            {
                foreach( var v in Skill)
                {
                    data.Skill.Add(v.DeepClone());
                }
            }
            data.Set_Skill();
            return data;
        }

        public void Reset_Consume()
        {
            // Resets the stored Consume value, reads the list back from the item's dictionary and
            // through GetCustomList as LoadFromDict does, and finally calls ResetAll on every
            // element so its nested items are reset too.
            GDEDataManager.ResetToDefault(_key, ConsumeKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetCustomList(ConsumeKey, out Consume);
            Consume = GDEDataManager.GetCustomList(_key, ConsumeKey, Consume);
            Consume.ForEach(x =>x.ResetAll());
        }

        public void Reset_Passive()
        {
            GDEDataManager.ResetToDefault(_key, PassiveKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetCustomList(PassiveKey, out Passive);
            Passive = GDEDataManager.GetCustomList(_key, PassiveKey, Passive);
            Passive.ForEach(x =>x.ResetAll());
        }

        public void Reset_Equip()
        {
            GDEDataManager.ResetToDefault(_key, EquipKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetCustomList(EquipKey, out Equip);
            Equip = GDEDataManager.GetCustomList(_key, EquipKey, Equip);
            Equip.ForEach(x =>x.ResetAll());
        }

        public void Reset_Skill()
        {
            GDEDataManager.ResetToDefault(_key, SkillKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetCustomList(SkillKey, out Skill);
            Skill = GDEDataManager.GetCustomList(_key, SkillKey, Skill);
            Skill.ForEach(x =>x.ResetAll());
        }

        public void ResetAll()
        {
            // All four stored values are reset, each Reset_ method then reloads its list and
            // resets its elements, and a final LoadFromDict reads every field again from the
            // manager's dictionary for this key.
            GDEDataManager.ResetToDefault(_key, ConsumeKey);
            GDEDataManager.ResetToDefault(_key, PassiveKey);
            GDEDataManager.ResetToDefault(_key, EquipKey);
            GDEDataManager.ResetToDefault(_key, SkillKey);
            Reset_Consume();
            Reset_Passive();
            Reset_Equip();
            Reset_Skill();

            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            LoadFromDict(_key, dict);
        }

    }

}
