/*
 * Scroll use that adds nothing of its own and returns the base behaviour's result.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using Photon.Pun;
namespace Scrolls
{
    public class Scroll_Slow : Scroll_UseDefult
    {
        public override bool ScrollUse()
        {


            return base.ScrollUse();
        }
    }
}
