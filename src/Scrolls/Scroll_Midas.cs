/*
 * Using this scroll opens the item GUI, hands it the scroll item through UseItem, and returns
 * false instead of the base result.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using Photon.Pun;
namespace Scrolls
{
    public class Scroll_Midas : Scroll_UseDefult
    {
        public override bool ScrollUse()
        {
            UIManager.InstantiateActive(new GDEGameobjectDatasData(GDEItemKeys.GameobjectDatas_GUI_ItemMidas).Gameobject).GetComponent<UI_Midas>().UseItem = MyItem;
            return false;

        }
    }
}
