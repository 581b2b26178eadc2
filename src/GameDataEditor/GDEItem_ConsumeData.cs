/*
 * Wraps one "Item_Consume" record that GDEDataManager holds under the string _key, keeping a
 * private copy of each field. Property setters write through to the manager, and only when the
 * value actually changes. LoadFromDict fills the fields from a raw dictionary, then
 * LoadFromSavedData overlays whatever the manager returns for this key, passing the current values
 * as fallbacks. Target, BattleUse and itemClass refer to other records by key string. They are
 * rebuilt from that string on load and reset, and UpdateCustomItems, DeepClone and the reset
 * methods walk into them. Reset methods restore defaults in the manager, then re-read the fields
 * from the manager's dictionary for this key.
 */
namespace GameDataEditor
{
    using UnityEngine;

	using System.Collections.Generic;

    
    public class GDEItem_ConsumeData : IGDEData
	{
		/// <summary>
		/// Hands the key to the base and registers it under this schema's name with the manager.
		/// ShallowClone relies on this to create a separate record under a fresh key.
		/// </summary>
		public GDEItem_ConsumeData(string key) : base(key)
		{
			GDEDataManager.RegisterItem(this.SchemaName(), key);
		}

		#region Editor Properties
		/// <summary>
		/// Gets the "active_field" value.
		/// </summary>
		/// <value>The active_field.</value>
		public bool active_field
		{
			get
			{
				return _active_field;
			}
			
			set
			{
				// Guard so that assigning an unchanged value makes no manager call; only a real
				// change is persisted. Every setter below follows the same pattern with its own
				// key and manager setter.
				if (_active_field != value) {
					_active_field = value;
					GDEDataManager.SetBool(_key, active_fieldKey, _active_field);
				}
			}
		}
		
		/// <summary>
		/// Backing field for active_field. LoadFromDict, LoadFromSavedData and the reset methods
		/// assign it directly, so those paths bypass the setter and write nothing back.
		/// </summary>
		private bool _active_field;
		#endregion 
		#region Editor Properties
		/// <summary>
		/// Gets the "active_battle" value.
		/// </summary>
		/// <value>The active_battle.</value>
		public bool active_battle
		{
			get
			{
				return _active_battle;
			}
			
			set
			{
				if (_active_battle != value) {
					_active_battle = value;
					GDEDataManager.SetBool(_key, active_battleKey, _active_battle);
				}
			}
		}
		
		private bool _active_battle;
		#endregion 
		#region Editor Properties
		/// <summary>
		/// Gets the "Lock" value.
		/// </summary>
		/// <value>The Lock.</value>
		public bool Lock
		{
			get
			{
				return _Lock;
			}
			
			set
			{
				if (_Lock != value) {
					_Lock = value;
					GDEDataManager.SetBool(_key, LockKey, _Lock);
				}
			}
		}
		
		private bool _Lock;
		#endregion 
		#region Editor Properties
		/// <summary>
		/// Gets the "Stack" value.
		/// </summary>
		/// <value>The Stack.</value>
		public int Stack
		{
			get
			{
				return _Stack;
			}
			
			set
			{
				if (_Stack != value) {
					_Stack = value;
					// Stack and Price are written with SetInt; the setter does no range or sign
					// check, so any int, including negatives, is persisted as given.
					GDEDataManager.SetInt(_key, StackKey, _Stack);
				}
			}
		}
		
		private int _Stack;
		#endregion 
		#region Editor Properties
		/// <summary>
		/// Gets the "Price" value.
		/// </summary>
		/// <value>The Price.</value>
		public int Price
		{
			get
			{
				return _Price;
			}
			
			set
			{
				if (_Price != value) {
					_Price = value;
					GDEDataManager.SetInt(_key, PriceKey, _Price);
				}
			}
		}
		
		private int _Price;
		#endregion 
		#region Editor Properties
		/// <summary>
		/// Gets the "name" value.
		/// </summary>
		/// <value>The name.</value>
		public string name
		{
			get
			{
				return _name;
			}
			
			set
			{
				// For strings this compares contents, so assigning an equal string held in a
				// different instance makes no manager call.
				if (_name != value) {
					_name = value;
					GDEDataManager.SetString(_key, nameKey, _name);
				}
			}
		}
		
		private string _name;
		#endregion 
		#region Editor Properties
		/// <summary>
		/// Gets the "Description" value.
		/// </summary>
		/// <value>The Description.</value>
		public string Description
		{
			get
			{
				return _Description;
			}
			
			set
			{
				if (_Description != value) {
					_Description = value;
					GDEDataManager.SetString(_key, DescriptionKey, _Description);
				}
			}
		}
		
		private string _Description;
		#endregion 
		#region Editor Properties
		/// <summary>
		/// Gets the "FieldUse" value.
		/// </summary>
		/// <value>The FieldUse.</value>
		public string FieldUse
		{
			get
			{
				return _FieldUse;
			}
			
			set
			{
				if (_FieldUse != value) {
					_FieldUse = value;
					GDEDataManager.SetString(_key, FieldUseKey, _FieldUse);
				}
			}
		}
		
		private string _FieldUse;
		#endregion 
		#region Editor Properties
		/// <summary>
		/// Gets the "image" value.
		/// </summary>
		/// <value>The image.</value>
		public Texture2D image
		{
			get
			{
				return _image;
			}
			
			set
			{
				if (_image != value) {
					_image = value;
					// Texture2D values go through SetUnityObject rather than a plain setter,
					// matching the GetUnityObject read in LoadFromSavedData.
					GDEDataManager.SetUnityObject<Texture2D>(_key, imageKey, _image);
				}
			}
		}
		
		private Texture2D _image;
		#endregion 
		#region Editor Properties
		/// <summary>
		/// Gets the "Target" value.
		/// </summary>
		/// <value>The Target.</value>
		public GDEs_targettypeData Target
		{
			get
			{
				return _Target;
			}
			
			set
			{
				if (_Target != value) {
					_Target = value;
					// Stores the nested record through SetCustom; the read side in
					// LoadFromSavedData uses the matching GetCustom with the same type argument.
					GDEDataManager.SetCustom<GDEs_targettypeData>(_key, TargetKey, _Target);
				}
			}
		}
		
		private GDEs_targettypeData _Target;
		#endregion 
		#region Editor Properties
		/// <summary>
		/// Gets the "BattleUse" value.
		/// </summary>
		/// <value>The BattleUse.</value>
		public GDESkillData BattleUse
		{
			get
			{
				return _BattleUse;
			}
			
			set
			{
				if (_BattleUse != value) {
					_BattleUse = value;
					GDEDataManager.SetCustom<GDESkillData>(_key, BattleUseKey, _BattleUse);
				}
			}
		}
		
		private GDESkillData _BattleUse;
		#endregion 
		#region Editor Properties
		/// <summary>
		/// Gets the "itemClass" value.
		/// </summary>
		/// <value>The itemClass.</value>
		public GDEItemClassData itemClass
		{
			get
			{
				return _itemClass;
			}
			
			set
			{
				if (_itemClass != value) {
					_itemClass = value;
					GDEDataManager.SetCustom<GDEItemClassData>(_key, itemClassKey, _itemClass);
				}
			}
		}
		
		private GDEItemClassData _itemClass;
		#endregion 

		#region Save / Load
		public override Dictionary<string, object> SaveToDict()
		{
			Dictionary<string, object> dict = new Dictionary<string, object>();
			// The "_gdeSchema" entry is added first and tags the dictionary with its schema name.
			// Each field then contributes its own entry through ToGDEDict under its schema key.
			dict.Add("_gdeSchema", "Item_Consume");
			dict.Merge(true, active_field.ToGDEDict(active_fieldKey));
			dict.Merge(true, active_battle.ToGDEDict(active_battleKey));
			dict.Merge(true, Lock.ToGDEDict(LockKey));
			dict.Merge(true, Stack.ToGDEDict(StackKey));
			dict.Merge(true, Price.ToGDEDict(PriceKey));
			dict.Merge(true, name.ToGDEDict(nameKey));
			dict.Merge(true, Description.ToGDEDict(DescriptionKey));
			dict.Merge(true, FieldUse.ToGDEDict(FieldUseKey));
			dict.Merge(true, image.ToGDEDict(imageKey));
			dict.Merge(true, Target.ToGDEDict(TargetKey));
			dict.Merge(true, BattleUse.ToGDEDict(BattleUseKey));
			dict.Merge(true, itemClass.ToGDEDict(itemClassKey));
			return dict;
		}
		
		/// <summary>
		/// For each of the three nested records, registers it with the manager and then recurses
		/// into it, so a whole tree of referenced records is updated with one call. The
		/// rebuildKeyList flag is passed unchanged at every level.
		/// </summary>
		public override void UpdateCustomItems(bool rebuildKeyList)
		{
			GDEDataManager.UpdateItem(Target, rebuildKeyList);
			Target.UpdateCustomItems(rebuildKeyList);
			GDEDataManager.UpdateItem(BattleUse, rebuildKeyList);
			BattleUse.UpdateCustomItems(rebuildKeyList);
			GDEDataManager.UpdateItem(itemClass, rebuildKeyList);
			itemClass.UpdateCustomItems(rebuildKeyList);
		}
		
		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			// The key is set before any read, because LoadFromSavedData and every later write use
			// _key to find this record.
			_key = dataKey;
			if (dict != null)
			{
				// Because these are out parameters, each TryGet call must assign the field even
				// when the entry is missing. A missing entry therefore replaces the cached value
				// with whatever the helper assigns on failure.
				dict.TryGetBool(active_fieldKey, out _active_field);
				dict.TryGetBool(active_battleKey, out _active_battle);
				dict.TryGetBool(LockKey, out _Lock);
				dict.TryGetInt(StackKey, out _Stack);
				dict.TryGetInt(PriceKey, out _Price);
				dict.TryGetString(nameKey, out _name);
				dict.TryGetString(DescriptionKey, out _Description);
				dict.TryGetString(FieldUseKey, out _FieldUse);
				dict.TryGetTexture2D(imageKey, out _image);
				// Nested records are stored as key strings: the string is read, then a new wrapper
				// is built from it. Each load therefore replaces the previous Target object rather
				// than updating it.
				string Targetkey;
				dict.TryGetString(TargetKey, out Targetkey);
				_Target = new GDEs_targettypeData(Targetkey);
				string BattleUsekey;
				dict.TryGetString(BattleUseKey, out BattleUsekey);
				_BattleUse = new GDESkillData(BattleUsekey);
				string itemClasskey;
				dict.TryGetString(itemClassKey, out itemClasskey);
				_itemClass = new GDEItemClassData(itemClasskey);
				// The order matters here: the dictionary values loaded above become the fallbacks
				// that LoadFromSavedData passes to the manager's getters.
				LoadFromSavedData(dataKey);
			}
			else
			{
				// With no dictionary, the fields keep their current values, and those values serve
				// only as fallbacks for the saved-data reads.
				LoadFromSavedData(dataKey);
			}
		}
		
		public override void LoadFromSavedData(string dataKey)
		{
			// Each getter receives the current field value as its default argument, so this
			// overlays manager data on top of what is already cached.
			_key = dataKey;
			_active_field = GDEDataManager.GetBool(_key, active_fieldKey, _active_field);
			_active_battle = GDEDataManager.GetBool(_key, active_battleKey, _active_battle);
			_Lock = GDEDataManager.GetBool(_key, LockKey, _Lock);
			_Stack = GDEDataManager.GetInt(_key, StackKey, _Stack);
			_Price = GDEDataManager.GetInt(_key, PriceKey, _Price);
			_name = GDEDataManager.GetString(_key, nameKey, _name);
			_Description = GDEDataManager.GetString(_key, DescriptionKey, _Description);
			_FieldUse = GDEDataManager.GetString(_key, FieldUseKey, _FieldUse);
			_image = GDEDataManager.GetUnityObject<Texture2D>(_key, imageKey, _image);
			_Target = GDEDataManager.GetCustom<GDEs_targettypeData>(_key, TargetKey, _Target);
			_BattleUse = GDEDataManager.GetCustom<GDESkillData>(_key, BattleUseKey, _BattleUse);
			_itemClass = GDEDataManager.GetCustom<GDEItemClassData>(_key, itemClassKey, _itemClass);
		}
		#endregion 
		
		#region Clone
		public GDEItem_ConsumeData ShallowClone()
		{
			// A new GUID string gives the clone its own record key; the constructor then registers
			// that record.
			string key = System.Guid.NewGuid().ToString();
			GDEItem_ConsumeData clone = new GDEItem_ConsumeData(key);
			// Values are copied through the setters, so only values that differ from the clone's
			// starting defaults are written. For example, a source Stack of 0 equals the clone's
			// initial 0, so no SetInt call happens, while a Stack of 5 is written.
			clone.active_field = active_field;
			clone.active_battle = active_battle;
			clone.Lock = Lock;
			clone.Stack = Stack;
			clone.Price = Price;
			clone.name = name;
			clone.Description = Description;
			clone.FieldUse = FieldUse;
			// Reads the source record's dictionary and copies its image entry, as a string, into
			// the clone's record. If the source image is null, the clone's image setter sees no
			// change, so this copied string is the only image entry the clone gets.
			Dictionary<string, object> _dict; 	GDEDataManager.Get(_key, out _dict);
			string targetimagekey; 	_dict.TryGetString(imageKey, out targetimagekey);
			GDEDataManager.SetString(clone.Key, imageKey, targetimagekey);
			clone.image = image;
			// Assigns the same nested wrapper objects, so the shallow clone shares Target,
			// BattleUse and itemClass with the source.
			clone.Target = Target;
			clone.BattleUse = BattleUse;
			clone.itemClass = itemClass;
			return clone;
		}
		
		public GDEItem_ConsumeData DeepClone()
		{
			// Starts from a shallow clone, then replaces each shared nested reference with that
			// record's own DeepClone, so the result no longer shares nested objects with the
			// source.
			GDEItem_ConsumeData clone = ShallowClone();
			clone.Target = Target.DeepClone();
			clone.BattleUse = BattleUse.DeepClone();
			clone.itemClass = itemClass.DeepClone();
			return clone;
		}
		#endregion 
		#region Reset Data Values
		/// <summary>
		/// Resets active_field to its default value
		/// </summary>
		public void Reset_active_field()
		{
			// Resets the stored value in the manager first, then re-reads it from the manager's
			// dictionary for this key. Only this one cached field is updated, and the setter is
			// bypassed, so nothing is written back.
			GDEDataManager.ResetToDefault(_key, active_fieldKey);
			Dictionary<string, object> _dict; 	GDEDataManager.Get(_key, out _dict);
			_dict.TryGetBool(active_fieldKey, out _active_field);
		}
		#endregion 
		#region Reset Data Values
		/// <summary>
		/// Resets active_battle to its default value
		/// </summary>
		public void Reset_active_battle()
		{
			GDEDataManager.ResetToDefault(_key, active_battleKey);
			Dictionary<string, object> _dict; 	GDEDataManager.Get(_key, out _dict);
			_dict.TryGetBool(active_battleKey, out _active_battle);
		}
		#endregion 
		#region Reset Data Values
		/// <summary>
		/// Resets Lock to its default value
		/// </summary>
		public void Reset_Lock()
		{
			GDEDataManager.ResetToDefault(_key, LockKey);
			Dictionary<string, object> _dict; 	GDEDataManager.Get(_key, out _dict);
			_dict.TryGetBool(LockKey, out _Lock);
		}
		#endregion 
		#region Reset Data Values
		/// <summary>
		/// Resets Stack to its default value
		/// </summary>
		public void Reset_Stack()
		{
			GDEDataManager.ResetToDefault(_key, StackKey);
			Dictionary<string, object> _dict; 	GDEDataManager.Get(_key, out _dict);
			_dict.TryGetInt(StackKey, out _Stack);
		}
		#endregion 
		#region Reset Data Values
		/// <summary>
		/// Resets Price to its default value
		/// </summary>
		public void Reset_Price()
		{
			GDEDataManager.ResetToDefault(_key, PriceKey);
			Dictionary<string, object> _dict; 	GDEDataManager.Get(_key, out _dict);
			_dict.TryGetInt(PriceKey, out _Price);
		}
		#endregion 
		#region Reset Data Values
		/// <summary>
		/// Resets name to its default value
		/// </summary>
		public void Reset_name()
		{
			GDEDataManager.ResetToDefault(_key, nameKey);
			Dictionary<string, object> _dict; 	GDEDataManager.Get(_key, out _dict);
			_dict.TryGetString(nameKey, out _name);
		}
		#endregion 
		#region Reset Data Values
		/// <summary>
		/// Resets Description to its default value
		/// </summary>
		public void Reset_Description()
		{
			GDEDataManager.ResetToDefault(_key, DescriptionKey);
			Dictionary<string, object> _dict; 	GDEDataManager.Get(_key, out _dict);
			_dict.TryGetString(DescriptionKey, out _Description);
		}
		#endregion 
		#region Reset Data Values
		/// <summary>
		/// Resets FieldUse to its default value
		/// </summary>
		public void Reset_FieldUse()
		{
			GDEDataManager.ResetToDefault(_key, FieldUseKey);
			Dictionary<string, object> _dict; 	GDEDataManager.Get(_key, out _dict);
			_dict.TryGetString(FieldUseKey, out _FieldUse);
		}
		#endregion 
		#region Reset Data Values
		/// <summary>
		/// Resets image to its default value
		/// </summary>
		public void Reset_image()
		{
			GDEDataManager.ResetToDefault(_key, imageKey);
			Dictionary<string, object> _dict; 	GDEDataManager.Get(_key, out _dict);
			_dict.TryGetTexture2D(imageKey, out _image);
		}
		#endregion 
		#region Reset Data Values
		/// <summary>
		/// Resets Target to its default value
		/// </summary>
		public void Reset_Target()
		{
			// After the reference entry is reset, the wrapper is rebuilt from the restored key
			// string. ResetAll on the nested record then restores that record's own fields as
			// well, recursing further if it has references.
			GDEDataManager.ResetToDefault(_key, TargetKey);
			Dictionary<string, object> _dict; 	GDEDataManager.Get(_key, out _dict);
			string Targetkey;
			_dict.TryGetString(TargetKey, out Targetkey);
			_Target = new GDEs_targettypeData(Targetkey);
			Target.ResetAll();
		}
		#endregion 
		#region Reset Data Values
		/// <summary>
		/// Resets BattleUse to its default value
		/// </summary>
		public void Reset_BattleUse()
		{
			// Same steps as Reset_Target, applied to the BattleUse reference and its nested
			// record.
			GDEDataManager.ResetToDefault(_key, BattleUseKey);
			Dictionary<string, object> _dict; 	GDEDataManager.Get(_key, out _dict);
			string BattleUsekey;
			_dict.TryGetString(BattleUseKey, out BattleUsekey);
			_BattleUse = new GDESkillData(BattleUsekey);
			BattleUse.ResetAll();
		}
		#endregion 
		#region Reset Data Values
		/// <summary>
		/// Resets itemClass to its default value
		/// </summary>
		public void Reset_itemClass()
		{
			// Same steps as Reset_Target, applied to the itemClass reference and its nested
			// record.
			GDEDataManager.ResetToDefault(_key, itemClassKey);
			Dictionary<string, object> _dict; 	GDEDataManager.Get(_key, out _dict);
			string itemClasskey;
			_dict.TryGetString(itemClassKey, out itemClasskey);
			_itemClass = new GDEItemClassData(itemClasskey);
			itemClass.ResetAll();
		}
		#endregion 
		#region Reset All Data
		/// <summary>
		/// Resets all fields for this data item back to their default values. Any custom fields will be reset and reloaded.
		/// </summary>
		public void ResetAll()
		{
			// First resets every schema key in the manager; the order of these calls does not
			// depend on the property order.
			GDEDataManager.ResetToDefault(_key, nameKey);
			GDEDataManager.ResetToDefault(_key, imageKey);
			GDEDataManager.ResetToDefault(_key, active_fieldKey);
			GDEDataManager.ResetToDefault(_key, active_battleKey);
			GDEDataManager.ResetToDefault(_key, DescriptionKey);
			GDEDataManager.ResetToDefault(_key, TargetKey);
			GDEDataManager.ResetToDefault(_key, BattleUseKey);
			GDEDataManager.ResetToDefault(_key, FieldUseKey);
			GDEDataManager.ResetToDefault(_key, StackKey);
			GDEDataManager.ResetToDefault(_key, LockKey);
			GDEDataManager.ResetToDefault(_key, itemClassKey);
			GDEDataManager.ResetToDefault(_key, PriceKey);
			// Resets the three nested records recursively. Each call resets its reference key a
			// second time before rebuilding and resetting the nested record.
			Reset_Target();
			Reset_BattleUse();
			Reset_itemClass();
			// Finally reloads every field from the manager's dictionary. This also builds the
			// three nested wrappers again, replacing the objects just created by the Reset_ calls.
			Dictionary<string, object> _dict; 	GDEDataManager.Get(_key, out _dict);
			LoadFromDict(_key, _dict);
		}
		#endregion 
		
		#region Schema Key References
		/// <summary>
		/// Schema field names shared by every Get, Set, TryGet, ResetToDefault and ToGDEDict call
		/// in this class. Each must match the name used in the stored data, or reads fall back to
		/// defaults.
		/// </summary>
		private static string active_fieldKey = "active_field";
		private static string active_battleKey = "active_battle";
		private static string LockKey = "Lock";
		private static string StackKey = "Stack";
		private static string PriceKey = "Price";
		private static string nameKey = "name";
		private static string DescriptionKey = "Description";
		private static string FieldUseKey = "FieldUse";
		private static string imageKey = "image";
		private static string TargetKey = "Target";
		private static string BattleUseKey = "BattleUse";
		private static string itemClassKey = "itemClass";
		#endregion 

	}
}
