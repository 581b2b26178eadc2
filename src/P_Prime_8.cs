/*
 * Skill extensions and buffs that double barriers, grow damage from healing, change stats, and
 * lower AP cost from the heal skills held or from what allies have played this turn. The cost
 * changes are recomputed in FixedUpdate, so APChange follows the team's Skills list and the battle
 * log as they change.
 */
using System;
using System.Collections.Generic;
using I2.Loc;
using GameDataEditor;
using DarkTonic.MasterAudio;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using TMPro;
using Spine.Unity;
using Spine;
#region 털뭉치
public class S_Prime_8 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        // Every buff on the first target has its barrier doubled, so 30 becomes 60. Buffs with no
        // barrier stay at zero.
        foreach(Buff B in Targets[0].Buffs)
        {
            B.BarrierHP *= 2;
        }
    }
}
#endregion

#region 털뭉치
public class S_Prime_9 : Skill_Extended,IP_Healed
{
    public void Healed(BattleChar Healer, BattleChar HealedChar, int HealNum, bool Cri, int OverHeal)
    {
        // Each reported heal adds its amount to the running base damage bonus, so the bonus keeps
        // growing: heals of 5 and 8 leave +13 damage.
        SkillBasePlus.Target_BaseDMG += HealNum;
    }
}
#endregion

#region 찰떡
public class B_Prime_10_T : Buff
{ 
    public override void Init()
    {
        base.Init();
        PlusStat.PerfectShield = true; 
    }
}

#endregion

#region 귀신의 선물
public class B_Prime_11_T : Buff
{
    public override void BuffStat()
    {
        base.BuffStat();
        // Recomputed from the stack count on each stat pass, so 3 stacks give -15 dodge.
        PlusStat.dod = -5 * StackNum;
    }
}

#endregion

#region 귀신의 선물
public class S_Prime_12 : Skill_Extended
{
    public override void FixedUpdate()
    {
        // Lowers the AP cost by one for each heal skill in the team's Skills list. It runs every
        // frame, so the cost follows that list as it changes.
        int A = 0;
        foreach (Skill SK in BattleSystem.instance.AllyTeam.Skills)
        {
            if (SK.IsHeal)
            {
                A++;
            }
        }
        APChange = -A;
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);

        List<Skill> TempSelectSkill = new List<Skill>();

        foreach(Skill SK in BattleSystem.instance.AllyTeam.Skills)
        {
            if (SK.IsHeal)
            {
                TempSelectSkill.Add(SK);
            }
        }

        if (TempSelectSkill.Count!= 0)
        {
            // One random heal skill from that list is marked NotCount. Nothing happens if there
            // are none.
            TempSelectSkill.Random().NotCount = true;
        }
    }
}

public class S_Prime_13 : Skill_Extended
{
    public override void FixedUpdate()
    {
        base.FixedUpdate();
        if (BattleSystem.instance != null)
        {
            foreach (BattleLog B in BattleSystem.instance.BattleLogs)
            {
                // The discount is lost as soon as any ally skill logged this turn was a regular
                // use. FreeUse and PlusHit uses do not count, so those keep the cost at -1.
                if (B.Turn == BattleSystem.instance.TurnNum && B.WhoUse.Info.Ally)
                {
                    if (!B.UsedSkill.FreeUse)
                    {
                        if (!B.UsedSkill.PlusHit)
                        {
                            APChange = 0;
                            return;
                        }
                    }
                }
            }
            APChange = -1;
        }
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);

        foreach (BattleChar A in BattleSystem.instance.AllyTeam.AliveChars)
        {
            // Every living ally gets the healing-taken buff, with this skill's user as its source.
            A.BuffAdd(GDEItemKeys.Buff_B_Prime_13_T, BChar);
        }
    }
}

public class B_Prime_13_T : Buff
{
    public override void BuffStat()
    {
        base.BuffStat();
        PlusStat.HEALTaken = 20;
    }
}
#endregion
