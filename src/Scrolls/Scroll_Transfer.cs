/*
 * Runs the base scroll use but ignores its result, calls InstantiateInsp on the ArkPartUI's UI
 * component, and returns true.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using Photon.Pun;
namespace Scrolls
{
    public class Scroll_Transfer : Scroll_UseDefult
    {
        public override bool ScrollUse()
        {
            base.ScrollUse();
            UIManager.inst.ArkPartUI.GetComponent<UI>().InstantiateInsp();
            return true;
        }
    }
}
