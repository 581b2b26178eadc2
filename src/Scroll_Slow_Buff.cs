/*
 * Buff that lowers spd by 3 through PlusStat before base initialisation, then removes itself at
 * turn end.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using Photon.Pun;
using DG.Tweening;
public class Scroll_Slow_Buff : Buff, IP_TurnEnd
{
    public override void Init()
    {
        PlusStat.spd = -3;
        base.Init();
    }
    public void TurnEnd()
    {
        SelfDestroy();
    }
}
