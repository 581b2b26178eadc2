/*
 * Holds the static key strings for the eight integer stats of GDEStatData; each string is the
 * entry name used both in dicts and in GDEDataManager calls, so changing one changes which stored
 * value is found.
 */
using UnityEngine;
namespace GameDataEditor
{
  public partial class GDEStatData : IGDEData {
    
    #region Properties
    
    #region maxhp Properties
    private static string maxhpKey = "maxhp";
    #endregion
    
    #region atk Properties
    private static string atkKey = "atk";
    #endregion
    
    #region def Properties
    private static string defKey = "def";
    #endregion
    
    #region cri Properties
    private static string criKey = "cri";
    #endregion
    
    #region dodge Properties
    private static string dodgeKey = "dodge";
    #endregion
    
    #region hit Properties
    private static string hitKey = "hit";
    #endregion
    
    #region spd Properties
    private static string spdKey = "spd";
    #endregion
    
    #region apregen Properties
    private static string apregenKey = "apregen";
    #endregion
    #endregion
  }
}
