/*
 * Holds a "BuffTag" record with no fields of its own. It registers its key with GDEDataManager,
 * reports only its schema name when saved, and on load just records the key.
 */
using GameDataEditor;
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GameDataEditor {
public class GDEBuffTagData : IGDEData {
  public GDEBuffTagData(string key) : base(key) { 
    GDEDataManager.RegisterItem(this.SchemaName(), key);
  }

  #region Constants
  #endregion

  #region Variables
  #endregion

  #region Properties
  #endregion

  #region Serialisation
  public override Dictionary<string, object> SaveToDict() {
    Dictionary<string, object> outDict = new Dictionary<string, object>();
    outDict.Add("_gdeSchema", "BuffTag");
    return outDict;
  }

  public override void UpdateCustomItems(bool rebuildKeyList) {
  }

  /// <summary>
  /// Both branches only store the key through LoadFromSavedData, since there are no fields to read
  /// from dict.
  /// </summary>
  public override void LoadFromDict(string dataKey, Dictionary<string, object> dict) {
    _key = dataKey;
    if (dict == null) {
      LoadFromSavedData(dataKey);
    } else {
      LoadFromSavedData(dataKey);
    }
  }

  public override void LoadFromSavedData(string dataKey) {
    _key = dataKey;
  }

  /// <summary>
  /// There is nothing to copy, so the clone is a fresh registered item under a new GUID key, and
  /// DeepClone returns the same.
  /// </summary>
  public GDEBuffTagData ShallowClone() {
    string newKey = System.Guid.NewGuid().ToString();
    GDEBuffTagData clone = new GDEBuffTagData(newKey);
    return clone;
  }

  public GDEBuffTagData DeepClone() {
    GDEBuffTagData clone = ShallowClone();
    return clone;
  }

  #endregion
  #region Reset Data
  public void ResetAll() {
    Dictionary<string, object> src_dict;
    GDEDataManager.Get(_key, out src_dict);
    LoadFromDict(_key, src_dict);
  }
  #endregion
}
}
