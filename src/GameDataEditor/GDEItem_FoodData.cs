/*
 * Holds one food item record as in-memory fields that mirror entries kept by GDEDataManager under
 * the item's key. The property setters write each changed value to the manager. SaveToDict builds
 * a dictionary tagged with the schema name "Item_Food". LoadFromDict fills the fields from a
 * dictionary and then lets LoadFromSavedData replace them with values held by the manager. The
 * clone methods copy the values under a new GUID key, and the Reset methods restore manager
 * defaults and read them back into the fields.
 */
using System.Collections.Generic;
using UnityEngine;
namespace GameDataEditor
{
       public class GDEItem_FoodData : IGDEData
       {
              /// <summary>
              /// The setters write these values through to the manager. Load and reset methods
              /// assign the fields directly, often as out arguments, so those assignments never
              /// write back.
              /// </summary>
              private int _healHpPer;
              private int _MaxStack;
              private string _name;
              private string _Description;
              private Texture2D _image;

              // Constructors
              public GDEItem_FoodData(string key)
                     : base(key)
              {
                     GDEDataManager.RegisterItem(this.SchemaName(), key);
              }

              // Properties - Setters will call SetValue

              public int healHpPer {
                     get { return _healHpPer; }
                     set {
                            // The manager is written only on a real change: if healHpPer is 5 and
                            // 5 is assigned again, SetInt is not called.
                            if (_healHpPer != value) {
                                   _healHpPer = value;
                                   GDEDataManager.SetInt(_key, healHpPerKey, _healHpPer);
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


              public string name {
                     get { return _name; }
                     set {
                            // String != compares contents, so assigning an equal string skips
                            // SetString even when it is a different instance.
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
                     dict.Add("_gdeSchema", "Item_Food");
                     
                     // Values are read through the getters, so the dictionary reflects the
                     // in-memory fields rather than values fetched again from the manager.
                     dict.Merge(true, healHpPer.ToGDEDict(healHpPerKey));
                     dict.Merge(true, MaxStack.ToGDEDict(MaxStackKey));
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
                     _key = dataKey;

                     // With no dictionary, the fields keep their current values as the fallbacks
                     // for the manager lookups.
                     if(dict == null) {
                            LoadFromSavedData(dataKey);
                            
                            return;
                     }
                     
                     // The values go straight into the fields as out arguments and bypass the
                     // setters, so nothing is written to the manager here.
                     dict.TryGetInt(healHpPerKey, out _healHpPer);
                     dict.TryGetInt(MaxStackKey, out _MaxStack);
                     dict.TryGetString(nameKey, out _name);
                     dict.TryGetString(DescriptionKey, out _Description);
                     dict.TryGetTexture2D(imageKey, out _image);
                     
                     // This runs after the dictionary pass, and each Get call receives the field's
                     // current value as its fallback. A value taken from dict therefore survives
                     // only where the manager supplies nothing for that key.
                     LoadFromSavedData(dataKey);
              }
              
              // Tries to load all variables using GDEDataManager.
              // If no data is found for a variable in the data file, then the current value is used instead.
              public override void LoadFromSavedData(string dataKey)
              {
                     _key = dataKey;
                     _healHpPer = GDEDataManager.GetInt(_key, healHpPerKey, _healHpPer);
                     _MaxStack = GDEDataManager.GetInt(_key, MaxStackKey, _MaxStack);
                     _name = GDEDataManager.GetString(_key, nameKey, _name);
                     _Description = GDEDataManager.GetString(_key, DescriptionKey, _Description);
                     _image = GDEDataManager.GetUnityObject<Texture2D>(_key, imageKey, _image);
              }

              
              // Clone and Reset methods

              /// <summary>
              /// Create a new data set with the same values but a new key.
              /// This data is not saved automatically.
              /// </summary>
              /// <returns>New GDEItem_FoodData data.</returns>
              public GDEItem_FoodData ShallowClone()
              {
                     // A fresh GUID string gives the clone a key distinct from the source's, so
                     // the clone's writes land on its own entry.
                     string newKey = System.Guid.NewGuid().ToString();
                     GDEItem_FoodData newData = new GDEItem_FoodData(newKey);

                     // The setters write only when the copied value differs from the clone's
                     // defaults. A healHpPer of 25 triggers SetInt under newKey, while 0 equals
                     // the default and writes nothing.
                     newData.healHpPer = this.healHpPer;
                     newData.MaxStack = this.MaxStack;
                     newData.name = this.name;
                     newData.Description = this.Description;
                     Dictionary<string, object> imgDict;
                     // The stored image entry is copied as well: the source's dictionary value for
                     // imageKey is read as a string and written under the clone's key before the
                     // texture is assigned.
                     GDEDataManager.Get(_key, out imgDict);
                     string closerImageKey;
                     imgDict.TryGetString(imageKey, out closerImageKey);
                     GDEDataManager.SetString(newData.Key, imageKey, closerImageKey);
                     // The clone's _image starts null, so this setter calls SetUnityObject only
                     // when the source has a texture. Without one, the string copied above is the
                     // only image write for newKey.
                     newData.image = this.image;

                     return newData;
              }

              /// <summary>
              /// Create a new data set with the same values but a new key.
              /// This data is not saved automatically.
              /// </summary>
              /// <returns>New GDEItem_FoodData data.</returns>
              public GDEItem_FoodData DeepClone()
              {
                     GDEItem_FoodData newData = ShallowClone();

                     return newData;
              }

              public void Reset_healHpPer()
              {
                     // Each Reset follows the same pattern: restore the default in the manager,
                     // re-read this key's dictionary, and copy the value into the field without
                     // going through the setter.
                     GDEDataManager.ResetToDefault(_key, healHpPerKey);
                     Dictionary<string, object> dict;
                     GDEDataManager.Get(_key, out dict);
                     dict.TryGetInt(healHpPerKey, out _healHpPer);
              }
              public void Reset_MaxStack()
              {
                     GDEDataManager.ResetToDefault(_key, MaxStackKey);
                     Dictionary<string, object> dict;
                     GDEDataManager.Get(_key, out dict);
                     dict.TryGetInt(MaxStackKey, out _MaxStack);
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
                     dict.TryGetTexture2D(imageKey, out _image);
              }
              
              // Reset each value individually (setting them to their default)
              public void ResetAll()
              {
                     GDEDataManager.ResetToDefault(_key, nameKey);
                     GDEDataManager.ResetToDefault(_key, healHpPerKey);
                     GDEDataManager.ResetToDefault(_key, imageKey);
                     GDEDataManager.ResetToDefault(_key, DescriptionKey);
                     GDEDataManager.ResetToDefault(_key, MaxStackKey);
                     Dictionary<string, object> dict;
                     GDEDataManager.Get(_key, out dict);
                     // All five keys are reset before the single Get. LoadFromDict then reloads
                     // every field, and it falls back to LoadFromSavedData alone if dict comes
                     // back null.
                     LoadFromDict(_key, dict);
              }

              // Keys for editor
              private static string healHpPerKey = "healHpPer";
              /// <summary>
              /// These strings are the keys used in every manager call, dictionary lookup and
              /// ToGDEDict entry for the matching field.
              /// </summary>
              private static string MaxStackKey = "MaxStack";
              private static string nameKey = "name";
              private static string DescriptionKey = "Description";
              private static string imageKey = "image";
       }
}
