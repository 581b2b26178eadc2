/*
 * Holds one "Buff" record of the game data editor. It has nineteen typed fields: flags, numbers,
 * text, Unity assets and two nested records, kept in step with entries that GDEDataManager stores
 * under this object's key. Property setters write changed values straight to the manager, while
 * the loaders and Reset methods fill the backing fields directly. LoadFromDict reads a dictionary
 * first and then overlays the result of LoadFromSavedData, and ResetAll returns each entry to its
 * default before reloading everything through LoadFromDict. The nested records Tick and BuffTag
 * are stored as keys of their own items, and are rebuilt on load and reset.
 */
using GameDataEditor;
using UnityEngine;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace GameDataEditor {
/// <summary>
/// Each instance is tied to one key, and every read and write to the manager goes through _key,
/// which the constructor receives and LoadFromDict and LoadFromSavedData reassign.
/// </summary>
public class GDEBuffData : IGDEData {
  /// <summary>
  /// Registration under SchemaName happens for every instance, so clones with fresh GUID keys and
  /// the nested records built while loading or resetting also become registered items.
  /// </summary>
  public GDEBuffData(string key) : base(key) { 
    GDEDataManager.RegisterItem(this.SchemaName(), key);
  }

  #region Constants
  /// <summary>
  /// Entry names used for this record in the manager and in SaveToDict output; setters, loaders,
  /// clones and resets all look entries up by these strings, so changing one changes which stored
  /// entry each of them touches.
  /// </summary>
  private static string DebuffKey = "Debuff";
  private static string HideKey = "Hide";
  private static string CantdisableKey = "Cantdisable";
  private static string CautionKey = "Caution";
  private static string IsFieldBuffKey = "IsFieldBuff";
  private static string UseSkillDebuffKey = "UseSkillDebuff";
  private static string MaxStackKey = "MaxStack";
  private static string BarrierKey = "Barrier";
  private static string TagPerKey = "TagPer";
  private static string LifeTimeKey = "LifeTime";
  private static string NameKey = "Name";
  private static string ClassNameKey = "ClassName";
  private static string DescriptionKey = "Description";
  private static string BuffSoundEffectKey = "BuffSoundEffect";
  private static string AllyBuffEffectKey = "AllyBuffEffect";
  private static string EnemyBuffEffectKey = "EnemyBuffEffect";
  private static string IconKey = "Icon";
  private static string TickKey = "Tick";
  private static string BuffTagKey = "BuffTag";
  #endregion

  #region Variables
  /// <summary>
  /// Backing fields mirror the stored entries. Loaders and Reset methods assign them directly,
  /// bypassing the setters, so reloading never writes values back to the manager.
  /// </summary>
  private bool _Debuff;

  private bool _Hide;

  private bool _Cantdisable;

  private bool _Caution;

  private bool _IsFieldBuff;

  private bool _UseSkillDebuff;

  private int _MaxStack;

  private int _Barrier;

  private int _TagPer;

  private float _LifeTime;

  private string _Name;

  private string _ClassName;

  private string _Description;

  private string _BuffSoundEffect;

  private GameObject _AllyBuffEffect;

  private GameObject _EnemyBuffEffect;

  private Texture2D _Icon;

  private GDESkillEffectData _Tick;

  private GDEBuffTagData _BuffTag;
  #endregion

  #region Properties
  /// <summary>
  /// Every setter follows this shape: it writes to the manager only when the new value differs from
  /// the field, so assigning the value already held produces no write.
  /// </summary>
  public bool Debuff {
    set {
      if (_Debuff != value) {
        _Debuff = value;
        GDEDataManager.SetBool(_key, DebuffKey, _Debuff);
      }
    }
    get {
      return _Debuff;
    }
  }
  public bool Hide {
    set {
      if (_Hide != value) {
        _Hide = value;
        GDEDataManager.SetBool(_key, HideKey, _Hide);
      }
    }
    get {
      return _Hide;
    }
  }
  public bool Cantdisable {
    set {
      if (_Cantdisable != value) {
        _Cantdisable = value;
        GDEDataManager.SetBool(_key, CantdisableKey, _Cantdisable);
      }
    }
    get {
      return _Cantdisable;
    }
  }
  public bool Caution {
    set {
      if (_Caution != value) {
        _Caution = value;
        GDEDataManager.SetBool(_key, CautionKey, _Caution);
      }
    }
    get {
      return _Caution;
    }
  }
  public bool IsFieldBuff {
    set {
      if (_IsFieldBuff != value) {
        _IsFieldBuff = value;
        GDEDataManager.SetBool(_key, IsFieldBuffKey, _IsFieldBuff);
      }
    }
    get {
      return _IsFieldBuff;
    }
  }
  public bool UseSkillDebuff {
    set {
      if (_UseSkillDebuff != value) {
        _UseSkillDebuff = value;
        GDEDataManager.SetBool(_key, UseSkillDebuffKey, _UseSkillDebuff);
      }
    }
    get {
      return _UseSkillDebuff;
    }
  }
  public int MaxStack {
    set {
      if (_MaxStack != value) {
        _MaxStack = value;
        GDEDataManager.SetInt(_key, MaxStackKey, _MaxStack);
      }
    }
    get {
      return _MaxStack;
    }
  }
  public int Barrier {
    set {
      if (_Barrier != value) {
        _Barrier = value;
        GDEDataManager.SetInt(_key, BarrierKey, _Barrier);
      }
    }
    get {
      return _Barrier;
    }
  }
  public int TagPer {
    set {
      if (_TagPer != value) {
        _TagPer = value;
        GDEDataManager.SetInt(_key, TagPerKey, _TagPer);
      }
    }
    get {
      return _TagPer;
    }
  }
  public float LifeTime {
    set {
      if (_LifeTime != value) {
        _LifeTime = value;
        GDEDataManager.SetFloat(_key, LifeTimeKey, _LifeTime);
      }
    }
    get {
      return _LifeTime;
    }
  }
  public string Name {
    set {
      if (_Name != value) {
        _Name = value;
        GDEDataManager.SetString(_key, NameKey, _Name);
      }
    }
    get {
      return _Name;
    }
  }
  public string ClassName {
    set {
      if (_ClassName != value) {
        _ClassName = value;
        GDEDataManager.SetString(_key, ClassNameKey, _ClassName);
      }
    }
    get {
      return _ClassName;
    }
  }
  public string Description {
    set {
      if (_Description != value) {
        _Description = value;
        GDEDataManager.SetString(_key, DescriptionKey, _Description);
      }
    }
    get {
      return _Description;
    }
  }
  public string BuffSoundEffect {
    set {
      if (_BuffSoundEffect != value) {
        _BuffSoundEffect = value;
        GDEDataManager.SetString(_key, BuffSoundEffectKey, _BuffSoundEffect);
      }
    }
    get {
      return _BuffSoundEffect;
    }
  }
  /// <summary>
  /// For GameObject and Texture2D the inequality uses UnityEngine.Object's overloaded operator, and
  /// the reference is passed to SetUnityObject with its type argument.
  /// </summary>
  public GameObject AllyBuffEffect {
    set {
      if (_AllyBuffEffect != value) {
        _AllyBuffEffect = value;
        GDEDataManager.SetUnityObject<GameObject>(_key, AllyBuffEffectKey, _AllyBuffEffect);
      }
    }
    get {
      return _AllyBuffEffect;
    }
  }
  public GameObject EnemyBuffEffect {
    set {
      if (_EnemyBuffEffect != value) {
        _EnemyBuffEffect = value;
        GDEDataManager.SetUnityObject<GameObject>(_key, EnemyBuffEffectKey, _EnemyBuffEffect);
      }
    }
    get {
      return _EnemyBuffEffect;
    }
  }
  public Texture2D Icon {
    set {
      if (_Icon != value) {
        _Icon = value;
        GDEDataManager.SetUnityObject<Texture2D>(_key, IconKey, _Icon);
      }
    }
    get {
      return _Icon;
    }
  }
  /// <summary>
  /// The casts to object force a reference comparison, so a different instance with identical
  /// contents still counts as a change and is passed to SetCustom, while the same instance is
  /// skipped.
  /// </summary>
  public GDESkillEffectData Tick {
    set {
      if ((object)_Tick != (object)value) {
        _Tick = value;
        GDEDataManager.SetCustom<GDESkillEffectData>(_key, TickKey, _Tick);
      }
    }
    get {
      return _Tick;
    }
  }
  public GDEBuffTagData BuffTag {
    set {
      if ((object)_BuffTag != (object)value) {
        _BuffTag = value;
        GDEDataManager.SetCustom<GDEBuffTagData>(_key, BuffTagKey, _BuffTag);
      }
    }
    get {
      return _BuffTag;
    }
  }
  #endregion

  #region Serialisation
  /// <summary>
  /// Builds a flat dictionary for this record: a "_gdeSchema" entry naming the schema, then each
  /// field converted by ToGDEDict under its key constant and merged in. Tick and BuffTag go through
  /// the generic ToGDEDict overload for custom items.
  /// </summary>
  public override Dictionary<string, object> SaveToDict() {
    Dictionary<string, object> outDict = new Dictionary<string, object>();
    outDict.Add("_gdeSchema", "Buff");
    outDict.Merge(true, Debuff.ToGDEDict(DebuffKey));
    outDict.Merge(true, Hide.ToGDEDict(HideKey));
    outDict.Merge(true, Cantdisable.ToGDEDict(CantdisableKey));
    outDict.Merge(true, Caution.ToGDEDict(CautionKey));
    outDict.Merge(true, IsFieldBuff.ToGDEDict(IsFieldBuffKey));
    outDict.Merge(true, UseSkillDebuff.ToGDEDict(UseSkillDebuffKey));
    outDict.Merge(true, MaxStack.ToGDEDict(MaxStackKey));
    outDict.Merge(true, Barrier.ToGDEDict(BarrierKey));
    outDict.Merge(true, TagPer.ToGDEDict(TagPerKey));
    outDict.Merge(true, LifeTime.ToGDEDict(LifeTimeKey));
    outDict.Merge(true, Name.ToGDEDict(NameKey));
    outDict.Merge(true, ClassName.ToGDEDict(ClassNameKey));
    outDict.Merge(true, Description.ToGDEDict(DescriptionKey));
    outDict.Merge(true, BuffSoundEffect.ToGDEDict(BuffSoundEffectKey));
    outDict.Merge(true, AllyBuffEffect.ToGDEDict(AllyBuffEffectKey));
    outDict.Merge(true, EnemyBuffEffect.ToGDEDict(EnemyBuffEffectKey));
    outDict.Merge(true, Icon.ToGDEDict(IconKey));
    outDict.Merge(true, Tick.ToGDEDict<GDESkillEffectData>(TickKey));
    outDict.Merge(true, this.BuffTag.ToGDEDict<GDEBuffTagData>(BuffTagKey));
    return outDict;
  }

  /// <summary>
  /// Passes both nested records to the manager and then lets each update its own nested items, so
  /// the update reaches every level below this record.
  /// </summary>
  public override void UpdateCustomItems(bool rebuildKeyList) {
    GDEDataManager.UpdateItem(Tick, rebuildKeyList);
    Tick.UpdateCustomItems(rebuildKeyList);
    GDEDataManager.UpdateItem(this.BuffTag, rebuildKeyList);
    this.BuffTag.UpdateCustomItems(rebuildKeyList);
  }

  /// <summary>
  /// A null dictionary means only the manager's saved values are used. Otherwise each field is read
  /// from dict first and LoadFromSavedData runs last, so the manager's getters get the final say on
  /// every field.
  /// </summary>
  public override void LoadFromDict(string dataKey, Dictionary<string, object> dict) {
    _key = dataKey;
    if (dict == null) {
      LoadFromSavedData(dataKey);
    } else {
      dict.TryGetBool(DebuffKey, out _Debuff);
      dict.TryGetBool(HideKey, out _Hide);
      dict.TryGetBool(CantdisableKey, out _Cantdisable);
      dict.TryGetBool(CautionKey, out _Caution);
      dict.TryGetBool(IsFieldBuffKey, out _IsFieldBuff);
      dict.TryGetBool(UseSkillDebuffKey, out _UseSkillDebuff);
      dict.TryGetInt(MaxStackKey, out _MaxStack);
      dict.TryGetInt(BarrierKey, out _Barrier);
      dict.TryGetInt(TagPerKey, out _TagPer);
      dict.TryGetFloat(LifeTimeKey, out _LifeTime);
      dict.TryGetString(NameKey, out _Name);
      dict.TryGetString(ClassNameKey, out _ClassName);
      dict.TryGetString(DescriptionKey, out _Description);
      dict.TryGetString(BuffSoundEffectKey, out _BuffSoundEffect);
      dict.TryGetGameObject(AllyBuffEffectKey, out _AllyBuffEffect);
      dict.TryGetGameObject(EnemyBuffEffectKey, out _EnemyBuffEffect);
      dict.TryGetTexture2D(IconKey, out _Icon);
      // The dictionary stores Tick as the key of another item, not the item itself; constructing
      // GDESkillEffectData with that key also registers it.
      string tickDataKey;
      dict.TryGetString(TickKey, out tickDataKey);
      _Tick = new GDESkillEffectData(tickDataKey);
      string buffTagDataKey;
      dict.TryGetString(BuffTagKey, out buffTagDataKey);
      _BuffTag = new GDEBuffTagData(buffTagDataKey);
      // Must run after the dictionary reads because each getter in LoadFromSavedData receives the
      // field value just read from dict as its third argument.
      LoadFromSavedData(dataKey);
    }
  }

  /// <summary>
  /// Replaces every field with what the manager returns for this key and entry name, handing in the
  /// field's current value as the third argument each time, including the nested Tick and BuffTag
  /// references.
  /// </summary>
  public override void LoadFromSavedData(string dataKey) {
    _key = dataKey;
    _Debuff = GDEDataManager.GetBool(_key, DebuffKey, _Debuff);
    _Hide = GDEDataManager.GetBool(_key, HideKey, _Hide);
    _Cantdisable = GDEDataManager.GetBool(_key, CantdisableKey, _Cantdisable);
    _Caution = GDEDataManager.GetBool(_key, CautionKey, _Caution);
    _IsFieldBuff = GDEDataManager.GetBool(_key, IsFieldBuffKey, _IsFieldBuff);
    _UseSkillDebuff = GDEDataManager.GetBool(_key, UseSkillDebuffKey, _UseSkillDebuff);
    _MaxStack = GDEDataManager.GetInt(_key, MaxStackKey, _MaxStack);
    _Barrier = GDEDataManager.GetInt(_key, BarrierKey, _Barrier);
    _TagPer = GDEDataManager.GetInt(_key, TagPerKey, _TagPer);
    _LifeTime = GDEDataManager.GetFloat(_key, LifeTimeKey, _LifeTime);
    _Name = GDEDataManager.GetString(_key, NameKey, _Name);
    _ClassName = GDEDataManager.GetString(_key, ClassNameKey, _ClassName);
    _Description = GDEDataManager.GetString(_key, DescriptionKey, _Description);
    _BuffSoundEffect = GDEDataManager.GetString(_key, BuffSoundEffectKey, _BuffSoundEffect);
    _AllyBuffEffect = GDEDataManager.GetUnityObject<GameObject>(_key, AllyBuffEffectKey, _AllyBuffEffect);
    _EnemyBuffEffect = GDEDataManager.GetUnityObject<GameObject>(_key, EnemyBuffEffectKey, _EnemyBuffEffect);
    _Icon = GDEDataManager.GetUnityObject<Texture2D>(_key, IconKey, _Icon);
    _Tick = GDEDataManager.GetCustom<GDESkillEffectData>(_key, TickKey, _Tick);
    _BuffTag = GDEDataManager.GetCustom<GDEBuffTagData>(_key, BuffTagKey, _BuffTag);
  }

  /// <summary>
  /// Makes a new record under a fresh GUID key and copies values through the clone's setters. The
  /// clone's fields start at their type defaults and setters write only on change. So a false
  /// Debuff or a zero MaxStack is not written for the clone, while a true Debuff or a MaxStack of 3
  /// is.
  /// </summary>
  public GDEBuffData ShallowClone() {
    string newKey = System.Guid.NewGuid().ToString();
    GDEBuffData clone = new GDEBuffData(newKey);
    clone.Debuff = Debuff;
    clone.Hide = Hide;
    clone.Cantdisable = Cantdisable;
    clone.Caution = Caution;
    clone.IsFieldBuff = IsFieldBuff;
    clone.UseSkillDebuff = UseSkillDebuff;
    clone.MaxStack = MaxStack;
    clone.Barrier = Barrier;
    clone.TagPer = TagPer;
    clone.LifeTime = LifeTime;
    clone.Name = Name;
    clone.ClassName = ClassName;
    clone.Description = Description;
    clone.BuffSoundEffect = BuffSoundEffect;
    Dictionary<string, object> src_dict;
    // src_dict is the stored dictionary for the source's own key, read here only for the three
    // asset entries below.
    GDEDataManager.Get(_key, out src_dict);
    string allyBuffEffectValue;
    // For each asset field, the string held in the source's stored dictionary is copied to the
    // clone's entry with SetString before the object reference is assigned through the setter.
    src_dict.TryGetString(AllyBuffEffectKey, out allyBuffEffectValue);
    GDEDataManager.SetString(clone.Key, AllyBuffEffectKey, allyBuffEffectValue);
    clone.AllyBuffEffect = AllyBuffEffect;
    string enemyBuffEffectValue;
    src_dict.TryGetString(EnemyBuffEffectKey, out enemyBuffEffectValue);
    GDEDataManager.SetString(clone.Key, EnemyBuffEffectKey, enemyBuffEffectValue);
    clone.EnemyBuffEffect = EnemyBuffEffect;
    string iconValue;
    src_dict.TryGetString(IconKey, out iconValue);
    GDEDataManager.SetString(clone.Key, IconKey, iconValue);
    clone.Icon = Icon;
    // Tick and BuffTag are shared by reference, so changes made through either record's nested
    // items affect both.
    clone.Tick = Tick;
    clone.BuffTag = this.BuffTag;
    return clone;
  }

  /// <summary>
  /// Starts from ShallowClone, then swaps in deep clones of the nested records. These are different
  /// instances with new GUID keys, so the reference check in the setters passes and SetCustom
  /// records them for the clone.
  /// </summary>
  public GDEBuffData DeepClone() {
    GDEBuffData clone = ShallowClone();
    clone.Tick = Tick.DeepClone();
    clone.BuffTag = this.BuffTag.DeepClone();
    return clone;
  }

  #endregion

  #region Reset Properties
  /// <summary>
  /// Each Reset_ method returns one entry to its default in the manager, fetches this key's stored
  /// dictionary again and reads that entry into the backing field directly, without calling the
  /// setter.
  /// </summary>
  public void Reset_Debuff() {
    GDEDataManager.ResetToDefault(_key, DebuffKey);
    Dictionary<string, object> src_dict;
    GDEDataManager.Get(_key, out src_dict);
    src_dict.TryGetBool(DebuffKey, out _Debuff);
  }
  public void Reset_Hide() {
    GDEDataManager.ResetToDefault(_key, HideKey);
    Dictionary<string, object> src_dict;
    GDEDataManager.Get(_key, out src_dict);
    src_dict.TryGetBool(HideKey, out _Hide);
  }
  public void Reset_Cantdisable() {
    GDEDataManager.ResetToDefault(_key, CantdisableKey);
    Dictionary<string, object> src_dict;
    GDEDataManager.Get(_key, out src_dict);
    src_dict.TryGetBool(CantdisableKey, out _Cantdisable);
  }
  public void Reset_Caution() {
    GDEDataManager.ResetToDefault(_key, CautionKey);
    Dictionary<string, object> src_dict;
    GDEDataManager.Get(_key, out src_dict);
    src_dict.TryGetBool(CautionKey, out _Caution);
  }
  public void Reset_IsFieldBuff() {
    GDEDataManager.ResetToDefault(_key, IsFieldBuffKey);
    Dictionary<string, object> src_dict;
    GDEDataManager.Get(_key, out src_dict);
    src_dict.TryGetBool(IsFieldBuffKey, out _IsFieldBuff);
  }
  public void Reset_UseSkillDebuff() {
    GDEDataManager.ResetToDefault(_key, UseSkillDebuffKey);
    Dictionary<string, object> src_dict;
    GDEDataManager.Get(_key, out src_dict);
    src_dict.TryGetBool(UseSkillDebuffKey, out _UseSkillDebuff);
  }
  public void Reset_MaxStack() {
    GDEDataManager.ResetToDefault(_key, MaxStackKey);
    Dictionary<string, object> src_dict;
    GDEDataManager.Get(_key, out src_dict);
    src_dict.TryGetInt(MaxStackKey, out _MaxStack);
  }
  public void Reset_Barrier() {
    GDEDataManager.ResetToDefault(_key, BarrierKey);
    Dictionary<string, object> src_dict;
    GDEDataManager.Get(_key, out src_dict);
    src_dict.TryGetInt(BarrierKey, out _Barrier);
  }
  public void Reset_TagPer() {
    GDEDataManager.ResetToDefault(_key, TagPerKey);
    Dictionary<string, object> src_dict;
    GDEDataManager.Get(_key, out src_dict);
    src_dict.TryGetInt(TagPerKey, out _TagPer);
  }
  public void Reset_LifeTime() {
    GDEDataManager.ResetToDefault(_key, LifeTimeKey);
    Dictionary<string, object> src_dict;
    GDEDataManager.Get(_key, out src_dict);
    src_dict.TryGetFloat(LifeTimeKey, out _LifeTime);
  }
  public void Reset_Name() {
    GDEDataManager.ResetToDefault(_key, NameKey);
    Dictionary<string, object> src_dict;
    GDEDataManager.Get(_key, out src_dict);
    src_dict.TryGetString(NameKey, out _Name);
  }
  public void Reset_ClassName() {
    GDEDataManager.ResetToDefault(_key, ClassNameKey);
    Dictionary<string, object> src_dict;
    GDEDataManager.Get(_key, out src_dict);
    src_dict.TryGetString(ClassNameKey, out _ClassName);
  }
  public void Reset_Description() {
    GDEDataManager.ResetToDefault(_key, DescriptionKey);
    Dictionary<string, object> src_dict;
    GDEDataManager.Get(_key, out src_dict);
    src_dict.TryGetString(DescriptionKey, out _Description);
  }
  public void Reset_BuffSoundEffect() {
    GDEDataManager.ResetToDefault(_key, BuffSoundEffectKey);
    Dictionary<string, object> src_dict;
    GDEDataManager.Get(_key, out src_dict);
    src_dict.TryGetString(BuffSoundEffectKey, out _BuffSoundEffect);
  }
  public void Reset_AllyBuffEffect() {
    GDEDataManager.ResetToDefault(_key, AllyBuffEffectKey);
    Dictionary<string, object> src_dict;
    GDEDataManager.Get(_key, out src_dict);
    src_dict.TryGetGameObject(AllyBuffEffectKey, out _AllyBuffEffect);
  }
  public void Reset_EnemyBuffEffect() {
    GDEDataManager.ResetToDefault(_key, EnemyBuffEffectKey);
    Dictionary<string, object> src_dict;
    GDEDataManager.Get(_key, out src_dict);
    src_dict.TryGetGameObject(EnemyBuffEffectKey, out _EnemyBuffEffect);
  }
  public void Reset_Icon() {
    GDEDataManager.ResetToDefault(_key, IconKey);
    Dictionary<string, object> src_dict;
    GDEDataManager.Get(_key, out src_dict);
    src_dict.TryGetTexture2D(IconKey, out _Icon);
  }
  /// <summary>
  /// Rebuilds the nested record from the key now stored under TickKey and then resets all of its
  /// own entries, so the reset covers the nested item's data, not only the link to it.
  /// </summary>
  public void Reset_Tick() {
    GDEDataManager.ResetToDefault(_key, TickKey);
    Dictionary<string, object> src_dict;
    GDEDataManager.Get(_key, out src_dict);
    string tickDataKey;
    src_dict.TryGetString(TickKey, out tickDataKey);
    _Tick = new GDESkillEffectData(tickDataKey);
    Tick.ResetAll();
  }
  public void Reset_BuffTag() {
    GDEDataManager.ResetToDefault(_key, BuffTagKey);
    Dictionary<string, object> src_dict;
    GDEDataManager.Get(_key, out src_dict);
    string buffTagDataKey;
    src_dict.TryGetString(BuffTagKey, out buffTagDataKey);
    _BuffTag = new GDEBuffTagData(buffTagDataKey);
    this.BuffTag.ResetAll();
  }
  #endregion

  #region Reset Data
  /// <summary>
  /// Resets all nineteen entry names, then the nested records, then reloads every field from the
  /// manager's dictionary via LoadFromDict, which also rebuilds Tick and BuffTag again from the
  /// stored keys.
  /// </summary>
  public void ResetAll() {
    GDEDataManager.ResetToDefault(_key, DebuffKey);
    GDEDataManager.ResetToDefault(_key, NameKey);
    GDEDataManager.ResetToDefault(_key, ClassNameKey);
    GDEDataManager.ResetToDefault(_key, LifeTimeKey);
    GDEDataManager.ResetToDefault(_key, MaxStackKey);
    GDEDataManager.ResetToDefault(_key, IconKey);
    GDEDataManager.ResetToDefault(_key, HideKey);
    GDEDataManager.ResetToDefault(_key, DescriptionKey);
    GDEDataManager.ResetToDefault(_key, CantdisableKey);
    GDEDataManager.ResetToDefault(_key, TickKey);
    GDEDataManager.ResetToDefault(_key, BarrierKey);
    GDEDataManager.ResetToDefault(_key, AllyBuffEffectKey);
    GDEDataManager.ResetToDefault(_key, EnemyBuffEffectKey);
    GDEDataManager.ResetToDefault(_key, BuffTagKey);
    GDEDataManager.ResetToDefault(_key, TagPerKey);
    GDEDataManager.ResetToDefault(_key, CautionKey);
    GDEDataManager.ResetToDefault(_key, BuffSoundEffectKey);
    GDEDataManager.ResetToDefault(_key, IsFieldBuffKey);
    GDEDataManager.ResetToDefault(_key, UseSkillDebuffKey);
    // The nested resets run after TickKey and BuffTagKey are reset, so they rebuild from the
    // default keys rather than any previously assigned ones.
    Reset_Tick();
    Reset_BuffTag();
    Dictionary<string, object> src_dict;
    GDEDataManager.Get(_key, out src_dict);
    LoadFromDict(_key, src_dict);
  }
  #endregion
}
}
