/*
 * Keeps four typed item lists, Actives, Equips, Passives and Consumes, under one key registered
 * with GDEDataManager. Every method handles the lists in that same order and with the same steps:
 * load from a dict, then GetCustomList; save into one dict tagged "UnlockItemList"; clone; reset.
 * The Set_ methods are how list edits reach GDEDataManager, since the lists are plain public
 * fields. Clones and resets need all four lists non-null; UpdateCustomItems skips a null list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor {
  public partial class GDEUnlockItemListData : IGDEData {
    /// <summary>
    /// Registers the key under this schema name, so a clone is registered before its lists are set.
    /// </summary>
    public GDEUnlockItemListData(string key) : base(key) {
      GDEDataManager.RegisterItem(this.SchemaName(), key);
    }
    /// <summary>
    /// Pushes the current Actives list under ActivesKey; call after editing the list, since the
    /// field itself writes nothing.
    /// </summary>
    public void Set_Actives() {
      GDEDataManager.SetCustomList(_key, ActivesKey, Actives);
    }
    public void Set_Equips() {
      GDEDataManager.SetCustomList(_key, EquipsKey, Equips);
    }
    public void Set_Passives() {
      GDEDataManager.SetCustomList(_key, PassivesKey, Passives);
    }
    public void Set_Consumes() {
      GDEDataManager.SetCustomList(_key, ConsumesKey, Consumes);
    }
    /// <summary>
    /// The schema tag goes in first, then the four lists are merged under their keys.
    /// </summary>
    public override  Dictionary<string, object> SaveToDict() {
      var dict = new Dictionary<string, object>();
      dict.Add("_gdeSchema", "UnlockItemList");
      dict.Merge(true, Actives.ToGDEDict(ActivesKey));
      dict.Merge(true, Equips.ToGDEDict(EquipsKey));
      dict.Merge(true, Passives.ToGDEDict(PassivesKey));
      dict.Merge(true, Consumes.ToGDEDict(ConsumesKey));
      return dict;
    }
    /// <summary>
    /// Each list is walked in order: an item is updated in GDEDataManager, then its own custom
    /// items, so nesting is handled depth-first; a null list is skipped.
    /// </summary>
    public override void UpdateCustomItems(bool rebuildKeyList) {
      if (Actives != null) {
        for (int i = 0; i < Actives.Count; ++i) {
          GDEDataManager.UpdateItem(Actives[i], rebuildKeyList);
          Actives[i].UpdateCustomItems(rebuildKeyList);
        }
      }
      if (Equips != null) {
        for (int i = 0; i < Equips.Count; ++i) {
          GDEDataManager.UpdateItem(Equips[i], rebuildKeyList);
          Equips[i].UpdateCustomItems(rebuildKeyList);
        }
      }
      if (Passives != null) {
        for (int i = 0; i < Passives.Count; ++i) {
          GDEDataManager.UpdateItem(Passives[i], rebuildKeyList);
          Passives[i].UpdateCustomItems(rebuildKeyList);
        }
      }
      if (Consumes != null) {
        for (int i = 0; i < Consumes.Count; ++i) {
          GDEDataManager.UpdateItem(Consumes[i], rebuildKeyList);
          Consumes[i].UpdateCustomItems(rebuildKeyList);
        }
      }
    }
    public override void LoadFromDict(string dataKey, Dictionary<string, object> dict) {
      _key = dataKey;
      if (dict == null)
        LoadFromSavedData(dataKey);
      else {
        // Each list is taken from the dict first, then LoadFromSavedData passes it to
        // GetCustomList and keeps what comes back.
        dict.TryGetCustomList(ActivesKey, out Actives);
        dict.TryGetCustomList(EquipsKey, out Equips);
        dict.TryGetCustomList(PassivesKey, out Passives);
        dict.TryGetCustomList(ConsumesKey, out Consumes);
        LoadFromSavedData(dataKey);
      }
    }
    public override void LoadFromSavedData(string dataKey) {
      _key = dataKey;
      Actives = GDEDataManager.GetCustomList(_key, ActivesKey, Actives);
      Equips = GDEDataManager.GetCustomList(_key, EquipsKey, Equips);
      Passives = GDEDataManager.GetCustomList(_key, PassivesKey, Passives);
      Consumes = GDEDataManager.GetCustomList(_key, ConsumesKey, Consumes);
    }
    public GDEUnlockItemListData ShallowClone() {
      var key = Guid.NewGuid().ToString();
      var item = new GDEUnlockItemListData(key);
      // new List<T>(null) throws ArgumentNullException, so all four lists must be non-null; the
      // copies share the source's item objects.
      item.Actives = new List<GDEItem_ActiveData>(this.Actives);
      item.Set_Actives();
      item.Equips = new List<GDEItem_EquipData>(this.Equips);
      item.Set_Equips();
      item.Passives = new List<GDEItem_PassiveData>(this.Passives);
      item.Set_Passives();
      item.Consumes = new List<GDEItem_ConsumeData>(this.Consumes);
      item.Set_Consumes();
      return item;
    }
    public GDEUnlockItemListData DeepClone() {
      var item = ShallowClone();
      // Each shared list from ShallowClone is replaced by a list of per-item DeepClones and
      // written again, so the clone stores its own items; for example, a source with three Actives
      // leaves three DeepCloned entries in the clone's list.
      item.Actives = new List<GDEItem_ActiveData>();
      if (this.Actives != null)
        foreach (var v0Item in this.Actives) {
          item.Actives.Add(v0Item.DeepClone());
        }
      item.Set_Actives();
      item.Equips = new List<GDEItem_EquipData>();
      if (this.Equips != null)
        foreach (var v0Item in this.Equips) {
          item.Equips.Add(v0Item.DeepClone());
        }
      item.Set_Equips();
      item.Passives = new List<GDEItem_PassiveData>();
      if (this.Passives != null)
        foreach (var v0Item in this.Passives) {
          item.Passives.Add(v0Item.DeepClone());
        }
      item.Set_Passives();
      item.Consumes = new List<GDEItem_ConsumeData>();
      if (this.Consumes != null)
        foreach (var v0Item in this.Consumes) {
          item.Consumes.Add(v0Item.DeepClone());
        }
      item.Set_Consumes();
      return item;
    }
    public void Reset_Actives() {
      GDEDataManager.ResetToDefault(_key, ActivesKey);
      Dictionary<string, object> dict;
      GDEDataManager.Get(_key, out dict);
      dict.TryGetCustomList(ActivesKey, out Actives);
      Actives = GDEDataManager.GetCustomList(_key, ActivesKey, Actives);
      // Actives must be non-null here; after the list is reloaded, each item in it gets its own
      // ResetAll.
      Actives.ForEach(x => x.ResetAll());
    }
    public void Reset_Equips() {
      GDEDataManager.ResetToDefault(_key, EquipsKey);
      Dictionary<string, object> dict;
      GDEDataManager.Get(_key, out dict);
      dict.TryGetCustomList(EquipsKey, out Equips);
      Equips = GDEDataManager.GetCustomList(_key, EquipsKey, Equips);
      Equips.ForEach(x => x.ResetAll());
    }
    public void Reset_Passives() {
      GDEDataManager.ResetToDefault(_key, PassivesKey);
      Dictionary<string, object> dict;
      GDEDataManager.Get(_key, out dict);
      dict.TryGetCustomList(PassivesKey, out Passives);
      Passives = GDEDataManager.GetCustomList(_key, PassivesKey, Passives);
      Passives.ForEach(x => x.ResetAll());
    }
    public void Reset_Consumes() {
      GDEDataManager.ResetToDefault(_key, ConsumesKey);
      Dictionary<string, object> dict;
      GDEDataManager.Get(_key, out dict);
      dict.TryGetCustomList(ConsumesKey, out Consumes);
      Consumes = GDEDataManager.GetCustomList(_key, ConsumesKey, Consumes);
      Consumes.ForEach(x => x.ResetAll());
    }
    public void ResetAll() {
      // All four keys are reset first; each Reset_ call then reloads its list and resets that
      // list's items before LoadFromDict reloads everything.
      GDEDataManager.ResetToDefault(_key, ActivesKey);
      GDEDataManager.ResetToDefault(_key, EquipsKey);
      GDEDataManager.ResetToDefault(_key, PassivesKey);
      GDEDataManager.ResetToDefault(_key, ConsumesKey);
      Reset_Actives();
      Reset_Equips();
      Reset_Passives();
      Reset_Consumes();
      Dictionary<string, object> dict;
      GDEDataManager.Get(_key, out dict);
      LoadFromDict(_key, dict);
    }
  }
}
