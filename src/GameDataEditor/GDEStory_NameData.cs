/*
 * Stores one Name string under a key registered with GDEDataManager, following the same load,
 * save, clone and reset steps with a single field. The setter writes through SetString only when
 * the text changes; loads and resets assign _Name directly and skip that write.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor {
  public partial class GDEStory_NameData : IGDEData {
    public GDEStory_NameData(string key) : base(key) {
      GDEDataManager.RegisterItem(this.SchemaName(), key);
    }
    private string _Name;
    public string Name {
      get {
        return _Name;
      }
      set {
        if (_Name != value) {
          _Name = value;
          GDEDataManager.SetString(_key, NameKey, _Name);
        }
      }
    }
    public override  Dictionary<string, object> SaveToDict() {
      var dict = new Dictionary<string, object>();
      dict.Add("_gdeSchema", "Story_Name");
      dict.Merge(true, Name.ToGDEDict(NameKey));
      return dict;
    }
    public override void UpdateCustomItems(bool rebuildKeyList) {
    }
    public override void LoadFromDict(string dataKey, Dictionary<string, object> dict) {
      _key = dataKey;
      if (dict == null)
        LoadFromSavedData(dataKey);
      else {
        // The dict value goes in first; LoadFromSavedData then passes it to GetString and keeps
        // the result.
        dict.TryGetString(NameKey, out _Name);
        LoadFromSavedData(dataKey);
      }
    }
    public override void LoadFromSavedData(string dataKey) {
      _key = dataKey;
      _Name = GDEDataManager.GetString(_key, NameKey, _Name);
    }
    public GDEStory_NameData ShallowClone() {
      var key = Guid.NewGuid().ToString();
      var item = new GDEStory_NameData(key);
      item.Name = Name;
      return item;
    }
    /// <summary>
    /// A string needs no deep copy, so this just returns ShallowClone's result.
    /// </summary>
    public GDEStory_NameData DeepClone() {
      var item = ShallowClone();
      return item;
    }
    public void Reset_Name() {
      GDEDataManager.ResetToDefault(_key, NameKey);
      Dictionary<string, object> dict;
      GDEDataManager.Get(_key, out dict);
      // Unlike ResetAll, this reads Name from the dict alone, without a GetString call.
      dict.TryGetString(NameKey, out _Name);
    }
    public void ResetAll() {
      GDEDataManager.ResetToDefault(_key, NameKey);
      Dictionary<string, object> dict;
      GDEDataManager.Get(_key, out dict);
      LoadFromDict(_key, dict);
    }
  }
}
