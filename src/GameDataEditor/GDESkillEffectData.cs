/*
 * Holds one stored skill-effect record: two flags, nine integers, an integer list and a list of
 * nested buff records, each mirrored between a field and GDEDataManager under this item's key.
 * Scalar setters push a changed value to the manager at once, but the two public lists are stored
 * only when Set_BuffPlusTagPer or Set_Buffs is called. LoadFromDict and LoadFromSavedData fill the
 * fields, with saved values taking precedence over dictionary values. SaveToDict flattens the
 * fields into a dictionary tagged with the "SkillEffect" schema. ShallowClone and DeepClone create
 * a registered copy under a fresh GUID key, and the Reset methods restore defaults in the manager
 * and read them back.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameDataEditor;


namespace GameDataEditor 
{
	public class GDESkillEffectData : IGDEData 
	{
		/// <summary>
		/// Registers the key under this type's schema name as soon as the object is built, so every
		/// instance, clones included, is known to GDEDataManager.
		/// </summary>
		public GDESkillEffectData(string key) : base(key)
		{
			GDEDataManager.RegisterItem(this.SchemaName(), key);
		}
		
		public bool ForceHeal 
		{
			get 
			{
				return _ForceHeal;
			}
			set 
			{
				// The manager is written only when the value changes, so assigning the value the
				// field already holds makes no SetBool call. For example, setting false on a fresh
				// object writes nothing. Every scalar property below follows the same rule.
				if (_ForceHeal != value)
				{
					_ForceHeal = value;
					GDEDataManager.SetBool(_key, ForceHealKey, _ForceHeal);
				}
			}
		}
		
		public bool ChainHeal 
		{
			get 
			{
				return _ChainHeal;
			}
			set 
			{
				if (_ChainHeal != value)
				{
					_ChainHeal = value;
					GDEDataManager.SetBool(_key, ChainHealKey, _ChainHeal);
				}
			}
		}
		
		public int DMG_Per 
		{
			get 
			{
				return _DMG_Per;
			}
			set 
			{
				if (_DMG_Per != value)
				{
					_DMG_Per = value;
					GDEDataManager.SetInt(_key, DMG_PerKey, _DMG_Per);
				}
			}
		}
		
		public int DMG_Base 
		{
			get 
			{
				return _DMG_Base;
			}
			set 
			{
				if (_DMG_Base != value)
				{
					_DMG_Base = value;
					GDEDataManager.SetInt(_key, DMG_BaseKey, _DMG_Base);
				}
			}
		}
		
		public int HEAL_Per 
		{
			get 
			{
				return _HEAL_Per;
			}
			set 
			{
				if (_HEAL_Per != value)
				{
					_HEAL_Per = value;
					GDEDataManager.SetInt(_key, HEAL_PerKey, _HEAL_Per);
				}
			}
		}
		
		public int HEAL_Base 
		{
			get 
			{
				return _HEAL_Base;
			}
			set 
			{
				if (_HEAL_Base != value)
				{
					_HEAL_Base = value;
					GDEDataManager.SetInt(_key, HEAL_BaseKey, _HEAL_Base);
				}
			}
		}
		
		public int CRI 
		{
			get 
			{
				return _CRI;
			}
			set 
			{
				if (_CRI != value)
				{
					_CRI = value;
					GDEDataManager.SetInt(_key, CRIKey, _CRI);
				}
			}
		}
		
		public int HIT 
		{
			get 
			{
				return _HIT;
			}
			set 
			{
				if (_HIT != value)
				{
					_HIT = value;
					GDEDataManager.SetInt(_key, HITKey, _HIT);
				}
			}
		}
		
		public int AP 
		{
			get 
			{
				return _AP;
			}
			set 
			{
				if (_AP != value)
				{
					_AP = value;
					GDEDataManager.SetInt(_key, APKey, _AP);
				}
			}
		}
		
		public int HEAL_MaxHpPer 
		{
			get 
			{
				return _HEAL_MaxHpPer;
			}
			set 
			{
				if (_HEAL_MaxHpPer != value)
				{
					_HEAL_MaxHpPer = value;
					GDEDataManager.SetInt(_key, HEAL_MaxHpPerKey, _HEAL_MaxHpPer);
				}
			}
		}
		
		public int Horror 
		{
			get 
			{
				return _Horror;
			}
			set 
			{
				if (_Horror != value)
				{
					_Horror = value;
					GDEDataManager.SetInt(_key, HorrorKey, _Horror);
				}
			}
		}
		
		/// <summary>
		/// BuffPlusTagPer is a public field, so editing it changes only this object; call this
		/// afterwards to store the whole list under BuffPlusTagPerKey.
		/// </summary>
		public void Set_BuffPlusTagPer() 
		{
			GDEDataManager.SetIntList(_key, BuffPlusTagPerKey, BuffPlusTagPer);
		}
		
		/// <summary>
		/// Pushes the current Buffs list to the manager as a custom list; changing the list alone
		/// does not write it.
		/// </summary>
		public void Set_Buffs() 
		{
			GDEDataManager.SetCustomList<GDEBuffData>(_key, BuffsKey, Buffs);
		}
		
        public override Dictionary<string, object> SaveToDict()
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            // The "_gdeSchema" entry marks the dictionary's type. Each following Merge adds
            // entries keyed by that field's static key string.
            dict.Add("_gdeSchema", "SkillEffect");
            dict.Merge(ForceHeal.ToGDEDict(ForceHealKey));
            dict.Merge(ChainHeal.ToGDEDict(ChainHealKey));
            dict.Merge(DMG_Per.ToGDEDict(DMG_PerKey));
            dict.Merge(DMG_Base.ToGDEDict(DMG_BaseKey));
            dict.Merge(HEAL_Per.ToGDEDict(HEAL_PerKey));
            dict.Merge(HEAL_Base.ToGDEDict(HEAL_BaseKey));
            dict.Merge(CRI.ToGDEDict(CRIKey));
            dict.Merge(HIT.ToGDEDict(HITKey));
            dict.Merge(AP.ToGDEDict(APKey));
            dict.Merge(HEAL_MaxHpPer.ToGDEDict(HEAL_MaxHpPerKey));
            dict.Merge(Horror.ToGDEDict(HorrorKey));
            dict.Merge(BuffPlusTagPer.ToGDEDict(BuffPlusTagPerKey));
            dict.Merge(Buffs.ToGDEDict<GDEBuffData>(BuffsKey));
            return dict;
        }

        /// <summary>
        /// Walks the nested buffs so that each one is updated in the manager and then updates its
        /// own nested items, passing rebuildKeyList down every level. A null Buffs list is skipped.
        /// </summary>
        public override void UpdateCustomItems(bool rebuildKeyList)
        {
            if (Buffs != null) {
                for (int i = 0; i < Buffs.Count; i++) 
                {
                    GDEDataManager.UpdateItem(Buffs[i], rebuildKeyList);
                    Buffs[i].UpdateCustomItems(rebuildKeyList);
                }
            }
        }

        /// <summary>
        /// With no dictionary, this loads only the saved values. Otherwise the dictionary values
        /// are read into the fields first, and LoadFromSavedData then passes each field as the
        /// fallback to the manager. Saved values therefore override dictionary values, so these two
        /// steps must keep this order. For example, DMG_Base read as 10 from dict stays 10 unless
        /// the manager returns another value for that key.
        /// </summary>
        public override void LoadFromDict(string dataKey, Dictionary<string, object> dict=null)
        {
            _key = dataKey;
            if (dict == null) {
                LoadFromSavedData(dataKey);
                return;
            }
            dict.TryGetBool(ForceHealKey, out _ForceHeal);
            dict.TryGetBool(ChainHealKey, out _ChainHeal);
            dict.TryGetInt(DMG_PerKey, out _DMG_Per);
            dict.TryGetInt(DMG_BaseKey, out _DMG_Base);
            dict.TryGetInt(HEAL_PerKey, out _HEAL_Per);
            dict.TryGetInt(HEAL_BaseKey, out _HEAL_Base);
            dict.TryGetInt(CRIKey, out _CRI);
            dict.TryGetInt(HITKey, out _HIT);
            dict.TryGetInt(APKey, out _AP);
            dict.TryGetInt(HEAL_MaxHpPerKey, out _HEAL_MaxHpPer);
            dict.TryGetInt(HorrorKey, out _Horror);
            dict.TryGetIntList(BuffPlusTagPerKey, out BuffPlusTagPer);
            dict.TryGetCustomList(BuffsKey, out Buffs);
            LoadFromSavedData(dataKey);
        }

        /// <summary>
        /// Re-reads every field from the manager for dataKey, passing the field's current value as
        /// the fallback. On a fresh object those fallbacks are the C# defaults: false, 0 and null.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            _ForceHeal = GDEDataManager.GetBool(_key, ForceHealKey, _ForceHeal);
            _ChainHeal = GDEDataManager.GetBool(_key, ChainHealKey, _ChainHeal);
            _DMG_Per = GDEDataManager.GetInt(_key, DMG_PerKey, _DMG_Per);
            _DMG_Base = GDEDataManager.GetInt(_key, DMG_BaseKey, _DMG_Base);
            _HEAL_Per = GDEDataManager.GetInt(_key, HEAL_PerKey, _HEAL_Per);
            _HEAL_Base = GDEDataManager.GetInt(_key, HEAL_BaseKey, _HEAL_Base);
            _CRI = GDEDataManager.GetInt(_key, CRIKey, _CRI);
            _HIT = GDEDataManager.GetInt(_key, HITKey, _HIT);
            _AP = GDEDataManager.GetInt(_key, APKey, _AP);
            _HEAL_MaxHpPer = GDEDataManager.GetInt(_key, HEAL_MaxHpPerKey, _HEAL_MaxHpPer);
            _Horror = GDEDataManager.GetInt(_key, HorrorKey, _Horror);
            BuffPlusTagPer = GDEDataManager.GetIntList(_key, BuffPlusTagPerKey, BuffPlusTagPer);
            Buffs = GDEDataManager.GetCustomList(_key, BuffsKey, Buffs);
        }

        /// <summary>
        /// Creates a registered item under a random GUID key and copies values through the setters.
        /// Only scalars that differ from the new object's defaults are written under the new key.
        /// Both lists are copied into new List objects, so adding or removing entries in the clone
        /// leaves this object's lists unchanged. The GDEBuffData elements themselves are the same
        /// instances in both.
        /// </summary>
        public GDESkillEffectData ShallowClone()
        {
            string newKey = System.Guid.NewGuid().ToString();
            GDESkillEffectData newData = new GDESkillEffectData(newKey);
            newData.ForceHeal = ForceHeal;
            newData.ChainHeal = ChainHeal;
            newData.DMG_Per = DMG_Per;
            newData.DMG_Base = DMG_Base;
            newData.HEAL_Per = HEAL_Per;
            newData.HEAL_Base = HEAL_Base;
            newData.CRI = CRI;
            newData.HIT = HIT;
            newData.AP = AP;
            newData.HEAL_MaxHpPer = HEAL_MaxHpPer;
            newData.Horror = Horror;
            newData.BuffPlusTagPer = new List<int>(BuffPlusTagPer);
            // The list copies are stored explicitly because assigning a public field writes
            // nothing to the manager.
            newData.Set_BuffPlusTagPer();
            newData.Buffs = new List<GDEBuffData>(Buffs);
            newData.Set_Buffs();
            return newData;
        }

        /// <summary>
        /// Starts from ShallowClone, then replaces the shared buff instances with the results of
        /// each buff's DeepClone. A null Buffs list leaves the clone with an empty list. Set_Buffs
        /// runs again because the list stored by ShallowClone still held the original buffs.
        /// </summary>
        public GDESkillEffectData DeepClone()
        {
            GDESkillEffectData newData = ShallowClone();
            newData.Buffs = new List<GDEBuffData>();
            if (Buffs != null) {
                foreach (var item in Buffs) {
                    newData.Buffs.Add(item.DeepClone());
                }
            }
            newData.Set_Buffs();
            return newData;
        }
		
        /// <summary>
        /// Each Reset_ method down to Reset_BuffPlusTagPer asks the manager to restore one key's
        /// default. It then fetches this item's stored dictionary and reads that key back straight
        /// into the private field. The setter is bypassed, so nothing is written again.
        /// </summary>
        public void Reset_ForceHeal()
        {
            GDEDataManager.ResetToDefault(_key, ForceHealKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetBool(ForceHealKey, out _ForceHeal);
        }
		
        public void Reset_ChainHeal()
        {
            GDEDataManager.ResetToDefault(_key, ChainHealKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetBool(ChainHealKey, out _ChainHeal);
        }
		
        public void Reset_DMG_Per()
        {
            GDEDataManager.ResetToDefault(_key, DMG_PerKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(DMG_PerKey, out _DMG_Per);
        }
		
        public void Reset_DMG_Base()
        {
            GDEDataManager.ResetToDefault(_key, DMG_BaseKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(DMG_BaseKey, out _DMG_Base);
        }
		
        public void Reset_HEAL_Per()
        {
            GDEDataManager.ResetToDefault(_key, HEAL_PerKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(HEAL_PerKey, out _HEAL_Per);
        }
		
        public void Reset_HEAL_Base()
        {
            GDEDataManager.ResetToDefault(_key, HEAL_BaseKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(HEAL_BaseKey, out _HEAL_Base);
        }
		
        public void Reset_CRI()
        {
            GDEDataManager.ResetToDefault(_key, CRIKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(CRIKey, out _CRI);
        }
		
        public void Reset_HIT()
        {
            GDEDataManager.ResetToDefault(_key, HITKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(HITKey, out _HIT);
        }
		
        public void Reset_AP()
        {
            GDEDataManager.ResetToDefault(_key, APKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(APKey, out _AP);
        }
		
        public void Reset_HEAL_MaxHpPer()
        {
            GDEDataManager.ResetToDefault(_key, HEAL_MaxHpPerKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(HEAL_MaxHpPerKey, out _HEAL_MaxHpPer);
        }
		
        public void Reset_Horror()
        {
            GDEDataManager.ResetToDefault(_key, HorrorKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetInt(HorrorKey, out _Horror);
        }
		
        public void Reset_BuffPlusTagPer()
        {
            GDEDataManager.ResetToDefault(_key, BuffPlusTagPerKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetIntList(BuffPlusTagPerKey, out BuffPlusTagPer);
        }
		
        /// <summary>
        /// After restoring the list key, reads the list from the item's stored dictionary. It then
        /// passes that result as the fallback to GetCustomList. Finally it calls ResetAll on every
        /// nested buff, so their own fields return to defaults too.
        /// </summary>
        public void Reset_Buffs()
        {
            GDEDataManager.ResetToDefault(_key, BuffsKey);
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            dict.TryGetCustomList(BuffsKey, out Buffs);
            Buffs = GDEDataManager.GetCustomList(_key, BuffsKey, Buffs);
            Buffs.ForEach(x => x.ResetAll());
        }
		
        /// <summary>
        /// Restores every key of this item to its default; Reset_Buffs then resets BuffsKey again,
        /// reloads the list and resets each nested buff. Finally LoadFromDict with the manager's
        /// stored dictionary refreshes all fields, which also runs LoadFromSavedData.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, DMG_PerKey);
            GDEDataManager.ResetToDefault(_key, DMG_BaseKey);
            GDEDataManager.ResetToDefault(_key, HEAL_PerKey);
            GDEDataManager.ResetToDefault(_key, HEAL_BaseKey);
            GDEDataManager.ResetToDefault(_key, BuffsKey);
            GDEDataManager.ResetToDefault(_key, CRIKey);
            GDEDataManager.ResetToDefault(_key, HITKey);
            GDEDataManager.ResetToDefault(_key, APKey);
            GDEDataManager.ResetToDefault(_key, HEAL_MaxHpPerKey);
            GDEDataManager.ResetToDefault(_key, HorrorKey);
            GDEDataManager.ResetToDefault(_key, BuffPlusTagPerKey);
            GDEDataManager.ResetToDefault(_key, ForceHealKey);
            GDEDataManager.ResetToDefault(_key, ChainHealKey);
            Reset_Buffs();
            Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            LoadFromDict(_key, dict);
        }
		 
        /// <summary>
        /// These strings are the field names used in the manager, SaveToDict and LoadFromDict.
        /// Renaming one changes which entry this class stores and reads for that value.
        /// </summary>
        static string ForceHealKey = "ForceHeal";
        static string ChainHealKey = "ChainHeal";
        static string DMG_PerKey = "DMG_Per";
        static string DMG_BaseKey = "DMG_Base";
        static string HEAL_PerKey = "HEAL_Per";
        static string HEAL_BaseKey = "HEAL_Base";
        static string CRIKey = "CRI";
        static string HITKey = "HIT";
        static string APKey = "AP";
        static string HEAL_MaxHpPerKey = "HEAL_MaxHpPer";
        static string HorrorKey = "Horror";
        static string BuffPlusTagPerKey = "BuffPlusTagPer";
        static string BuffsKey = "Buffs";
        private bool _ForceHeal;
        private bool _ChainHeal;
        private int _DMG_Per;
        private int _DMG_Base;
        private int _HEAL_Per;
        private int _HEAL_Base;
        private int _CRI = 0;
        private int _HIT = 0;
        private int _AP;
        private int _HEAL_MaxHpPer;
        private int _Horror;
        /// <summary>
        /// Unlike the scalars, these public lists are read and assigned directly. Changes reach the
        /// manager only through Set_BuffPlusTagPer, Set_Buffs or the clone methods.
        /// </summary>
        public List<int> BuffPlusTagPer;
        public List<GameDataEditor.GDEBuffData> Buffs;
	}
}
