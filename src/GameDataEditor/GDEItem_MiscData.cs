/*
 * Holds one miscellaneous item record, two bool flags plus stack, price, text and image values, as
 * in-memory fields mirrored in GDEDataManager under the item's key. Setters write changed values
 * to the manager. SaveToDict emits a dictionary tagged "Item_Misc". LoadFromDict fills the fields
 * from a dictionary and then lets values stored in the manager override them. ShallowClone copies
 * values under a new GUID key, DeepClone returns that result, and the Reset methods restore
 * manager defaults and copy them into the fields without triggering the setters.
 */
using System.Collections.Generic;
using UnityEngine;
namespace GameDataEditor
{
       public class GDEItem_MiscData : IGDEData
       {
              /// <summary>
              /// Load and reset methods assign these fields directly, so only the property setters
              /// cause manager writes.
              /// </summary>
              private bool _stack;
              private bool _outinventory;
              private int _MaxStack;
              private int _Price;
              private string _name;
              private string _Description;
              private Texture2D _image;

              // Constructors
              public GDEItem_MiscData(string key)
                     : base(key)
              {
                     // The new key is registered under the name SchemaName returns. The bools
                     // start false and the other fields start at 0 or null, which ShallowClone's
                     // setter copies compare against.
                     GDEDataManager.RegisterItem(this.SchemaName(), key);
              }

              // Properties - Setters will call SetValue

              public bool stack {
                     get { return _stack; }
                     set {
                            // SetBool runs only when the flag actually flips: assigning true to a
                            // field already true writes nothing.
                            if (_stack != value) {
                                   _stack = value;
                                   GDEDataManager.SetBool(_key, stackKey, _stack);
                            }
                     }
              }


              public bool outinventory {
                     get { return _outinventory; }
                     set {
                            if (_outinventory != value) {
                                   _outinventory = value;
                                   GDEDataManager.SetBool(_key, outinventoryKey, _outinventory);
                            }
                     }
              }


              public int MaxStack {
                     get { return _MaxStack; }
                     set {
                            if (_MaxStack != value) {
                                   _MaxStack = value;
                                   GDEDataManager.SetInt(_key, MaxStackKey, _MaxStack);
                            }
                     }
              }


              public int Price {
                     get { return _Price; }
                     set {
                            if (_Price != value) {
                                   _Price = value;
                                   GDEDataManager.SetInt(_key, PriceKey, _Price);
                            }
                     }
              }


              public string name {
                     get { return _name; }
                     set {
                            // String != compares contents, so an equal string, even a different
                            // instance, does not trigger SetString.
                            if (_name != value) {
                                   _name = value;
                                   GDEDataManager.SetString(_key, nameKey, _name);
                            }
                     }
              }


              public string Description {
                     get { return _Description; }
                     set {
                            if (_Description != value) {
                                   _Description = value;
                                   GDEDataManager.SetString(_key, DescriptionKey, _Description);
                            }
                     }
              }


              public Texture2D image {
                     get { return _image; }
                     set {
                            // The UnityEngine.Object equality operator is used here, so assigning
                            // the same texture again skips SetUnityObject.
                            if (_image != value) {
                                   _image = value;
                                   GDEDataManager.SetUnityObject<Texture2D>(_key, imageKey, _image);
                            }
                     }
              }


              // Save/load
              public override Dictionary<string, object> SaveToDict()
              {
                     Dictionary<string, object> dict = new Dictionary<string, object>();
                     
                     // Add to dictionary all data managed, so it can be saved by a DataLoader.
                     dict.Add("_gdeSchema", "Item_Misc");
                     
                     // Values come from the getters, so the dictionary holds the current in-memory
                     // state rather than values fetched again from the manager.
                     dict.Merge(true, stack.ToGDEDict(stackKey));
                     dict.Merge(true, outinventory.ToGDEDict(outinventoryKey));
                     dict.Merge(true, MaxStack.ToGDEDict(MaxStackKey));
                     dict.Merge(true, Price.ToGDEDict(PriceKey));
                     dict.Merge(true, name.ToGDEDict(nameKey));
                     dict.Merge(true, Description.ToGDEDict(DescriptionKey));
                     dict.Merge(true, image.ToGDEDict(imageKey));
                     
                     return dict;
              }
              
              
              
              public override void UpdateCustomItems(bool rebuildKeyList)
              {
              }
              
              public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
              {
                     // The key is assigned before the null check, so both branches end with the
                     // instance addressed by dataKey.
                     _key = dataKey;

                     // Without a dictionary, the current field values act as the fallbacks for the
                     // manager lookups.
                     if(dict == null) {
                            LoadFromSavedData(dataKey);
                            
                            return;
                     }
                     
                     // The TryGet helpers write straight into the fields as out arguments,
                     // bypassing the setters and the manager.
                     dict.TryGetBool(stackKey, out _stack);
                     dict.TryGetBool(outinventoryKey, out _outinventory);
                     dict.TryGetInt(MaxStackKey, out _MaxStack);
                     dict.TryGetInt(PriceKey, out _Price);
                     dict.TryGetString(nameKey, out _name);
                     dict.TryGetString(DescriptionKey, out _Description);
                     dict.TryGetTexture2D(imageKey, out _image);
                     
                     // This runs after the dictionary pass, and each Get receives the field's
                     // current value as its fallback, so a dictionary value remains only where the
                     // manager has nothing stored for that key.
                     LoadFromSavedData(dataKey);
              }
              
              // Tries to load all variables using GDEDataManager.
              // If no data is found for a variable in the data file, then the current value is used instead.
              public override void LoadFromSavedData(string dataKey)
              {
                     // _key is set again because this public method can also be called on its own.
                     _key = dataKey;
                     _stack = GDEDataManager.GetBool(_key, stackKey, _stack);
                     _outinventory = GDEDataManager.GetBool(_key, outinventoryKey, _outinventory);
                     _MaxStack = GDEDataManager.GetInt(_key, MaxStackKey, _MaxStack);
                     _Price = GDEDataManager.GetInt(_key, PriceKey, _Price);
                     _name = GDEDataManager.GetString(_key, nameKey, _name);
                     _Description = GDEDataManager.GetString(_key, DescriptionKey, _Description);
                     _image = GDEDataManager.GetUnityObject<Texture2D>(_key, imageKey, _image);
              }

              
              // Clone and Reset methods

              /// <summary>
              /// Create a new data set with the same values but a new key.
              /// This data is not saved automatically.
              /// </summary>
              /// <returns>New GDEItem_MiscData data.</returns>
              public GDEItem_MiscData ShallowClone()
              {
                     // A new GUID string keeps the clone's entry separate from the source, so
                     // later writes to the clone do not touch the source's values.
                     string newKey = System.Guid.NewGuid().ToString();
                     GDEItem_MiscData newData = new GDEItem_MiscData(newKey);

                     // The bools copy only when true, since the clone starts at false. A source
                     // with stack false and outinventory true writes just the outinventory flag
                     // under the new key.
                     newData.stack = this.stack;
                     newData.outinventory = this.outinventory;
                     newData.MaxStack = this.MaxStack;
                     newData.Price = this.Price;
                     newData.name = this.name;
                     newData.Description = this.Description;
                     Dictionary<string, object> imgDict;
                     // The source's stored image value is read as a string by this item's _key and
                     // written under the clone's key before the texture is assigned.
                     GDEDataManager.Get(_key, out imgDict);
                     string closerImageKey;
                     imgDict.TryGetString(imageKey, out closerImageKey);
                     GDEDataManager.SetString(newData.Key, imageKey, closerImageKey);
                     // The clone's _image is null here, so SetUnityObject runs only when the
                     // source has a texture. Otherwise the string copied above is the clone's only
                     // image write.
                     newData.image = this.image;

                     return newData;
              }

              /// <summary>
              /// Create a new data set with the same values but a new key.
              /// This data is not saved automatically.
              /// </summary>
              /// <returns>New GDEItem_MiscData data.</returns>
              public GDEItem_MiscData DeepClone()
              {
                     // This returns ShallowClone's result directly, so the clone shares the
                     // source's Texture2D object.
                     GDEItem_MiscData newData = ShallowClone();

                     return newData;
              }

              public void Reset_stack()
              {
                     // Each Reset restores the default in the manager, re-reads this key's
                     // dictionary, and assigns the field directly, so the setter's write-through
                     // never runs.
                     GDEDataManager.ResetToDefault(_key, stackKey);
                     Dictionary<string, object> dict;
                     GDEDataManager.Get(_key, out dict);
                     // The bool flags are read back with TryGetBool, the same helper LoadFromDict
                     // uses for them.
                     dict.TryGetBool(stackKey, out _stack);
              }
              public void Reset_outinventory()
              {
                     GDEDataManager.ResetToDefault(_key, outinventoryKey);
                     Dictionary<string, object> dict;
                     GDEDataManager.Get(_key, out dict);
                     dict.TryGetBool(outinventoryKey, out _outinventory);
              }
              public void Reset_MaxStack()
              {
                     GDEDataManager.ResetToDefault(_key, MaxStackKey);
                     Dictionary<string, object> dict;
                     GDEDataManager.Get(_key, out dict);
                     dict.TryGetInt(MaxStackKey, out _MaxStack);
              }
              public void Reset_Price()
              {
                     GDEDataManager.ResetToDefault(_key, PriceKey);
                     Dictionary<string, object> dict;
                     GDEDataManager.Get(_key, out dict);
                     dict.TryGetInt(PriceKey, out _Price);
              }
              public void Reset_name()
              {
                     GDEDataManager.ResetToDefault(_key, nameKey);
                     Dictionary<string, object> dict;
                     GDEDataManager.Get(_key, out dict);
                     dict.TryGetString(nameKey, out _name);
              }
              public void Reset_Description()
              {
                     GDEDataManager.ResetToDefault(_key, DescriptionKey);
                     Dictionary<string, object> dict;
                     GDEDataManager.Get(_key, out dict);
                     dict.TryGetString(DescriptionKey, out _Description);
              }
              public void Reset_image()
              {
                     GDEDataManager.ResetToDefault(_key, imageKey);
                     Dictionary<string, object> dict;
                     GDEDataManager.Get(_key, out dict);
                     // The texture comes back through TryGetTexture2D, matching LoadFromDict, not
                     // the GetUnityObject call used in LoadFromSavedData.
                     dict.TryGetTexture2D(imageKey, out _image);
              }
              
              // Reset each value individually (setting them to their default)
              public void ResetAll()
              {
                     // All seven keys are reset before the single Get, so the dictionary read
                     // afterwards reflects every default at once.
                     GDEDataManager.ResetToDefault(_key, nameKey);
                     GDEDataManager.ResetToDefault(_key, stackKey);
                     GDEDataManager.ResetToDefault(_key, outinventoryKey);
                     GDEDataManager.ResetToDefault(_key, imageKey);
                     GDEDataManager.ResetToDefault(_key, DescriptionKey);
                     GDEDataManager.ResetToDefault(_key, MaxStackKey);
                     GDEDataManager.ResetToDefault(_key, PriceKey);
                     Dictionary<string, object> dict;
                     GDEDataManager.Get(_key, out dict);
                     // LoadFromDict reloads every field from the refreshed dictionary and then
                     // from saved data, and it falls back to LoadFromSavedData alone when dict is
                     // null.
                     LoadFromDict(_key, dict);
              }

              // Keys for editor
              private static string stackKey = "stack";
              /// <summary>
              /// These strings are the keys for their fields in every manager call, TryGet lookup
              /// and ToGDEDict entry, so changing one changes where that field is stored and read.
              /// </summary>
              private static string outinventoryKey = "outinventory";
              private static string MaxStackKey = "MaxStack";
              private static string PriceKey = "Price";
              private static string nameKey = "name";
              private static string DescriptionKey = "Description";
              private static string imageKey = "image";
       }
}
