/*
 * Stores a starting party's Name, Des and a GDEPresetData reference under one key registered with
 * GDEDataManager. Each setter writes to GDEDataManager only when the value changes, so assigning
 * the current value makes no call. Loading reads from a dict and then lets GDEDataManager supply
 * each field; RefPreset is kept in dicts as a name string and rebuilt as a new GDEPresetData.
 * RefPreset must be non-null for UpdateCustomItems and DeepClone, which call methods on it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor {
  public partial class GDEStartingPartyData : IGDEData {
    public GDEStartingPartyData(string key) : base(key) {
      GDEDataManager.RegisterItem(this.SchemaName(), key);
    }
    private string _Name;
    public string Name {
      get {
        return _Name;
      }
      set {
        // Setting Name to text it already holds makes no SetString call, since string != compares
        // by value.
        if (_Name != value) {
          _Name = value;
          GDEDataManager.SetString(_key, NameKey, _Name);
        }
      }
    }
    private string _Des;
    public string Des {
      get {
        return _Des;
      }
      set {
        if (_Des != value) {
          _Des = value;
          GDEDataManager.SetString(_key, DesKey, _Des);
        }
      }
    }
    private GDEPresetData _RefPreset;
    public GDEPresetData RefPreset {
      get {
        return _RefPreset;
      }
      set {
        if (_RefPreset != value) {
          _RefPreset = value;
          GDEDataManager.SetCustom(_key, RefPresetKey, _RefPreset);
        }
      }
    }
    public override  Dictionary<string, object> SaveToDict() {
      var dict = new Dictionary<string, object>();
      dict.Add("_gdeSchema", "StartingParty");
      dict.Merge(true, Name.ToGDEDict(NameKey));
      dict.Merge(true, Des.ToGDEDict(DesKey));
      dict.Merge(true, RefPreset.ToGDEDict(RefPresetKey));
      return dict;
    }
    public override void UpdateCustomItems(bool rebuildKeyList) {
      GDEDataManager.UpdateItem(RefPreset, rebuildKeyList);
      RefPreset.UpdateCustomItems(rebuildKeyList);
    }
    public override void LoadFromDict(string dataKey, Dictionary<string, object> dict) {
      _key = dataKey;
      if (dict == null)
        LoadFromSavedData(dataKey);
      else {
        dict.TryGetString(NameKey, out _Name);
        dict.TryGetString(DesKey, out _Des);
        string refPresetPrefabName;
        dict.TryGetString(RefPresetKey, out refPresetPrefabName);
        // The dict holds only a name for RefPreset, so a new GDEPresetData is built from it on
        // each load rather than the old object being reused.
        _RefPreset = new GDEPresetData(refPresetPrefabName);
        LoadFromSavedData(dataKey);
      }
    }
    public override void LoadFromSavedData(string dataKey) {
      _key = dataKey;
      _Name = GDEDataManager.GetString(_key, NameKey, _Name);
      _Des = GDEDataManager.GetString(_key, DesKey, _Des);
      _RefPreset = GDEDataManager.GetCustom(_key, RefPresetKey, _RefPreset);
    }
    public GDEStartingPartyData ShallowClone() {
      var key = Guid.NewGuid().ToString();
      var item = new GDEStartingPartyData(key);
      // Copying through the setters means a null Name or Des on the source writes nothing, since
      // the clone's fields start null.
      item.Name = Name;
      item.Des = Des;
      item.RefPreset = RefPreset;
      return item;
    }
    public GDEStartingPartyData DeepClone() {
      var item = ShallowClone();
      // Replaces the shared RefPreset that ShallowClone copied with its own DeepClone.
      item.RefPreset = RefPreset.DeepClone();
      return item;
    }
    public void Reset_Name() {
      GDEDataManager.ResetToDefault(_key, NameKey);
      Dictionary<string, object> dict;
      GDEDataManager.Get(_key, out dict);
      dict.TryGetString(NameKey, out _Name);
    }
    public void Reset_Des() {
      GDEDataManager.ResetToDefault(_key, DesKey);
      Dictionary<string, object> dict;
      GDEDataManager.Get(_key, out dict);
      dict.TryGetString(DesKey, out _Des);
    }
    public void Reset_RefPreset() {
      GDEDataManager.ResetToDefault(_key, RefPresetKey);
      Dictionary<string, object> dict;
      GDEDataManager.Get(_key, out dict);
      string refPresetPrefabName;
      dict.TryGetString(RefPresetKey, out refPresetPrefabName);
      _RefPreset = new GDEPresetData(refPresetPrefabName);
      // Calls ResetAll on the freshly built preset, carrying the reset down into it.
      RefPreset.ResetAll();
    }
    public void ResetAll() {
      GDEDataManager.ResetToDefault(_key, RefPresetKey);
      GDEDataManager.ResetToDefault(_key, NameKey);
      GDEDataManager.ResetToDefault(_key, DesKey);
      // Reset_RefPreset runs before the reload so the nested preset is reset; LoadFromDict then
      // rebuilds Name, Des and RefPreset from the dict.
      Reset_RefPreset();
      Dictionary<string, object> dict;
      GDEDataManager.Get(_key, out dict);
      LoadFromDict(_key, dict);
    }
  }
}
