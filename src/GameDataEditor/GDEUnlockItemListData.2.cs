/*
 * Declares the four item lists of GDEUnlockItemListData, each of a different item type, plus the
 * static key naming each list in dicts and GDEDataManager calls; editing a list writes nothing
 * until its Set_ method runs.
 */
using System.Collections.Generic;
using UnityEngine;
namespace GameDataEditor
{
  public partial class GDEUnlockItemListData : IGDEData {
    public List<GDEItem_ActiveData> Actives;
    public List<GDEItem_EquipData> Equips;
    public List<GDEItem_PassiveData> Passives;
    public List<GDEItem_ConsumeData> Consumes;
    
    #region Properties
    
    #region Actives Properties
    private static string ActivesKey = "Actives";
    #endregion
    
    #region Equips Properties
    private static string EquipsKey = "Equips";
    #endregion
    
    #region Passives Properties
    private static string PassivesKey = "Passives";
    #endregion
    
    #region Consumes Properties
    private static string ConsumesKey = "Consumes";
    #endregion
    #endregion
  }
}
