/*
 * Cursed variant that takes one AP from the ally team on each player turn. Both Uncurse and death
 * give one AP back.
 */
using UnityEngine;
using GameDataEditor;
using DarkTonic.MasterAudio;

public class B_CursedMob_3 : B_CursedMob, IP_PlayerTurn
{
    public B_CursedMob_3()
    {

    }

    public override void Dead()
    {
        // The AP refund comes before the base reward handling.
        BattleSystem.instance.AllyTeam.AP++;
        base.Dead();
    }

    public override void Uncurse()
    {
        base.Uncurse();
        BattleSystem.instance.AllyTeam.AP++;
    }

    public override void Init()
    {
        base.Init();

        BChar.Info.Name = "<color=red>" + new GDESpecialKeyData(GDEItemKeys.SpecialKey_SPK_CursedMob_3).Name + " " + BChar.Info.Name + "</color>";
    }

    public void Turn()
    {
        BattleSystem.instance.AllyTeam.AP--;
    }
}
