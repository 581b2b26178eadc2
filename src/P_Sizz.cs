/*
 * Implements a marker buff, P_Sizz_0, that one ally holds at a time and that can launch a
 * follow-up attack, along with the passive that places and moves it and the skills and buffs that
 * read or spend it. P_Sizz gives the marker to its owner at battle start and moves it to any
 * single ally on the owner's side targeted by a team skill. It also adds a charge to it at each
 * turn after the first. SetEve removes every existing copy before adding the new one, carrying
 * charges over. The marker holds 0 to 2 charges in Stack: one charge arms it and each follow-up
 * spends one. SizzSkill subclasses find it through ReturnBuff and trade high charges for AP, draws
 * or healing.
 */
using System.Collections;
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;
using I2.Loc;

public class P_Sizz : Passive_Char, IP_BattleStart_Ones, IP_PlayerTurn, IP_SkillUse_Team_Target
{
    public override void Init()
    {
        OnePassive = true;
        base.Init();
    }

    public void BattleStart(BattleSystem Ins)
    {
        // Placement is skipped when some ally already carries the marker, so battle start never
        // adds a second copy.
        foreach (BattleAlly ally in BChar.BattleInfo.AllyList)
            if (ally.BuffFind(GDEItemKeys.Buff_P_Sizz_0))
                return;

        SetEve(BChar);
    }

    public void SetEve(BattleChar ally)
    {
        if (BChar != null)
        {
            // stack keeps the charge count of the copy being replaced; if several allies hold one,
            // the last one found wins.
            int stack = 0;
            bool Skill = false;

            // B_Sizz_4_S on any ally in the battle-wide list blocks the move entirely and leaves
            // the marker where it is.
            foreach (BattleAlly psizz in BattleSystem.instance.AllyList)
            {
                if(psizz.BuffFind(GDEItemKeys.Buff_B_Sizz_4_S))
                {
                    Skill = true;
                }
            }
            
            if(Skill == false)
            {
                foreach (BattleAlly psizz in BChar.BattleInfo.AllyList)
                {
                    if (psizz.BuffFind(GDEItemKeys.Buff_P_Sizz_0))
                    {
                        stack = (psizz.BuffReturn(GDEItemKeys.Buff_P_Sizz_0) as P_Sizz_0).Stack;
                        // The forced removal and BuffDeleteCheck clear the old copy before the new
                        // one is added, so only one holder remains.
                        psizz.BuffRemove(GDEItemKeys.Buff_P_Sizz_0, true);
                        psizz.BuffDeleteCheck();
                    }
                }

                // Adding the buff runs P_Sizz_0.Init, which raises Stack from 0 to 1.
                var temp = ally.BuffAdd(GDEItemKeys.Buff_P_Sizz_0, BChar) as P_Sizz_0;
                if (ally.BuffFind(GDEItemKeys.Buff_B_Sizz_10_T))
                {
                    ally.BuffRemove(GDEItemKeys.Buff_B_Sizz_10_T);
                }

                // Carry-over gives at most one extra charge: an old copy with 1 or 2 charges
                // yields 2 on the new holder, and one with 0 yields 1.
                if (stack >=1)
                {
                    temp.Stack ++;
                }
            }

        }
    }
    public void Turn()
    {
        // Turn 1 is excluded, so the marker starts with only the charge from Init. Here, only
        // B_Sizz_4_S on the owner blocks charging.
        if(BattleSystem.instance.TurnNum != 1 && BChar != null && !BChar.BuffFind(GDEItemKeys.Buff_B_Sizz_4_S))
        {
            foreach (BattleAlly psizz in BChar.BattleInfo.AllyList)
            {
                // Each holder gains one charge, capped by its own AttackStack, and PlusDamageStack
                // is reset.
                if (psizz.BuffFind(GDEItemKeys.Buff_P_Sizz_0))
                {
                    (psizz.BuffReturn(GDEItemKeys.Buff_P_Sizz_0) as P_Sizz_0).AttackStack();
                    (psizz.BuffReturn(GDEItemKeys.Buff_P_Sizz_0) as P_Sizz_0).PlusDamageStack = 0;
                }
            }
        }
    }

    public void SkillUseTeam_Target(Skill skill, List<BattleChar> Targets)
    {
        // Only one-target skills aimed at a character on the owner's side move the marker.
        // Targeting the current holder still goes through SetEve's remove-and-add, so a holder
        // with 1 charge ends with 2.
        if (BChar != null&& Targets != null&& !BChar.BuffFind(GDEItemKeys.Buff_B_Sizz_4_S) && Targets.Count == 1 && Targets[0].Info.Ally == BChar.Info.Ally)
        {
            SetEve(Targets[0]);
        }
    }
}

public class SizzSkill : Skill_Extended
{
    /// <summary>
    /// Searches the battle-wide ally list on every access and returns the first P_Sizz_0 found, or
    /// null. Each read by a caller is a fresh search.
    /// </summary>
    public P_Sizz_0 ReturnBuff
    {
        get
        {
            foreach (BattleAlly psizz in BattleSystem.instance.AllyList)
            {
                if (psizz.BuffFind(GDEItemKeys.Buff_P_Sizz_0))
                {
                    return psizz.BuffReturn(GDEItemKeys.Buff_P_Sizz_0) as P_Sizz_0;
                }
            }
            return null;
        }
    }
}


/// <summary>
/// Marker variant capped at one charge. It destroys itself in Init if its holder already has
/// P_Sizz_0, and again after firing. Its Init skips base.Init, so P_Sizz_0's damage bonus of 10 is
/// not set.
/// </summary>
public class B_Sizz_10 : P_Sizz_0
{
    public override void Init()
    {
        AttackStack();

        if (BChar.BuffFind(GDEItemKeys.Buff_P_Sizz_0))
            SelfDestroy();
    }

    public override string DescExtended()
    {
        return BuffData.Description;
    }

    /// <summary>
    /// Every call leaves Stack at 1: 0 becomes 1, and higher values are clamped.
    /// </summary>
    public override void AttackStack()
    {
        Stack += 1;
        if (Stack >= 1)
        {
            Stack = 1;
        }
    }

    public override void EveAttack(BattleChar hit, SkillParticle SP)
    {
        // base.EveAttack checks its own conditions again before firing; this copy is then
        // destroyed.
        if (AttackC && SP.TargetChar.Count == 1 && SP.LastHit && !SP.SkillData.PlusHit&& SP.SkillData.TargetDamage >= 1)
        {
            base.EveAttack(hit, SP);
            SelfDestroy();
        }
    }
    public override void EveAttackFree(BattleChar hit)
    {
        base.EveAttackFree(hit);
    }
}

/// <summary>
/// Stack counts charges from 0 to 2, and AttackC is true from one charge. The holder's hits and
/// misses, through AttackEffect and MissEffect, try a paid follow-up. Enemy hits on the holder and
/// dodges by the holder can launch a free one.
/// </summary>
public class P_Sizz_0 : Buff, IP_SkillUse_Target, IP_SkillMiss_User, IP_Hit, IP_Dodge
{
    public int Stack = 0;
    public int PlusDamageStack = 0;
    public bool AttackC
    {
        get
        {
            if (Stack >= 1)
            {
                return true;
            }
            else
                return false;
        }
    }

    /// <summary>
    /// Adds one charge, clamped at 2.
    /// </summary>
    public virtual void AttackStack()
    {
        Stack += 1;
        if (Stack >= 2)
        {
            Stack = 2;
        }
    }

    public override void Init()
    {
        base.Init();
        AttackStack();
        PlusPerStat.Damage = 10;
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();

        // The holder's Strength flag follows whether the buff's user has B_Sizz_2_S and is
        // rechecked on every fixed update.
        if (Usestate_L != null)
        {
            if (Usestate_L.BuffFind(GDEItemKeys.Buff_B_Sizz_2_S))
            {
                PlusStat.Strength = true;
            }
            else
                PlusStat.Strength = false;
        }
        // Drives the animator on BE: AttackOn while armed, StackOn at two charges.
        if (BE != null&& BE.GetComponent<Animator>() != null)
        {
            BE.GetComponent<Animator>().SetBool("AttackOn", AttackC);
            bool stack = false;
            if (Stack >= 2)
            {
                stack = true;
            }
            BE.GetComponent<Animator>().SetBool("StackOn", stack);
        }
    }
    public override string DescExtended()
    {
        if (AttackC)
        {
            return base.DescExtended() + "\n" + ScriptLocalization.CharText_Sizz.EveAttack;
        }
        return base.DescExtended();
    }

    public virtual void EveAttack(BattleChar hit, SkillParticle SP)
    {
        // Fires only for an armed marker on the last hit of a single-target, damaging skill that
        // is not itself a follow-up. Because the spawned skill is marked PlusHit, its hits cannot
        // chain another follow-up.
        if (AttackC && SP.ALLTARGET.Count == 1 && SP.LastHit && !SP.SkillData.PlusHit&& SP.SkillData.TargetDamage >= 1)
        {
            Skill skill = new Skill();
            // The follow-up is cast by Usestate_L, the character that applied the buff, not by the
            // holder.
            skill.Init(new GDESkillData(GDEItemKeys.Skill_S_Sizz_P), Usestate_L, BChar.MyTeam);
            skill.PlusHit = true;

            skill.ExtendedAdd(new Extended_Sizz_P());

            // The bonuses add up: +25 from B_Sizz_1_S on the user or a triggering S_Sizz_1, plus
            // 20 per B_Sizz_0_T stack on the holder. For example, both with 2 stacks gives 25 + 40
            // = 65.
            if (Usestate_L.BuffFind(GDEItemKeys.Buff_B_Sizz_1_S)|| SP.SkillKey == GDEItemKeys.Skill_S_Sizz_1 || BChar.BuffFind(GDEItemKeys.Buff_B_Sizz_0_T))
            {
                Skill_Extended SES = new Skill_Extended();

                if (Usestate_L.BuffFind(GDEItemKeys.Buff_B_Sizz_1_S) || SP.SkillKey == GDEItemKeys.Skill_S_Sizz_1)
                {
                    SES.PlusSkillPerStat.Damage += 25;
                }
                if (BChar.BuffFind(GDEItemKeys.Buff_B_Sizz_0_T))
                {
                    SES.PlusSkillPerStat.Damage += BChar.BuffReturn(GDEItemKeys.Buff_B_Sizz_0_T).StackNum * 20;
                }

                skill.ExtendedAdd(SES);
            }

            // The particle is queued through DelayInput, while the charge is spent immediately.
            BattleSystem.DelayInput(EveAttack(skill, hit));
            Stack--;
        }
    }
    /// <summary>
    /// Free follow-up used by Hit and Dodge. It has no charge check or cost, and its only bonus is
    /// a flat 40 when the user has B_Sizz_1_S.
    /// </summary>
    public virtual void EveAttackFree(BattleChar hit)
    {
        Skill skill = new Skill();
        skill.Init(new GDESkillData(GDEItemKeys.Skill_S_Sizz_P), Usestate_L, BChar.MyTeam);
        skill.PlusHit = true;

        skill.ExtendedAdd(new Extended_Sizz_P());

        if (Usestate_L.BuffFind(GDEItemKeys.Buff_B_Sizz_1_S) )
        {
            Skill_Extended SES = new Skill_Extended();

            SES.PlusSkillPerStat.Damage = 40;
            
            skill.ExtendedAdd(SES);
        }

        BattleSystem.DelayInput(EveAttack(skill, hit));
    }

    /// <summary>
    /// Coroutine body for DelayInput: the user launches the skill's particle at hit.
    /// </summary>
    public IEnumerator EveAttack(Skill skill, BattleChar hit)
    {
        Usestate_L.ParticleOut(skill, hit);
        yield return null;
    }
    public void AttackEffect(BattleChar hit, SkillParticle SP, int DMG, bool Cri)
    {
        EveAttack(hit, SP);
    }
    public void MissEffect(BattleChar hit,SkillParticle SP)
    {
        EveAttack(hit, SP);
    }

    /// <summary>
    /// Counters only attacks from the opposite side that deal at least 1 damage, and only while the
    /// buff's user has B_Sizz_6_1_T. The free attack targets the attacker.
    /// </summary>
    public void Hit(SkillParticle SP, int Dmg, bool Cri)
    {
        if (SP.UseStatus.Info.Ally != BChar.Info.Ally)
        {
            if(Dmg >=1&& Usestate_L.BuffFind(GDEItemKeys.Buff_B_Sizz_6_1_T))
            {
                EveAttackFree(SP.UseStatus);
            }
        }
    }
    /// <summary>
    /// Same as Hit, except that a dodge needs no damage.
    /// </summary>
    public void Dodge(BattleChar Char, SkillParticle SP)
    {
        if (SP.UseStatus.Info.Ally != BChar.Info.Ally)
        {
            if (Usestate_L.BuffFind(GDEItemKeys.Buff_B_Sizz_6_1_T))
            {
                EveAttackFree(SP.UseStatus);
            }
        }
    }
}

public class Extended_Sizz_P : Skill_Extended
{
    /// <summary>
    /// Random.Range with int bounds excludes 2, so each of the two kill lines has equal odds.
    /// </summary>
    public override void SkillKill(SkillParticle SP)
    {
        switch(Random.Range(0,2))
        {
            case 0:
                BattleSystem.instance.StartCoroutine(BattleText.InstBattleTextAlly_Co(BChar.GetTopPos(), ScriptLocalization.CharText_Sizz.EveKill_0));
                break;
            case 1:
                BattleSystem.instance.StartCoroutine(BattleText.InstBattleTextAlly_Co(BChar.GetTopPos(), ScriptLocalization.CharText_Sizz.EveKill_1));
                break;
        }
    }
}

/// <summary>
/// Its stacks boost the holder's own qualifying skills here and also the marker's follow-up in
/// P_Sizz_0.EveAttack.
/// </summary>
public class B_Sizz_0_T : Buff, IP_SkillUse_User
{
    public override string DescExtended()
    {
        return base.DescExtended().Replace( "&a",(20 *StackNum).ToString());
    }

    public void SkillUse(Skill SkillD, List<BattleChar> Targets)
    {
        if(SkillD.IsDamage)
        {
            if (BChar.BuffFind(GDEItemKeys.Buff_P_Sizz_0)||BChar.BuffFind(GDEItemKeys.Buff_B_Sizz_10_T))
            {
                if (Targets.Count == 1&& !SkillD.PlusHit)
                {
                    // Needs an armed P_Sizz_0 or B_Sizz_10_T on the holder. The bonus is 20 per
                    // stack, so 3 stacks add 60.
                    if ((BChar.BuffFind(GDEItemKeys.Buff_P_Sizz_0) && (BChar.BuffReturn(GDEItemKeys.Buff_P_Sizz_0) as P_Sizz_0).AttackC)|| BChar.BuffFind(GDEItemKeys.Buff_B_Sizz_10_T))
                    {
                        Skill_Extended SES = new Skill_Extended();
                        SES.PlusSkillPerStat.Damage = 20 * StackNum;

                        SkillD.ExtendedAdd(SES);
                    }
                }
            }
        }
    }
}


public class Extended_S_Sizz_0 : Skill_Extended
{
    public override void Init()
    {
        base.Init();
    }

    /// <summary>
    /// Puts a temporary S_Sizz_0 with AP 1 into the hand, then gathers every other living ally's
    /// B_Sizz_0_T onto the target.
    /// </summary>
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        Skill skill = Skill.TempSkill(GDEItemKeys.Skill_S_Sizz_0, BChar, BChar.MyTeam);
        skill.isExcept = true;
        skill.AP = 1;
        skill.NotCount = true;
        skill.AutoDelete = 1;

        BattleSystem.instance.AllyTeam.Add(skill, true);

        foreach (BattleChar ally in BChar.MyTeam.AliveChars)
        {
            if(ally != Targets[0])
            {
                if(ally.BuffFind(GDEItemKeys.Buff_B_Sizz_0_T))
                {
                    // One BuffAdd per stack carries the count over: an ally with 3 stacks adds 3
                    // to the target before its own buff is destroyed.
                    for(int i = 0; i < ally.BuffReturn(GDEItemKeys.Buff_B_Sizz_0_T).StackNum; i++)
                    {
                        Targets[0].BuffAdd(GDEItemKeys.Buff_B_Sizz_0_T, BChar, false, 0, false, -1, false);
                    }
                    ally.BuffReturn(GDEItemKeys.Buff_B_Sizz_0_T).SelfDestroy();
                }
            }
        }
    }
}

public class Extended_Sizz_1 : Skill_Extended
{
    public override string DescExtended(string desc)
    {
        return base.DescExtended(desc).Replace("&a", BattleChar.CalculationResult(BChar.GetStat.atk, 40, 0).ToString());
    }
}
public class B_Sizz_1_S : Buff
{
    public override string DescExtended()
    {
        return base.DescExtended().Replace("&a", BattleChar.CalculationResult(BChar.GetStat.atk, 25, 0).ToString());
    }
}
public class B_Sizz_2_S : Buff
{
    public override string DescExtended()
    {
        return base.DescExtended().Replace("&a", (15 * StackNum).ToString());
    }
}

public class Extended_Sizz_3 : SizzSkill
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);

        // At two charges the marker is destroyed and the team gains 1 AP; below that, only the
        // base effect runs.
        if (ReturnBuff != null && ReturnBuff.Stack >= 2)
        {
            ReturnBuff.SelfDestroy();
            BChar.MyTeam.AP ++;
        }
    }
}

public class Extended_Sizz_4 : Skill_Extended
{
    public override bool Terms()
    {
        // Outside a battle the base rule applies. In battle, the skill is usable only while some
        // ally holds P_Sizz_0 or B_Sizz_10_T.
        if (BattleSystem.instance == null)
        {
            return base.Terms();
        }

        foreach (BattleAlly ally in BattleSystem.instance.AllyList)
        {
            if (ally.BuffFind(GDEItemKeys.Buff_P_Sizz_0) || ally.BuffFind(GDEItemKeys.Buff_B_Sizz_10_T))
            {
                return true;
            }
        }
        return false;
    }

    public override string DescExtended(string desc)
    {
        return base.DescExtended(desc).Replace("&a", ((int)(BChar.GetStat.reg * 1.2f)).ToString());
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        // Removes every P_Sizz_0. Only when none existed does it destroy one randomly chosen
        // B_Sizz_10_T instead.
        bool Remove = false;
        foreach (BattleAlly ally in BattleSystem.instance.AllyList)
        {
            if (ally.BuffFind(GDEItemKeys.Buff_P_Sizz_0))
            {
                ally.BuffRemove(GDEItemKeys.Buff_P_Sizz_0, true);
                Remove = true;
            }
        }

        if (Remove == false)
        {
            List<Buff> SizzBuff = new List<Buff>();
            foreach (BattleAlly ally in BattleSystem.instance.AllyList)
            {
                if (ally.BuffFind(GDEItemKeys.Buff_B_Sizz_10_T))
                {
                    SizzBuff.Add(ally.BuffReturn(GDEItemKeys.Buff_B_Sizz_10_T));
                }
            }
            SizzBuff.Random().SelfDestroy();
        }

        // The barrier gain truncates reg times 1.2, so reg 47 gives 56; the description shows the
        // same value.
        BChar.MyTeam.partybarrier.BarrierHP += (int)(BChar.GetStat.reg * 1.2f);
    }
}
    public class Extended_Sizz_5 : Skill_Extended 
{
    public override string DescExtended(string desc)
    {
        return base.DescExtended(desc).Replace("&a", BattleChar.CalculationResult(BChar.GetStat.reg, 66, 0).ToString());
    }
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);

        // Removes one random debuff from the target if it has any, then heals every other ally in
        // the battle list from reg with 66, using the caster's crit.
        if (Targets[0].GetBuffs(BattleChar.GETBUFFTYPE.ALLDEBUFF, true, false).Count != 0)
        {
            Targets[0].GetBuffs(BattleChar.GETBUFFTYPE.ALLDEBUFF, true, false).Random().SelfDestroy();
        }

        foreach(BattleAlly ally in BattleSystem.instance.AllyList)
        {
            if(ally != Targets[0])
            {
                ally.Heal(BChar, BChar.GetStat.reg, 66,0,(int)BChar.GetStat.cri);
            }
        }
    }
}

public class Extended_Sizz_6 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        BattleSystem.instance.AllyTeam.Add(Skill.TempSkill(GDEItemKeys.Skill_S_Sizz_6_1, BChar, BChar.MyTeam), true);
    }
}

public class B_Sizz_6_T : Buff
{
    public override void Init()
    {
        base.Init();
        PlusStat.HEALTaken = 25;
    }
}
/// <summary>
/// Empty marker. P_Sizz_0.Hit and Dodge look for it on the buff's user to allow free counters.
/// </summary>
public class B_Sizz_6_1_T : Buff
{
    public override void Init()
    {
        base.Init();
    }
}
public class B_Sizz_7_T : Buff, IP_SkillUse_PlayerTeam
{
    /// <summary>
    /// Applies to every player skill: a damaging, single-target, non-follow-up skill gets
    /// Extended_Cri100 when its caster holds an armed P_Sizz_0 or B_Sizz_10_T.
    /// </summary>
    public void SkillUsePlayer(Skill SkillD, List<BattleChar> Targets)
    {
        if(SkillD.IsDamage&&Targets.Count == 1&& !SkillD.PlusHit )
        {
            if (SkillD.Master.BuffFind(GDEItemKeys.Buff_P_Sizz_0) && (SkillD.Master.BuffReturn(GDEItemKeys.Buff_P_Sizz_0) as P_Sizz_0).AttackC)
            {
                Extended_Cri100 extended = new Extended_Cri100();
                SkillD.ExtendedAdd(extended);
            }
            else if (SkillD.Master.BuffFind(GDEItemKeys.Buff_B_Sizz_10_T))
            {
                Extended_Cri100 extended = new Extended_Cri100();
                SkillD.ExtendedAdd(extended);
            }
        }
    }
}
public class S_Sizz_8_Draw : SizzSkill
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);

        // The draw of 2 always happens; the AP gain and buff removal need two charges.
        BattleSystem.instance.AllyTeam.Draw(2);

        if (ReturnBuff != null && ReturnBuff.Stack >= 2)
        {
            BattleSystem.instance.AllyTeam.AP++;
            ReturnBuff.SelfDestroy();
        }
    }
}
    public class S_Sizz_9 : SizzSkill
{
    public override string DescExtended(string desc)
    {
        return base.DescExtended(desc).Replace("&a", ((int)(BChar.GetStat.reg * 0.3f)).ToString());
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);

        // At two charges the marker drops to one, and the base heal becomes reg times 0.3,
        // truncated, so reg 45 gives 13.
        if (ReturnBuff != null && ReturnBuff.Stack >= 2)
        {
            ReturnBuff.Stack = 1;
            SkillBasePlus.Target_BaseHeal = (int)(BChar.GetStat.reg * 0.3f);
        }
    }
}
public class S_Sizz_11 : SizzSkill
{
    public override string DescExtended(string desc)
    {
        return base.DescExtended(desc).Replace("&a", ((int)(BChar.GetStat.reg)).ToString());

    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);

        // This check runs before the loop below strips the marker, which would leave ReturnBuff
        // null. Only exactly 2 charges grant 2 AP.
        if (ReturnBuff != null && ReturnBuff.Stack == 2)
        {
            BChar.MyTeam.AP += 2;
        }
        foreach(BattleChar ally in BChar.MyTeam.AliveChars)
        {
            // Each holder of either buff trades it for B_Sizz_11_T, whose barrier gains reg.
            if(ally.BuffFind(GDEItemKeys.Buff_P_Sizz_0)|| ally.BuffFind(GDEItemKeys.Buff_B_Sizz_10_T))
            {
                ally.BuffAdd(GDEItemKeys.Buff_B_Sizz_11_T, BChar).BarrierHP += (int)(BChar.GetStat.reg);
                ally.BuffRemove(GDEItemKeys.Buff_P_Sizz_0);
                ally.BuffRemove(GDEItemKeys.Buff_B_Sizz_10_T);
            }
        }
    }
}
    public class S_Sizz_12 : SizzSkill
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);

        // Refills AP to MAXAP and clears Overload on all living allies and on LucyChar.
        BChar.MyTeam.AP = BChar.MyTeam.MAXAP;

        foreach(BattleChar ally in BChar.MyTeam.AliveChars)
        {
            ally.Overload = 0;
        }

        BattleSystem.instance.AllyTeam.LucyChar.Overload = 0;
        
        // Draws one card per remaining charge, 0 to 2, then spends the marker.
        if (ReturnBuff != null)
        {
            BChar.MyTeam.Draw(ReturnBuff.Stack);
            ReturnBuff.SelfDestroy();
        }
    }
}
