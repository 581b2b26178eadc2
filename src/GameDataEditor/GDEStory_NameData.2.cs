/*
 * Holds NameKey, the entry name for Name in dicts and GDEDataManager calls.
 */
using UnityEngine;
namespace GameDataEditor
{
  public partial class GDEStory_NameData : IGDEData {
    
    #region Properties
    
    #region Name Properties
    private static string NameKey = "Name";
    #endregion
    #endregion
  }
}
