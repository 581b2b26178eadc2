/*
 * Adds the vitality scroll buff to BattleLucy, passing BattleLucy as both target and second
 * argument, before returning the base result.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using Photon.Pun;
namespace Scrolls
{
    public class Scroll_Vitality : Scroll_UseDefult
    {
        public override bool ScrollUse()
        {
            PlayData.BattleLucy.BuffAdd(GDEItemKeys.Buff_B_Scroll_Vitality, PlayData.BattleLucy);
            return base.ScrollUse();
        }
    }
}
