/*
 * Buff that sets Stun on its holder and ends as soon as DamageTake is called on it. On removal it
 * gives the holder Buff_B_Common_CCRsis six times.
 */
using UnityEngine;

public class B_Control_6_T : Buff, IP_DamageTake
{
    public override void Init()
    {
        base.Init();
        PlusStat.Stun = true;
    }

    public void DamageTake(BattleChar User, int Dmg, bool Cri, ref bool resist, bool NODEF = false, bool NOEFFECT = false)
    {
        // Dmg is not checked, so any call ends the buff whatever value is passed.
        SelfDestroy();
    }

    public override void SelfdestroyPlus()
    {
        base.SelfdestroyPlus();
        // The base cleanup runs before the six separate additions, one BuffAdd call per
        // application.
        BChar.BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_Common_CCRsis, BChar, false);
        BChar.BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_Common_CCRsis, BChar, false);
        BChar.BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_Common_CCRsis, BChar, false);
        BChar.BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_Common_CCRsis, BChar, false);
        BChar.BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_Common_CCRsis, BChar, false);
        BChar.BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_Common_CCRsis, BChar, false);
    }
}
