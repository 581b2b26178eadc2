using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;

public class B_Phoenix_P : Buff, IP_PlayerTurn
{
    public B_Phoenix_P() : base() { }
    /// <summary>
    /// Announces hunger with dialogue line 1 as soon as the buff is applied.
    /// </summary>
    public override void Init()
    {
        base.Init();
        BattleSystem.instance.StartCoroutine(PhoenixHunger());
    }
    public IEnumerator PhoenixHunger()
    {
        yield return BattleText.InstBattleTextAlly_Co(BChar.GetTopPos(), BChar.Info.GetData.Text_Character[1]);
    }
    public override void BuffStat()
    {
        base.BuffStat();
        
        // While hungry the character loses 20 dodge and takes 20 more damage.
        PlusStat.dod = -20f;
        PlusStat.DMGTaken = 20;
    }
    /// <summary>
    /// Each player turn there is a 50% chance of the hunger line 2.
    /// </summary>
    public void Turn()
    {
        if(Misc.RandomPer(100,50))
        {
            BattleSystem.instance.StartCoroutine(PhoenixHunger2());
        }
    }
    public IEnumerator PhoenixHunger2()
    {
        yield return BattleText.InstBattleTextAlly_Co(BChar.GetTopPos(), BChar.Info.GetData.Text_Character[2]);
    }

}
