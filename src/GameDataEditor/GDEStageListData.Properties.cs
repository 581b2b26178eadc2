/*
 * Holds the Stages list and StagesKey, the entry name that every load, save and reset of that list
 * uses.
 */
using System.Collections.Generic;
using UnityEngine;
namespace GameDataEditor
{
  public partial class GDEStageListData : IGDEData {
    public List<GDEStageData> Stages;
    
    #region Properties
    
    #region Stages Properties
    private static string StagesKey = "Stages";
    #endregion
    #endregion
  }
}
