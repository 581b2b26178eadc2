/*
 * Keeps a list of GDEStageData under one key registered with GDEDataManager. LoadFromDict reads
 * the list from a dict, then LoadFromSavedData passes it through GDEDataManager.GetCustomList and
 * keeps what comes back. SaveToDict builds a dict tagged with the schema name from the list.
 * Editing the list writes nothing by itself; Set_Stages pushes it, as the clones do after each
 * assignment.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor {
  public partial class GDEStageListData : IGDEData {
    /// <summary>
    /// Registers the key under this schema name, so a clone is registered before any field is set.
    /// </summary>
    public GDEStageListData(string key) : base(key) {
      GDEDataManager.RegisterItem(this.SchemaName(), key);
    }
    public void Set_Stages() {
      GDEDataManager.SetCustomList(_key, StagesKey, Stages);
    }
    public override  Dictionary<string, object> SaveToDict() {
      var dict = new Dictionary<string, object>();
      dict.Add("_gdeSchema", "StageList");
      dict.Merge(true, Stages.ToGDEDict(StagesKey));
      return dict;
    }
    /// <summary>
    /// Updates each stage, then that stage's own custom items, so nesting is handled depth-first; a
    /// null list is skipped.
    /// </summary>
    public override void UpdateCustomItems(bool rebuildKeyList) {
      if (Stages != null) {
        for (int i = 0; i < Stages.Count; ++i) {
          GDEDataManager.UpdateItem(Stages[i], rebuildKeyList);
          Stages[i].UpdateCustomItems(rebuildKeyList);
        }
      }
    }
    public override void LoadFromDict(string dataKey, Dictionary<string, object> dict) {
      _key = dataKey;
      if (dict == null)
        LoadFromSavedData(dataKey);
      else {
        dict.TryGetCustomList(StagesKey, out Stages);
        LoadFromSavedData(dataKey);
      }
    }
    public override void LoadFromSavedData(string dataKey) {
      _key = dataKey;
      Stages = GDEDataManager.GetCustomList(_key, StagesKey, Stages);
    }
    public GDEStageListData ShallowClone() {
      var key = Guid.NewGuid().ToString();
      var item = new GDEStageListData(key);
      // Throws ArgumentNullException if Stages is null; the copy shares the same stage objects as
      // the source.
      item.Stages = new List<GDEStageData>(this.Stages);
      item.Set_Stages();
      return item;
    }
    public GDEStageListData DeepClone() {
      var item = ShallowClone();
      // Replaces the shared list with one of per-stage DeepClones, then writes it again so the
      // clone stores its own stages.
      item.Stages = new List<GDEStageData>();
      if (this.Stages != null)
        foreach (var v0Item in this.Stages) {
          item.Stages.Add(v0Item.DeepClone());
        }
      item.Set_Stages();
      return item;
    }
    public void Reset_Stages() {
      GDEDataManager.ResetToDefault(_key, StagesKey);
      Dictionary<string, object> dict;
      GDEDataManager.Get(_key, out dict);
      dict.TryGetCustomList(StagesKey, out Stages);
      Stages = GDEDataManager.GetCustomList(_key, StagesKey, Stages);
      // Needs a non-null list; each stage is reset only after the list itself has been reloaded.
      Stages.ForEach(x => x.ResetAll());
    }
    public void ResetAll() {
      GDEDataManager.ResetToDefault(_key, StagesKey);
      Reset_Stages();
      Dictionary<string, object> dict;
      GDEDataManager.Get(_key, out dict);
      LoadFromDict(_key, dict);
    }
  }
}
