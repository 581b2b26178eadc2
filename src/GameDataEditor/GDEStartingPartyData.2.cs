/*
 * Holds the static key strings that GDEStartingPartyData uses for Name, Des and RefPreset in dicts
 * and GDEDataManager calls.
 */
using UnityEngine;
namespace GameDataEditor
{
  public partial class GDEStartingPartyData : IGDEData {
    
    #region Properties
    
    #region Name Properties
    private static string NameKey = "Name";
    #endregion
    
    #region Des Properties
    private static string DesKey = "Des";
    #endregion
    
    #region RefPreset Properties
    private static string RefPresetKey = "RefPreset";
    #endregion
    #endregion
  }
}
