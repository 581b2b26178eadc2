/*
 * Holds one Preset record with three integer fields behind properties and seven lists of other
 * records, each stored in GDEDataManager under this item's _key plus a per-field key string.
 * Integer setters send each change to the manager at once. The list fields are plain public
 * fields, and their changes reach the manager only through the matching Set_ method. LoadFromDict
 * and LoadFromSavedData pull values in, SaveToDict builds a schema-tagged dictionary, and
 * UpdateCustomItems walks the child records. The clones take a fresh GUID key, and the Reset_
 * methods restore manager defaults and then reread them into the fields.
 */
using System.Collections.Generic;
using System;
using GameDataEditor;

namespace GameDataEditor
{
	/// <summary>
	/// _key, the base constructor and the overridden members below come from IGDEData, as the
	/// base(key) call and the override keywords show.
	/// </summary>
	public class GDEPresetData : IGDEData
	{

		public int Level 
		{ 
			get
			{ 
				return _Level;
			} 
			set
			{ 
				// An equal value skips the SetInt call, so assigning the same number again makes
				// no manager write; AP and Draw use the same guard.
				if (_Level != value)
				{
					_Level = value;
					// Writes under the pair (_key, LevelKey); _key comes from the base class and
					// is reassigned by both load methods.
					GDEDataManager.SetInt (_key, LevelKey, _Level);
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
					GDEDataManager.SetInt (_key, APKey, _AP);
				}
			}
		}
		public int Draw 
		{ 
			get
			{ 
				return _Draw;
			} 
			set
			{ 
				if (_Draw != value)
				{
					_Draw = value;
					GDEDataManager.SetInt (_key, DrawKey, _Draw);
				}
			}
		}
		/// <summary>
		/// The list fields have no setter hook: adding, removing or replacing entries changes only
		/// this object until the matching Set_ method sends the list to GDEDataManager.
		/// </summary>
		public List<GDECharacterData> Party;
		public List<GDESkillData> PartyBasicSkill;
		public List<GDEItem_ConsumeData> ConsumeItems;
		public List<GDESkillData> LucySkill;
		public List<GDEItem_PassiveData> Passive;
		/// <summary>
		/// Lists of lists, one inner list per entry; they use the TwoD variants of the manager and
		/// dictionary calls instead of the plain list ones.
		/// </summary>
		public List<List<GDEItem_EquipData>> PartyEquip;
		public List<List<GDESkillData>> PartySkills;
		/// <summary>
		/// These strings name the fields both in SaveToDict output and in every manager read, write
		/// and reset, so changing one changes where that field is stored and looked up.
		/// </summary>
		private static string LevelKey = "Level";
		private static string APKey = "AP";
		private static string DrawKey = "Draw";
		private static string PartyKey = "Party";
		private static string PartyBasicSkillKey = "PartyBasicSkill";
		private static string ConsumeItemsKey = "ConsumeItems";
		private static string LucySkillKey = "LucySkill";
		private static string PassiveKey = "Passive";
		private static string PartyEquipKey = "PartyEquip";
		private static string PartySkillsKey = "PartySkills";

		/// <summary>
		/// Backing stores for the three properties; the load and reset methods assign them
		/// directly, bypassing the setters and so making no SetInt call.
		/// </summary>
		[NonSerialized] private int _Level;
		[NonSerialized] private int _AP;
		[NonSerialized] private int _Draw;

		public GDEPresetData (string key)
		: base (key)
		{
			// Registers the key under this object's schema name, so every construction, including
			// each clone, adds an entry to the manager.
			GDEDataManager.RegisterItem (this.SchemaName(), key);
		}

		/// <summary>
		/// Sends the current Party list to the manager under (_key, PartyKey); call it after any
		/// change to Party, as both clone methods do after each assignment.
		/// </summary>
		public void Set_Party()
		{
			GDEDataManager.SetCustomList (_key, PartyKey, Party);
		}

		public void Set_PartyBasicSkill()
		{
			GDEDataManager.SetCustomList (_key, PartyBasicSkillKey, PartyBasicSkill);
		}

		public void Set_ConsumeItems()
		{
			GDEDataManager.SetCustomList (_key, ConsumeItemsKey, ConsumeItems);
		}

		public void Set_LucySkill()
		{
			GDEDataManager.SetCustomList (_key, LucySkillKey, LucySkill);
		}

		public void Set_Passive()
		{
			GDEDataManager.SetCustomList (_key, PassiveKey, Passive);
		}

		public void Set_PartyEquip()
		{
			// Uses the TwoD call because PartyEquip is a list of lists.
			GDEDataManager.SetCustomTwoDList (_key, PartyEquipKey, PartyEquip);
		}

		public void Set_PartySkills()
		{
			GDEDataManager.SetCustomTwoDList (_key, PartySkillsKey, PartySkills);
		}

		public override Dictionary<string, object> SaveToDict ()
		{
			var dict = new Dictionary<string, object>();
			// The schema tag is added first, then each field's ToGDEDict result, built with that
			// field's key string, is merged in with the true flag.
			dict.Add("_gdeSchema", "Preset");
			dict.Merge(true, Level.ToGDEDict(LevelKey));
			dict.Merge(true, AP.ToGDEDict(APKey));
			dict.Merge(true, Draw.ToGDEDict(DrawKey));
			dict.Merge(true, Party.ToGDEDict(PartyKey));
			dict.Merge(true, PartyBasicSkill.ToGDEDict(PartyBasicSkillKey));
			dict.Merge(true, ConsumeItems.ToGDEDict(ConsumeItemsKey));
			dict.Merge(true, LucySkill.ToGDEDict(LucySkillKey));
			dict.Merge(true, Passive.ToGDEDict(PassiveKey));
			dict.Merge(true, PartyEquip.ToGDEDict(PartyEquipKey));
			dict.Merge(true, PartySkills.ToGDEDict(PartySkillsKey));
			return dict;
		}

		/// <summary>
		/// Updates the dictionary cache for each children item, and optionally force the key list of each custom item to be rebuilt.
		/// </summary>
		public override void UpdateCustomItems(bool rebuildKeyList)
		{
			// A null list skips its whole block; for each child the manager's UpdateItem runs
			// before the child's own UpdateCustomItems, so the update travels down the full tree
			// of records.
			if (Party != null)
			{
				for (int indexCustomList_1 = 0; indexCustomList_1 < Party.Count; indexCustomList_1++) 
				{
					GDEDataManager.UpdateItem (Party [indexCustomList_1], rebuildKeyList);
					Party [indexCustomList_1].UpdateCustomItems (rebuildKeyList);
				}
			}
			if (PartyBasicSkill != null)
			{
				for (int indexCustomList_2 = 0; indexCustomList_2 < PartyBasicSkill.Count; indexCustomList_2++) 
				{
					GDEDataManager.UpdateItem (PartyBasicSkill [indexCustomList_2], rebuildKeyList);
					PartyBasicSkill [indexCustomList_2].UpdateCustomItems (rebuildKeyList);
				}
			}
			if (ConsumeItems != null)
			{
				for (int indexCustomList_3 = 0; indexCustomList_3 < ConsumeItems.Count; indexCustomList_3++) 
				{
					GDEDataManager.UpdateItem (ConsumeItems [indexCustomList_3], rebuildKeyList);
					ConsumeItems [indexCustomList_3].UpdateCustomItems (rebuildKeyList);
				}
			}
			if (LucySkill != null)
			{
				for (int indexCustomList_4 = 0; indexCustomList_4 < LucySkill.Count; indexCustomList_4++) 
				{
					GDEDataManager.UpdateItem (LucySkill [indexCustomList_4], rebuildKeyList);
					LucySkill [indexCustomList_4].UpdateCustomItems (rebuildKeyList);
				}
			}
			if (Passive != null)
			{
				for (int indexCustomList_5 = 0; indexCustomList_5 < Passive.Count; indexCustomList_5++) 
				{
					GDEDataManager.UpdateItem (Passive [indexCustomList_5], rebuildKeyList);
					Passive [indexCustomList_5].UpdateCustomItems (rebuildKeyList);
				}
			}
			if (PartyEquip != null)
			{
				for (int indexCustomList_6 = 0; indexCustomList_6 < PartyEquip.Count; indexCustomList_6++) 
				{
					// A null inner list is skipped, so a PartyEquip of [null, [a, b]] updates only
					// a and b.
					if (PartyEquip [indexCustomList_6] != null)
					{
						for (int indexCustomList_7 = 0; indexCustomList_7 < PartyEquip[indexCustomList_6].Count; indexCustomList_7++) 
						{
							GDEDataManager.UpdateItem (PartyEquip [indexCustomList_6] [indexCustomList_7], rebuildKeyList);
							PartyEquip [indexCustomList_6] [indexCustomList_7].UpdateCustomItems (rebuildKeyList);
						}
					}
				}
			}
			if (PartySkills != null)
			{
				for (int indexCustomList_8 = 0; indexCustomList_8 < PartySkills.Count; indexCustomList_8++) 
				{
					if (PartySkills [indexCustomList_8] != null)
					{
						for (int indexCustomList_9 = 0; indexCustomList_9 < PartySkills[indexCustomList_8].Count; indexCustomList_9++) 
						{
							GDEDataManager.UpdateItem (PartySkills [indexCustomList_8] [indexCustomList_9], rebuildKeyList);
							PartySkills [indexCustomList_8] [indexCustomList_9].UpdateCustomItems (rebuildKeyList);
						}
					}
				}
			}
		}

		/// <summary>
		/// Updates the values using a dictionary read from GDEDataManager.
		/// If the dictionary is null, loads the most up-to-date data from the GDEDataManager. 
		/// </summary>
		public override void LoadFromDict (string dataKey, Dictionary<string, object> dict)
		{
			// _key is set first so that LoadFromSavedData and any later setter calls address this
			// key.
			_key = dataKey;
			if (dict == null)
				LoadFromSavedData (dataKey);
			else
			{
				// Dictionary values are read into the fields first and then handed on to
				// LoadFromSavedData, whose Get calls receive them as their third argument.
				dict.TryGetInt (LevelKey, out _Level);
				dict.TryGetInt (APKey, out _AP);
				dict.TryGetInt (DrawKey, out _Draw);
				dict.TryGetCustomList (PartyKey, out Party);
				dict.TryGetCustomList (PartyBasicSkillKey, out PartyBasicSkill);
				dict.TryGetCustomList (ConsumeItemsKey, out ConsumeItems);
				dict.TryGetCustomList (LucySkillKey, out LucySkill);
				dict.TryGetCustomList (PassiveKey, out Passive);
				dict.TryGetCustomTwoDList (PartyEquipKey, out PartyEquip);
				dict.TryGetCustomTwoDList (PartySkillsKey, out PartySkills);
				// Runs even when a dictionary was given, so every field ends up holding whatever
				// the manager call for this key returns.
				LoadFromSavedData (dataKey);
			}
		}
		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
			// Each Get receives the field's current value as its third argument, and its result
			// replaces the field.
			_Level = GDEDataManager.GetInt (_key, LevelKey, _Level);
			_AP = GDEDataManager.GetInt (_key, APKey, _AP);
			_Draw = GDEDataManager.GetInt (_key, DrawKey, _Draw);
			Party = GDEDataManager.GetCustomList (_key, PartyKey, Party);
			PartyBasicSkill = GDEDataManager.GetCustomList (_key, PartyBasicSkillKey, PartyBasicSkill);
			ConsumeItems = GDEDataManager.GetCustomList (_key, ConsumeItemsKey, ConsumeItems);
			LucySkill = GDEDataManager.GetCustomList (_key, LucySkillKey, LucySkill);
			Passive = GDEDataManager.GetCustomList (_key, PassiveKey, Passive);
			PartyEquip = GDEDataManager.GetCustomTwoDList (_key, PartyEquipKey, PartyEquip);
			PartySkills = GDEDataManager.GetCustomTwoDList (_key, PartySkillsKey, PartySkills);
		}

		/// <summary>
		/// Copies the integers by value and the lists as new outer lists holding the same element
		/// references.
		/// </summary>
		public GDEPresetData ShallowClone()
		{
			// The copy gets a new GUID string key, so it is registered on its own and its writes
			// go to its own entry, not the source's.
			string key_new = Guid.NewGuid().ToString();
			GDEPresetData newRef = new GDEPresetData(key_new);
			// These go through the setters, which compare against the new object's initial 0: a
			// source Level of 0 makes no SetInt call for the new key, while a Level of 5 writes 5.
			newRef.Level = Level;
			newRef.AP = AP;
			newRef.Draw = Draw;
			// The List copy constructor copies references, so both objects share the same
			// character records; it throws if Party is null.
			newRef.Party = new List<GDECharacterData>(Party);
			newRef.Set_Party();
			newRef.PartyBasicSkill = new List<GDESkillData>(PartyBasicSkill);
			newRef.Set_PartyBasicSkill();
			newRef.ConsumeItems = new List<GDEItem_ConsumeData>(ConsumeItems);
			newRef.Set_ConsumeItems();
			newRef.LucySkill = new List<GDESkillData>(LucySkill);
			newRef.Set_LucySkill();
			newRef.Passive = new List<GDEItem_PassiveData>(Passive);
			newRef.Set_Passive();
			// Only the outer list is new; the inner equipment lists are the same objects in both
			// records.
			newRef.PartyEquip = new List<List<GDEItem_EquipData>>(PartyEquip);
			newRef.Set_PartyEquip();
			newRef.PartySkills = new List<List<GDESkillData>>(PartySkills);
			newRef.Set_PartySkills();
			return newRef;
		}

		public GDEPresetData DeepClone()
		{
			// Starts from ShallowClone for the new key and the integer values, then replaces each
			// shared list with a freshly built one and sends it to the manager.
			GDEPresetData newRef = ShallowClone();
			newRef.Party = new List<GDECharacterData>();
			// A null source list leaves an empty list on the copy rather than null.
			if (Party != null) {
				foreach (GDECharacterData sourceRef_0 in Party)
					newRef.Party.Add (sourceRef_0.DeepClone ());
			}
			newRef.Set_Party();
			newRef.PartyBasicSkill = new List<GDESkillData>();
			if (PartyBasicSkill != null) {
				foreach (GDESkillData sourceRef_1 in PartyBasicSkill)
					newRef.PartyBasicSkill.Add (sourceRef_1.DeepClone ());
			}
			newRef.Set_PartyBasicSkill();
			newRef.ConsumeItems = new List<GDEItem_ConsumeData>();
			if (ConsumeItems != null) {
				foreach (GDEItem_ConsumeData sourceRef_2 in ConsumeItems)
					newRef.ConsumeItems.Add (sourceRef_2.DeepClone ());
			}
			newRef.Set_ConsumeItems();
			newRef.LucySkill = new List<GDESkillData>();
			if (LucySkill != null) {
				foreach (GDESkillData sourceRef_3 in LucySkill)
					newRef.LucySkill.Add (sourceRef_3.DeepClone ());
			}
			newRef.Set_LucySkill();
			newRef.Passive = new List<GDEItem_PassiveData>();
			if (Passive != null) {
				foreach (GDEItem_PassiveData sourceRef_4 in Passive)
					newRef.Passive.Add (sourceRef_4.DeepClone ());
			}
			newRef.Set_Passive();
			newRef.PartyEquip = new List<List<GDEItem_EquipData>>();
			if (PartyEquip != null) {
				// Every inner list is rebuilt and a null one becomes empty, so the outer count is
				// kept: [[a], null] becomes [[a'], []], where a' is a.DeepClone().
				foreach (List<GDEItem_EquipData> sourceRef_5 in PartyEquip) {
					List<GDEItem_EquipData> item_5 = new List<GDEItem_EquipData>();
					if (sourceRef_5 != null) {
						foreach (GDEItem_EquipData sourceRef_6 in sourceRef_5)
							item_5.Add (sourceRef_6.DeepClone ());
					}
					newRef.PartyEquip.Add (item_5);
				}
			}
			newRef.Set_PartyEquip();
			newRef.PartySkills = new List<List<GDESkillData>>();
			if (PartySkills != null) {
				foreach (List<GDESkillData> sourceRef_7 in PartySkills) {
					List<GDESkillData> item_7 = new List<GDESkillData>();
					if (sourceRef_7 != null) {
						foreach (GDESkillData sourceRef_8 in sourceRef_7)
							item_7.Add (sourceRef_8.DeepClone ());
					}
					newRef.PartySkills.Add (item_7);
				}
			}
			newRef.Set_PartySkills();
			return newRef;
		}

		/// <summary>
		/// Resets the value of Level to the developer specified default.
		/// </summary>
		public void Reset_Level()
		{
			// Order matters: the manager restores the default first, then the item's dictionary is
			// fetched and the field is reread from it; reading before the reset would keep the old
			// value.
			GDEDataManager.ResetToDefault(_key, LevelKey);
			GDEDataManager.Get(_key, out Dictionary<string, object> dict);
			dict.TryGetInt (LevelKey, out _Level);
		}

		/// <summary>
		/// Resets the value of AP to the developer specified default.
		/// </summary>
		public void Reset_AP()
		{
			GDEDataManager.ResetToDefault(_key, APKey);
			GDEDataManager.Get(_key, out Dictionary<string, object> dict);
			dict.TryGetInt (APKey, out _AP);
		}

		/// <summary>
		/// Resets the value of Draw to the developer specified default.
		/// </summary>
		public void Reset_Draw()
		{
			GDEDataManager.ResetToDefault(_key, DrawKey);
			GDEDataManager.Get(_key, out Dictionary<string, object> dict);
			dict.TryGetInt (DrawKey, out _Draw);
		}

		/// <summary>
		/// Resets the value of Party to the developer specified default.
		/// This will also call the Reset function on Party, essentially resetting all the child values.
		/// </summary>
		public void Reset_Party()
		{
			GDEDataManager.ResetToDefault(_key, PartyKey);
			GDEDataManager.Get(_key, out Dictionary<string, object> dict);
			// Takes the list from the fetched dictionary and passes it to GetCustomList, then
			// calls ResetAll on each child so their own fields return to defaults as well.
			dict.TryGetCustomList (PartyKey, out Party);
			Party = GDEDataManager.GetCustomList (_key, PartyKey, Party);
			Party.ForEach(x => x.ResetAll());
		}

		/// <summary>
		/// Resets the value of PartyBasicSkill to the developer specified default.
		/// This will also call the Reset function on PartyBasicSkill, essentially resetting all the child values.
		/// </summary>
		public void Reset_PartyBasicSkill()
		{
			GDEDataManager.ResetToDefault(_key, PartyBasicSkillKey);
			GDEDataManager.Get(_key, out Dictionary<string, object> dict);
			dict.TryGetCustomList (PartyBasicSkillKey, out PartyBasicSkill);
			PartyBasicSkill = GDEDataManager.GetCustomList (_key, PartyBasicSkillKey, PartyBasicSkill);
			PartyBasicSkill.ForEach(x => x.ResetAll());
		}

		/// <summary>
		/// Resets the value of ConsumeItems to the developer specified default.
		/// This will also call the Reset function on ConsumeItems, essentially resetting all the child values.
		/// </summary>
		public void Reset_ConsumeItems()
		{
			GDEDataManager.ResetToDefault(_key, ConsumeItemsKey);
			GDEDataManager.Get(_key, out Dictionary<string, object> dict);
			dict.TryGetCustomList (ConsumeItemsKey, out ConsumeItems);
			ConsumeItems = GDEDataManager.GetCustomList (_key, ConsumeItemsKey, ConsumeItems);
			ConsumeItems.ForEach(x => x.ResetAll());
		}

		/// <summary>
		/// Resets the value of LucySkill to the developer specified default.
		/// This will also call the Reset function on LucySkill, essentially resetting all the child values.
		/// </summary>
		public void Reset_LucySkill()
		{
			GDEDataManager.ResetToDefault(_key, LucySkillKey);
			GDEDataManager.Get(_key, out Dictionary<string, object> dict);
			dict.TryGetCustomList (LucySkillKey, out LucySkill);
			LucySkill = GDEDataManager.GetCustomList (_key, LucySkillKey, LucySkill);
			LucySkill.ForEach(x => x.ResetAll());
		}

		/// <summary>
		/// Resets the value of Passive to the developer specified default.
		/// This will also call the Reset function on Passive, essentially resetting all the child values.
		/// </summary>
		public void Reset_Passive()
		{
			GDEDataManager.ResetToDefault(_key, PassiveKey);
			GDEDataManager.Get(_key, out Dictionary<string, object> dict);
			dict.TryGetCustomList (PassiveKey, out Passive);
			Passive = GDEDataManager.GetCustomList (_key, PassiveKey, Passive);
			Passive.ForEach(x => x.ResetAll());
		}

		/// <summary>
		/// Resets the value of PartyEquip to the developer specified default.
		/// This will also call the Reset function on PartyEquip, essentially resetting all the child values.
		/// </summary>
		public void Reset_PartyEquip()
		{
			GDEDataManager.ResetToDefault(_key, PartyEquipKey);
			GDEDataManager.Get(_key, out Dictionary<string, object> dict);
			dict.TryGetCustomTwoDList (PartyEquipKey, out PartyEquip);
			PartyEquip = GDEDataManager.GetCustomTwoDList (_key, PartyEquipKey, PartyEquip);
			// The nested ForEach reaches every equipment record inside every inner list.
			PartyEquip.ForEach(x => x.ForEach(y => y.ResetAll()));
		}

		/// <summary>
		/// Resets the value of PartySkills to the developer specified default.
		/// This will also call the Reset function on PartySkills, essentially resetting all the child values.
		/// </summary>
		public void Reset_PartySkills()
		{
			GDEDataManager.ResetToDefault(_key, PartySkillsKey);
			GDEDataManager.Get(_key, out Dictionary<string, object> dict);
			dict.TryGetCustomTwoDList (PartySkillsKey, out PartySkills);
			PartySkills = GDEDataManager.GetCustomTwoDList (_key, PartySkillsKey, PartySkills);
			PartySkills.ForEach(x => x.ForEach(y => y.ResetAll()));
		}

		/// <summary>
		/// Resets all the values on this object to developer specified defaults.
		/// This will also call the Reset function on sub-class objects and lists.
		/// </summary>
		public void ResetAll()
		{
			// All ten field keys are reset first, in this order; then each list's Reset_ method
			// resets its key again and resets its child records. The integers get no separate call
			// because the final LoadFromDict rereads every field.
			GDEDataManager.ResetToDefault(_key, PartyKey);
			GDEDataManager.ResetToDefault(_key, LevelKey);
			GDEDataManager.ResetToDefault(_key, PartyEquipKey);
			GDEDataManager.ResetToDefault(_key, APKey);
			GDEDataManager.ResetToDefault(_key, PartySkillsKey);
			GDEDataManager.ResetToDefault(_key, DrawKey);
			GDEDataManager.ResetToDefault(_key, PartyBasicSkillKey);
			GDEDataManager.ResetToDefault(_key, ConsumeItemsKey);
			GDEDataManager.ResetToDefault(_key, LucySkillKey);
			GDEDataManager.ResetToDefault(_key, PassiveKey);
			Reset_Party();
			Reset_PartyBasicSkill();
			Reset_ConsumeItems();
			Reset_LucySkill();
			Reset_Passive();
			Reset_PartyEquip();
			Reset_PartySkills();
			GDEDataManager.Get(_key, out Dictionary<string, object> dict);
			// With a fetched dictionary, LoadFromDict fills the fields from it and then from
			// LoadFromSavedData; a null dictionary goes straight to LoadFromSavedData.
			LoadFromDict(_key, dict);
		}
	}
}
