/*
 * Holds one healing item record, with a Price field alongside the heal and stack values, as
 * in-memory fields mirrored in GDEDataManager under the item's key. Setters push changed values to
 * the manager. SaveToDict produces a dictionary tagged "Item_Heal". LoadFromDict takes values from
 * a supplied dictionary and then lets values stored in the manager override them. ShallowClone
 * copies everything under a new GUID key, DeepClone returns that same result, and the Reset
 * methods restore defaults in the manager and read them back into the fields.
 */
using System.Collections.Generic;
using UnityEngine;
namespace GameDataEditor
{
       public class GDEItem_HealData : IGDEData
       {
              private int _healHpPer;
              private int _MaxStack;
              private int _Price;
              private string _name;
              private string _Description;
              private Texture2D _image;

              // Constructors
              public GDEItem_HealData(string key)
                     : base(key)
              {
                     // The key is registered under the name SchemaName returns. At this point the
                     // new instance's fields still hold 0 and null, which decides which setters
                     // actually write during ShallowClone.
                     GDEDataManager.RegisterItem(this.SchemaName(), key);
              }

              // Properties - Setters will call SetValue

              public int healHpPer {
                     get { return _healHpPer; }
                     set {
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


              public int Price {
                     get { return _Price; }
                     set {
                            // Price follows the same change check: setting 100 on a field already
                            // at 100 makes no SetInt call.
                            if (_Price != value) {
                                   _Price = value;
                                   GDEDataManager.SetInt(_key, PriceKey, _Price);
                            }
                     }
              }


              public string name {
                     get { return _name; }
                     set {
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
                            // UnityEngine.Object overloads !=, so reassigning the same texture
                            // skips SetUnityObject.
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
                     dict.Add("_gdeSchema", "Item_Heal");
                     
                     dict.Merge(true, healHpPer.ToGDEDict(healHpPerKey));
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
                     // The key is assigned before the null check, so both branches leave the
                     // instance addressed by dataKey.
                     _key = dataKey;

                     if(dict == null) {
                            LoadFromSavedData(dataKey);
                            
                            return;
                     }
                     
                     // These out arguments overwrite the fields directly, so whatever the TryGet
                     // helpers assign becomes the fallback for the LoadFromSavedData pass that
                     // follows.
                     dict.TryGetInt(healHpPerKey, out _healHpPer);
                     dict.TryGetInt(MaxStackKey, out _MaxStack);
                     dict.TryGetInt(PriceKey, out _Price);
                     dict.TryGetString(nameKey, out _name);
                     dict.TryGetString(DescriptionKey, out _Description);
                     dict.TryGetTexture2D(imageKey, out _image);
                     
                     // Saved values take precedence here. If dict gives Price 10 and the manager
                     // supplies 20 for this key, the field ends at 20.
                     LoadFromSavedData(dataKey);
              }
              
              // Tries to load all variables using GDEDataManager.
              // If no data is found for a variable in the data file, then the current value is used instead.
              public override void LoadFromSavedData(string dataKey)
              {
                     // _key is reassigned because this public method can be called on its own, not
                     // only from LoadFromDict.
                     _key = dataKey;
                     _healHpPer = GDEDataManager.GetInt(_key, healHpPerKey, _healHpPer);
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
              /// <returns>New GDEItem_HealData data.</returns>
              public GDEItem_HealData ShallowClone()
              {
                     string newKey = System.Guid.NewGuid().ToString();
                     GDEItem_HealData newData = new GDEItem_HealData(newKey);

                     // Copying through the setters writes only values that differ from the clone's
                     // defaults. A source Price of 0 writes nothing under the new key, while a
                     // Price of 50 calls SetInt.
                     newData.healHpPer = this.healHpPer;
                     newData.MaxStack = this.MaxStack;
                     newData.Price = this.Price;
                     newData.name = this.name;
                     newData.Description = this.Description;
                     Dictionary<string, object> imgDict;
                     // The source entry is fetched by this item's _key, and its image value is
                     // read as a string and stored under newData.Key before the Texture2D is
                     // assigned.
                     GDEDataManager.Get(_key, out imgDict);
                     string closerImageKey;
                     imgDict.TryGetString(imageKey, out closerImageKey);
                     GDEDataManager.SetString(newData.Key, imageKey, closerImageKey);
                     // This runs after the string copy, and it calls SetUnityObject only when the
                     // source texture is non-null, because the clone's _image starts null.
                     newData.image = this.image;

                     return newData;
              }

              /// <summary>
              /// Create a new data set with the same values but a new key.
              /// This data is not saved automatically.
              /// </summary>
              /// <returns>New GDEItem_HealData data.</returns>
              public GDEItem_HealData DeepClone()
              {
                     // This returns ShallowClone's result unchanged, so the clone holds the same
                     // Texture2D object as the source.
                     GDEItem_HealData newData = ShallowClone();

                     return newData;
              }

              public void Reset_healHpPer()
              {
                     // The default is restored in the manager first. The re-read dictionary then
                     // supplies the new field value, which is assigned directly and not pushed
                     // back through the setter.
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
              public void Reset_Price()
              {
                     GDEDataManager.ResetToDefault(_key, PriceKey);
                     Dictionary<string, object> dict;
                     GDEDataManager.Get(_key, out dict);
                     // Price is reloaded with TryGetInt, the same helper LoadFromDict uses for it.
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
                     // The texture is read back with TryGetTexture2D, matching LoadFromDict,
                     // rather than the GetUnityObject path used in LoadFromSavedData.
                     dict.TryGetTexture2D(imageKey, out _image);
              }
              
              // Reset each value individually (setting them to their default)
              public void ResetAll()
              {
                     // All six keys are reset before the single Get, so the dictionary read
                     // afterwards carries every default together.
                     GDEDataManager.ResetToDefault(_key, nameKey);
                     GDEDataManager.ResetToDefault(_key, healHpPerKey);
                     GDEDataManager.ResetToDefault(_key, imageKey);
                     GDEDataManager.ResetToDefault(_key, DescriptionKey);
                     GDEDataManager.ResetToDefault(_key, MaxStackKey);
                     GDEDataManager.ResetToDefault(_key, PriceKey);
                     Dictionary<string, object> dict;
                     GDEDataManager.Get(_key, out dict);
                     // Reloading through LoadFromDict assigns the fields from the refreshed
                     // dictionary and then from saved data. A null dict falls through to
                     // LoadFromSavedData alone.
                     LoadFromDict(_key, dict);
              }

              // Keys for editor
              private static string healHpPerKey = "healHpPer";
              /// <summary>
              /// Each of these strings is the key for its field in every manager call, TryGet
              /// lookup and ToGDEDict entry.
              /// </summary>
              private static string MaxStackKey = "MaxStack";
              private static string PriceKey = "Price";
              private static string nameKey = "name";
              private static string DescriptionKey = "Description";
              private static string imageKey = "image";
       }
}
