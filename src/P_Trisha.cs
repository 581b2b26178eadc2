/*
 * Counts uses of the owner's own skills from hand as B_Trisha_P_1 stacks. On the use after
 * reaching four stacks, it converts them into B_Trisha_P_0 on every ally, which B_Trisha_P later
 * removes when its holder plays a hand skill. The other classes add skill effects: a temporary
 * S_Trisha_0 on full-HP targets, a crit-based damage bonus, copying a hand skill, and spreading
 * debuffs on a kill.
 */
using System.Collections;
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;

public class P_Trisha : Passive_Char, IP_SkillUseHand_Team
{
    /// <summary>
    /// The owner counts as in shadow while it carries B_Trisha_P_0; without an owner this is false.
    /// </summary>
    public bool IsShadow
    {
        get
        {
            if (BChar != null)
            {
                return BChar.BuffFind(GDEItemKeys.Buff_B_Trisha_P_0);
            }
            else
                return false;
        }
    }

    public override void Init()
    {
        base.Init();
        OnePassive = true;
    }

    public void TrishaPassive(Skill skill)
    {
        // Only skills whose Master is the owner count.
        if (skill.Master == BChar)
        {
            TrishaPassive(BChar);
        }
    }

    public static void TrishaPassive(BattleChar Trisha)
    {
        // With 4 stacks and no B_Trisha_P_0, the next own skill spends the stacks and spreads
        // B_Trisha_P_0; otherwise one stack is added. Uses one to four build 1 to 4 stacks, and
        // the fifth converts them.
        if (!Trisha.BuffFind(GDEItemKeys.Buff_B_Trisha_P_0) && Trisha.BuffReturn(GDEItemKeys.Buff_B_Trisha_P_1) != null && Trisha.BuffReturn(GDEItemKeys.Buff_B_Trisha_P_1).StackNum >= 4)
        {
            Trisha.BuffReturn(GDEItemKeys.Buff_B_Trisha_P_1).SelfDestroy();

            foreach (BattleAlly ally in BattleSystem.instance.AllyList)
            {
                ally.BuffAdd(GDEItemKeys.Buff_B_Trisha_P_0, Trisha);
            }

            // Range 0 to 3 excludes 3, so one of three lines is shown.
            switch(Random.Range(0,3))
            {
                case 0:
                    BattleSystem.instance.StartCoroutine(BattleText.InstBattleTextAlly_Co(Trisha.GetTopPos(), I2.Loc.ScriptLocalization.CharText_Trisha.Passive_0));
                    break;
                case 1:
                    BattleSystem.instance.StartCoroutine(BattleText.InstBattleTextAlly_Co(Trisha.GetTopPos(), I2.Loc.ScriptLocalization.CharText_Trisha.Passive_1));
                    break;
                case 2:
                    BattleSystem.instance.StartCoroutine(BattleText.InstBattleTextAlly_Co(Trisha.GetTopPos(), I2.Loc.ScriptLocalization.CharText_Trisha.Passive_2));
                    break;
            }
        }
        else
        {
            Trisha.BuffAdd(GDEItemKeys.Buff_B_Trisha_P_1, Trisha);
        }
    }

    public void SKillUseHand_Team(Skill skill)
    {
        TrishaPassive(skill);
    }
}

/// <summary>
/// Sets PlusMPUse to -99 on the holder. When the holder uses a skill from hand, removal of
/// B_Trisha_P_0 from every living ally is queued.
/// </summary>
public class B_Trisha_P : Buff, IP_SkillUseHand_Team
{
    public override void Init()
    {
        base.Init();
        PlusStat.PlusMPUse = -99;
    }

    public void SKillUseHand_Team(Skill skill)
    {
        if (skill.Master == BChar)
        {
            BattleSystem.DelayInput(_SelfDestroy());
        }
    }
    public IEnumerator _SelfDestroy()
    {
        foreach (BattleChar ally in BattleSystem.instance.AllyTeam.AliveChars)
        {
            ally.BuffRemove(GDEItemKeys.Buff_B_Trisha_P_0);
        }
        yield return null;
    }
}

public class B_Trisha_P_1 : Buff
{
    public override void Init()
    {
        base.Init();

        // If Init sees five or more stacks, the counter is spent and B_Trisha_P_0 goes to every
        // ally, as in TrishaPassive.
        if (StackNum >= 5)
        {
            SelfDestroy();
            foreach (BattleAlly ally in BattleSystem.instance.AllyList)
            {
                {
                    ally.BuffAdd(GDEItemKeys.Buff_B_Trisha_P_0, BChar);
                }
            }
        }
    }
    public override void FixedUpdate()
    {
        // Clears the counter whenever the owner's P_Trisha passive reports the shadow state, so
        // stacks added then do not last.
        if(BChar.Info.Passive is P_Trisha)
        {
            if((BChar.Info.Passive as P_Trisha).IsShadow)
            {
                SelfDestroy();
            }
        }
    }
}

public class Extended_Trisha_0 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        // Full health means HP equals maxhp exactly. The temporary copy is excluded and has
        // AutoDelete 1.
        if(Targets[0].HP == Targets[0].GetStat.maxhp)
        {
            Skill skill = Skill.TempSkill(GDEItemKeys.Skill_S_Trisha_0, BChar, BChar.MyTeam);
            skill.isExcept = true;
            skill.AutoDelete = 1;

            BChar.MyTeam.Add(skill, true);
        }
    }
}

public class Extended_Trisha_1 : Skill_Extended
{
    bool useflag = false;
    public override void Init()
    {
        base.Init();
        SkillParticleObject = new GDESkillExtendedData(GDEItemKeys.SkillExtended_Public_1_Ex).Particle;
    }
    public override void Special_PointerEnter(BattleChar Char)
    {
        base.Special_PointerEnter(Char);

        // Preview: total crit is the target's crihit plus skill, extended and caster crit. The
        // excess over 100 goes with TargetDamage to Misc.PerToNum, so a total of 130 passes 30.
        float atk = Char.GetStat.crihit + MySkill.MySkill.Effect_Target.CRI + MySkill.PlusSkillStat.cri + BChar.GetStat.cri;

        SkillBasePlus.Target_BaseDMG = 0;

        if (atk >= 100)
        {
            SkillBasePlus.Target_BaseDMG = (int)Misc.PerToNum(MySkill.TargetDamage, (int)(atk - 100));
        }
    }
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        // The bonus is reset and the crit rule reapplied at cast time: 100 crit only when no other
        // skill of this caster remains in the team's Skills.
        SkillBasePlus.Target_BaseDMG = 0;

        if(BChar.MyTeam.Skills.Find(a=> a != MySkill && a.Master == BChar) == null)
        {
            PlusSkillStat.cri = 100;
        }
        else
        {
            PlusSkillStat.cri = 0;
        }

        // From here on, FixedUpdate stops toggling the crit and particle.
        useflag = true;

        float atk = Targets[0].GetStat.crihit + SkillD.MySkill.Effect_Target.CRI + SkillD.PlusSkillStat.cri + BChar.GetStat.cri;

        if (atk >= 100)
        {
            SkillBasePlus.Target_BaseDMG = (int)Misc.PerToNum(MySkill.TargetDamage, (int)(atk - 100));
        }
    }

    public override void FixedUpdate()
    {
        if (BChar == null || BChar.MyTeam ==null)
            return;

        if (!useflag)
        {
            // Before use, crit and glow follow the same rule, on only while this is the caster's
            // last skill in Skills.
            if (BChar.MyTeam.Skills.Find(a => a != MySkill && a.Master == BChar) == null)
            {
                PlusSkillStat.cri = 100;

                SkillParticleOn();
            }
            else
            {
                PlusSkillStat.cri = 0;

                SkillParticleOff();
            }
        }
    }
}

public class B_Trisha_0_T : Buff
{
    public override void Init()
    {
        base.Init();

        // Crit bonus of 10 per stack, set once in Init.
        PlusStat.crihit = 10 * StackNum;
    }
}

public class Extended_Trisha_2 : Skill_Extended
{
    public override string DescExtended(string desc)
    {
        return base.DescExtended(desc).Replace("&name", BChar.Info.Name);
    }
    public override bool SkillTargetSelectExcept(Skill ExceptSkill)
    {

        // Excludes S_Trisha_2 itself, Lucy's skills and rare skills from selection.
        if (ExceptSkill.MySkill.KeyID == GDEItemKeys.Skill_S_Trisha_2|| ExceptSkill.Master.IsLucy||ExceptSkill.MySkill.Rare)
        {
            return true;
        }

       return base.SkillTargetSelectExcept(ExceptSkill);
    }

    public override void SkillTargetSingle(List<Skill> Targets)
    {
        if (Targets[0].Master != BChar.MyTeam.LucyChar && Targets[0].MySkill.KeyID != GDEItemKeys.Skill_S_Trisha_2)
        {
            // The clone becomes BChar's skill, carries Extended_Trisha_2_1 and goes into the hand.
            Skill Sk = Targets[0].CloneSkill(true, BChar);
            Sk.ExtendedAdd_Battle(new Extended_Trisha_2_1());

            Sk.Master = BChar;

            BChar.MyTeam.Add(Sk, true);
        }
    }
}

public class Extended_Trisha_2_1 : Skill_Extended
{
    public override string DescExtended(string desc)
    {
        return base.DescExtended(desc) + "\n" + I2.Loc.ScriptLocalization.CharText_Trisha.Skill_2_PlusDesc;
    }
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        // Disposable or already excluded skills do nothing. Otherwise the copy is excluded and a
        // fresh S_Trisha_2 goes to the used deck.
        if (SkillD.Disposable || SkillD.isExcept)
            return;

        SkillD.isExcept = true;
        BChar.MyTeam.Skills_UsedDeck.Add(Skill.TempSkill(GDEItemKeys.Skill_S_Trisha_2, BChar, BChar.MyTeam));
    }
}


public class Extended_Trisha_3 : Skill_Extended
{
    public override void SkillKill(SkillParticle SP)
    {
        base.SkillKill(SP);

        List<BattleChar> targetlist = new List<BattleChar>();
        // Candidates are the killed character's living teammates, without itself; with none left,
        // nothing spreads.
        targetlist.AddRange(SP.TargetChar[0].MyTeam.AliveChars);
        targetlist.Remove(SP.TargetChar[0]);

        BattleChar RandomTarget = targetlist.Random();
        if(targetlist.Count == 0)
        {
            return;
        }

        foreach(Buff buff in SP.TargetChar[0].Buffs)
        {
            // Only visible debuffs that can be disabled and are not IP_Dead spread. Each stack
            // goes to a random candidate and keeps that stack's RemainTime.
            if(buff.BuffData.Debuff && !buff.BuffData.Hide && !buff.BuffData.Cantdisable && !(buff is IP_Dead))
            {
                for(int i = 0; i < buff.StackNum; i ++)
                {
                    targetlist.Random().BuffAdd(buff.BuffData.Key, buff.Usestate_L, false, 500, false, buff.StackInfo[i].RemainTime);
                }
            } 
        }
    }
}
