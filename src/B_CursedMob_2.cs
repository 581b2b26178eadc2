/*
 * Cursed variant that gives its bearer Buff_B_Armor_P_1 on every player turn. Uncurse strips that
 * armour buff off again.
 */
using UnityEngine;
using GameDataEditor;
using DarkTonic.MasterAudio;

public class B_CursedMob_2 : B_CursedMob, IP_PlayerTurn
{
    public B_CursedMob_2()
    {

    }

    public override void Init()
    {
        base.Init();

        BChar.Info.Name = "<color=red>" + new GDESpecialKeyData(GDEItemKeys.SpecialKey_SPK_CursedMob_2).Name + " " + BChar.Info.Name + "</color>";
    }

    public override void Uncurse()
    {
        base.Uncurse();
        // SkillExtended_UnCurse removes this buff right after, so Turn adds no more armour.
        BChar.BuffRemove(GDEItemKeys.Buff_B_Armor_P_1);
    }

    public void Turn()
    {
        BChar.BuffAdd(GDEItemKeys.Buff_B_Armor_P_1, BChar);
    }
}
