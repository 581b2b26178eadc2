/*
 * Buff that lets the character in Usestate_L stand in for its holder: skills from the other side
 * that target the holder are retargeted to that character. On awake it destroys other copies that
 * share the same Usestate_L, so each protector covers one holder at a time. Each frame it removes
 * itself once that protector is dead.
 */
using GameDataEditor;
using System.Collections.Generic;
using UnityEngine;

public class Common_Buff_Protection_Enemy :Buff, IP_Awake, IP_Targeted
{
    public Common_Buff_Protection_Enemy() { }
    public void Awake()
    {
        // Scans every character in the battle. Any other copy from the same protector is
        // destroyed, so only the most recently awakened copy remains.
        foreach (BattleChar A in BChar.BattleInfo.GetGlobalChar())
        {
            if (A.BuffFind(GDEItemKeys.Buff_B_Common_Protection_Enemy, false)|| A.BuffFind(GDEItemKeys.Buff_B_Common_Protection_Enemy, false))
            {
                if (A.BuffReturn(GDEItemKeys.Buff_B_Common_Protection_Enemy, false) != this && A.BuffReturn(GDEItemKeys.Buff_B_Common_Protection_Enemy, false).Usestate_L == this.Usestate_L)
                {
                    A.BuffReturn(GDEItemKeys.Buff_B_Common_Protection_Enemy,false).SelfDestroy();
                }
            }
        }
    }

    public override void FixedUpdate()
    {

        base.FixedUpdate();
        // With no Usestate_L the buff stays. Otherwise it ends when the protector dies.
        if (Usestate_L != null)
            if (this.Usestate_L.IsDead == true)
            {
                this.SelfDestroy();
            }

    }

    public override string DescExtended()
    {
        // The description's &a placeholder becomes the protector's name.
        return base.DescExtended().Replace("&a", Usestate_L.Info.Name);
    }

    public void Targeted(Skill SkillD, List<BattleChar> Targets)
    {
        // Only skills cast by the opposite side are redirected.
        if(SkillD.Master.Info.Ally != this.BChar.Info.Ally)
        {
            bool a = false;
            for(int i = 0; i < Targets.Count; i++)
            {
                if(Targets[i] == this.Usestate_L)
                {
                    a = true;
                    break;
                }
            }
            // If the protector is already a target, nothing changes; swapping would otherwise put
            // the protector in the list twice.
            if(!a)
            {
                for (int i = 0; i < Targets.Count; i++)
                {
                    if (Targets[i] == this.BChar)
                    {
                        // The holder is replaced in place. For example, targets [holder, X] become
                        // [protector, X], and the buff's name shows over the holder.
                        Targets[i] = this.Usestate_L;
                        EffectView.TextOutSimple(this.BChar,this.BuffData.Name);
                    }
                }
            }
        }
    }
}
