/*
 * Stores eight integer stats under one key registered with GDEDataManager. Each property setter
 * writes through GDEDataManager.SetInt only when the value changes. LoadFromDict reads each int
 * from a dict, then LoadFromSavedData passes each through GDEDataManager.GetInt with the field's
 * current value and keeps the result. SaveToDict builds a dict tagged "Stat" from them. All fields
 * are value types, so there are no custom items to update and cloning needs no deep step.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor {
  public partial class GDEStatData : IGDEData {
    /// <summary>
    /// Registers the key under this schema name before any property is set.
    /// </summary>
    public GDEStatData(string key) : base(key) {
      GDEDataManager.RegisterItem(this.SchemaName(), key);
    }
    /// <summary>
    /// Backing field, assigned directly by the load and reset paths so they skip the setter's
    /// SetInt call.
    /// </summary>
    private int _maxhp;
    public int maxhp {
      get {
        return _maxhp;
      }
      set {
        // An equal assignment skips the write: setting maxhp from 100 to 100 makes no SetInt call,
        // while 100 to 120 writes 120.
        if (_maxhp != value) {
          _maxhp = value;
          GDEDataManager.SetInt(_key, maxhpKey, _maxhp);
        }
      }
    }
    private int _atk;
    public int atk {
      get {
        return _atk;
      }
      set {
        if (_atk != value) {
          _atk = value;
          GDEDataManager.SetInt(_key, atkKey, _atk);
        }
      }
    }
    private int _def;
    public int def {
      get {
        return _def;
      }
      set {
        if (_def != value) {
          _def = value;
          GDEDataManager.SetInt(_key, defKey, _def);
        }
      }
    }
    private int _cri;
    public int cri {
      get {
        return _cri;
      }
      set {
        if (_cri != value) {
          _cri = value;
          GDEDataManager.SetInt(_key, criKey, _cri);
        }
      }
    }
    private int _dodge;
    public int dodge {
      get {
        return _dodge;
      }
      set {
        if (_dodge != value) {
          _dodge = value;
          GDEDataManager.SetInt(_key, dodgeKey, _dodge);
        }
      }
    }
    private int _hit;
    public int hit {
      get {
        return _hit;
      }
      set {
        if (_hit != value) {
          _hit = value;
          GDEDataManager.SetInt(_key, hitKey, _hit);
        }
      }
    }
    private int _spd;
    public int spd {
      get {
        return _spd;
      }
      set {
        if (_spd != value) {
          _spd = value;
          GDEDataManager.SetInt(_key, spdKey, _spd);
        }
      }
    }
    private int _apregen;
    public int apregen {
      get {
        return _apregen;
      }
      set {
        if (_apregen != value) {
          _apregen = value;
          GDEDataManager.SetInt(_key, apregenKey, _apregen);
        }
      }
    }
    /// <summary>
    /// The schema tag goes in first, then each stat is merged in under its own key, in declaration
    /// order.
    /// </summary>
    public override  Dictionary<string, object> SaveToDict() {
      var dict = new Dictionary<string, object>();
      dict.Add("_gdeSchema", "Stat");
      dict.Merge(true, maxhp.ToGDEDict(maxhpKey));
      dict.Merge(true, atk.ToGDEDict(atkKey));
      dict.Merge(true, def.ToGDEDict(defKey));
      dict.Merge(true, cri.ToGDEDict(criKey));
      dict.Merge(true, dodge.ToGDEDict(dodgeKey));
      dict.Merge(true, hit.ToGDEDict(hitKey));
      dict.Merge(true, spd.ToGDEDict(spdKey));
      dict.Merge(true, apregen.ToGDEDict(apregenKey));
      return dict;
    }
    /// <summary>
    /// Empty because every field is an int, with no nested GDE items to visit.
    /// </summary>
    public override void UpdateCustomItems(bool rebuildKeyList) {
    }
    public override void LoadFromDict(string dataKey, Dictionary<string, object> dict) {
      _key = dataKey;
      if (dict == null)
        LoadFromSavedData(dataKey);
      else {
        // Each int is first taken from the dict, then LoadFromSavedData hands it to GetInt as the
        // current value and keeps what comes back.
        dict.TryGetInt(maxhpKey, out _maxhp);
        dict.TryGetInt(atkKey, out _atk);
        dict.TryGetInt(defKey, out _def);
        dict.TryGetInt(criKey, out _cri);
        dict.TryGetInt(dodgeKey, out _dodge);
        dict.TryGetInt(hitKey, out _hit);
        dict.TryGetInt(spdKey, out _spd);
        dict.TryGetInt(apregenKey, out _apregen);
        LoadFromSavedData(dataKey);
      }
    }
    /// <summary>
    /// Sets _key again so this works when called on its own, not only from LoadFromDict.
    /// </summary>
    public override void LoadFromSavedData(string dataKey) {
      _key = dataKey;
      _maxhp = GDEDataManager.GetInt(_key, maxhpKey, _maxhp);
      _atk = GDEDataManager.GetInt(_key, atkKey, _atk);
      _def = GDEDataManager.GetInt(_key, defKey, _def);
      _cri = GDEDataManager.GetInt(_key, criKey, _cri);
      _dodge = GDEDataManager.GetInt(_key, dodgeKey, _dodge);
      _hit = GDEDataManager.GetInt(_key, hitKey, _hit);
      _spd = GDEDataManager.GetInt(_key, spdKey, _spd);
      _apregen = GDEDataManager.GetInt(_key, apregenKey, _apregen);
    }
    /// <summary>
    /// Copies go through the setters, whose change check compares against the new item's fields,
    /// which start at 0: a source atk of 0 makes no SetInt call for atk, while atk 15 writes 15.
    /// </summary>
    public GDEStatData ShallowClone() {
      var key = Guid.NewGuid().ToString();
      var item = new GDEStatData(key);
      item.maxhp = maxhp;
      item.atk = atk;
      item.def = def;
      item.cri = cri;
      item.dodge = dodge;
      item.hit = hit;
      item.spd = spd;
      item.apregen = apregen;
      return item;
    }
    public GDEStatData DeepClone() {
      // Same as ShallowClone, since ints copy by value.
      var item = ShallowClone();
      return item;
    }
    public void Reset_maxhp() {
      GDEDataManager.ResetToDefault(_key, maxhpKey);
      Dictionary<string, object> dict;
      GDEDataManager.Get(_key, out dict);
      // Takes maxhp straight from the dict, without the GetInt step that LoadFromDict adds, and
      // with no SetInt call.
      dict.TryGetInt(maxhpKey, out _maxhp);
    }
    public void Reset_atk() {
      GDEDataManager.ResetToDefault(_key, atkKey);
      Dictionary<string, object> dict;
      GDEDataManager.Get(_key, out dict);
      dict.TryGetInt(atkKey, out _atk);
    }
    public void Reset_def() {
      GDEDataManager.ResetToDefault(_key, defKey);
      Dictionary<string, object> dict;
      GDEDataManager.Get(_key, out dict);
      dict.TryGetInt(defKey, out _def);
    }
    public void Reset_cri() {
      GDEDataManager.ResetToDefault(_key, criKey);
      Dictionary<string, object> dict;
      GDEDataManager.Get(_key, out dict);
      dict.TryGetInt(criKey, out _cri);
    }
    public void Reset_dodge() {
      GDEDataManager.ResetToDefault(_key, dodgeKey);
      Dictionary<string, object> dict;
      GDEDataManager.Get(_key, out dict);
      dict.TryGetInt(dodgeKey, out _dodge);
    }
    public void Reset_hit() {
      GDEDataManager.ResetToDefault(_key, hitKey);
      Dictionary<string, object> dict;
      GDEDataManager.Get(_key, out dict);
      dict.TryGetInt(hitKey, out _hit);
    }
    public void Reset_spd() {
      GDEDataManager.ResetToDefault(_key, spdKey);
      Dictionary<string, object> dict;
      GDEDataManager.Get(_key, out dict);
      dict.TryGetInt(spdKey, out _spd);
    }
    public void Reset_apregen() {
      GDEDataManager.ResetToDefault(_key, apregenKey);
      Dictionary<string, object> dict;
      GDEDataManager.Get(_key, out dict);
      dict.TryGetInt(apregenKey, out _apregen);
    }
    public void ResetAll() {
      // All eight keys are reset before a single GDEDataManager.Get and LoadFromDict reload every
      // field at once.
      GDEDataManager.ResetToDefault(_key, maxhpKey);
      GDEDataManager.ResetToDefault(_key, atkKey);
      GDEDataManager.ResetToDefault(_key, defKey);
      GDEDataManager.ResetToDefault(_key, criKey);
      GDEDataManager.ResetToDefault(_key, dodgeKey);
      GDEDataManager.ResetToDefault(_key, hitKey);
      GDEDataManager.ResetToDefault(_key, spdKey);
      GDEDataManager.ResetToDefault(_key, apregenKey);
      Dictionary<string, object> dict;
      GDEDataManager.Get(_key, out dict);
      // If Get yields a null dict, LoadFromDict falls back to LoadFromSavedData alone.
      LoadFromDict(_key, dict);
    }
  }
}
