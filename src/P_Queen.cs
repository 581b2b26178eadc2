/*
 * Skills, a passive and buffs that mostly scale off a reg stat truncated to int, with the same
 * formula fed to DescExtended so the card text matches the effect. Several effects run later,
 * through BattleSystem.DelayInput coroutines or a skill-select window whose Del callback reads
 * state saved in fields beforehand. The timed buffs deal damage over time, switch to healing when
 * the carrier reaches 0 HP, and heal on expiry or removal. One debuff returns a fresh skill card
 * to the team when its carrier dies, resists it or the debuff expires.
 */
using System;
using System.Collections;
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

#region 여왕 스킬
/// <summary>
/// When an enemy turn starts, the passive checks whether any living enemy has a queued skill with
/// cast speed 0. If so, it offers a free S_Queen_P or S_Queen_P_0, and picking S_Queen_P strikes a
/// random one of those enemies.
/// </summary>
public class P_Queen : Passive_Char, IP_EnemyNewTurn
{
    /// <summary>
    /// Holds the enemies found by the last matching EnemyNewTurn scan. It is a field because Del
    /// runs later, after the selection window closes.
    /// </summary>
    List<BattleEnemy> TempEnemyList = new List<BattleEnemy>();

    public override void Init()
    {
        base.Init();
        OnePassive = true;
    }

    /// <summary>
    /// Fires a free PlusHit S_Queen_P at bchar, then waits half a second of real time before the
    /// delay queue continues.
    /// </summary>
    public IEnumerator Delay(Skill Temp,BattleChar bchar)
    {
        Skill Tempsk = Skill.TempSkill(GDEItemKeys.Skill_S_Queen_P, BChar, BChar.MyTeam);
        Tempsk.PlusHit = true;
        Tempsk.FreeUse = true;
        BChar.ParticleOut(Tempsk, bchar);
        yield return new WaitForSecondsRealtime(0.5f);
    }

    public void EnemyNewTurn()
    {
        // This local list shadows the field. The Find check adds each enemy at most once, even
        // when several of its queued skills have speed 0.
        List<BattleEnemy> TempEnemyList = new List<BattleEnemy>();
        foreach (BattleChar TempEnemy in BattleSystem.instance.EnemyTeam.AliveChars)
        {
            foreach (CastingSkill CS in (TempEnemy as BattleEnemy).SkillQueue)
            {
                if (CS.CastSpeed == 0 && TempEnemyList.Find(a => a == TempEnemy) == null)
                {
                    TempEnemyList.Add(TempEnemy as BattleEnemy);
                }
            }
        }

        if (TempEnemyList.Count != 0)
        {
            List<Skill> SkillList = new List<Skill>();

            // The field is refilled only when a match exists, so a scan with no matches leaves the
            // previous targets in place.
            this.TempEnemyList.Clear();

            Skill Tempsk = Skill.TempSkill(GDEItemKeys.Skill_S_Queen_P, BChar, BChar.MyTeam);
            Tempsk.FreeUse = true;
            SkillList.Add(Tempsk);
            // S_Queen_P_0 is offered without FreeUse. Del acts only on S_Queen_P, so choosing it
            // triggers nothing from this passive.
            SkillList.Add(Skill.TempSkill(GDEItemKeys.Skill_S_Queen_P_0, BChar, BChar.MyTeam));
            this.TempEnemyList.AddRange(TempEnemyList);
            BattleSystem.DelayInput(BattleSystem.I_OtherSkillSelect(SkillList, Del, ScriptLocalization.System_SkillSelect.EffectSelect));
        }
    }

    public void Del(SkillButton Mybutton)
    {
        if (Mybutton.Myskill.MySkill.KeyID == GDEItemKeys.Skill_S_Queen_P)
        {
            // The strike goes to a random enemy from the saved scan and is routed through the
            // delay queue.
            BattleSystem.DelayInput(Delay(Mybutton.Myskill, TempEnemyList.Random()));
        }
    }
}

public class P_Queen_0 : Buff
{
    public override void BuffStat()
    {
        base.BuffStat();
        // Gives the carrier 600 crowd-control resistance.
        PlusStat.RES_CC = 600;
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();
    }
}

#endregion

#region 여왕 스킬
public class S_Queen_P : Skill_Extended,IP_ParticleOut_Before
{
    public BattleChar Target;

    /// <summary>
    /// Runs before the particle fires. It spends 1 extra team AP, then adds 1 or 2 to each queued
    /// skill's _CastSpeed, since Range's int upper bound is exclusive.
    /// </summary>
    public void ParticleOut_Before(Skill SkillD, List<BattleChar> Targets)
    {
        BattleSystem.instance.AllyTeam.AP -= 1;

        int ATKPlus = UnityEngine.Random.Range(1, 3);
        
        // If the target has either of the two boss keys, every enemy's queue is changed instead
        // and the single-target branch is skipped.
        if(Targets[0].Info.KeyData == GDEItemKeys.Enemy_S2_MainBoss_1_0 || Targets[0].Info.KeyData == GDEItemKeys.Enemy_S2_MainBoss_1_1)
        {
            foreach (BattleChar targets in BattleSystem.instance.EnemyList)
            {
                foreach (CastingSkill C in (targets as BattleEnemy).SkillQueue)
                {
                    C._CastSpeed += ATKPlus;
                }
            }
            return;
        }

        // Only a BattleEnemy has a SkillQueue. Any other target only pays the AP cost.
        if(Targets[0] is BattleEnemy)
        {
            foreach (CastingSkill C in (Targets[0] as BattleEnemy).SkillQueue)
            {
                C._CastSpeed += ATKPlus;
            }
        }
    }
}
#endregion

#region 기본 턴 종료시를 위한 추가
/// <summary>
/// Base class for skills with a turn-end bonus. The first TurnEnd call sets Active, and Active
/// stays set until Init runs again.
/// </summary>
public class TurnEnhancement : Skill_Extended, IP_TurnEnd
{
    public bool Active;

    public override void Init()
    {
        base.Init();
        // The particle shown while enhanced comes from the Public_1_Ex extended-skill data.
        SkillParticleObject = new GDESkillExtendedData(GDEItemKeys.SkillExtended_Public_1_Ex).Particle;
        Active = false;
    }

    public void TurnEnd()
    {
        if (!Active)
        {
            // TurnEndActive runs once. Later turn ends do nothing because Active is already set.
            TurnEndActive();
            Active = true;
        }
    }

    /// <summary>
    /// Subclasses can override this, and the base version only turns the particle on.
    /// </summary>
    public virtual void TurnEndActive()
    {
        SkillParticleOn();
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();
        // Once enhanced, the particle is re-applied every frame.
        if (Active)
        {
            SkillParticleOn();
        }
    }
}
#endregion

#region 기본
public class S_Queen_0 : Skill_Extended
{
    public override string DescExtended(string desc)
    {
        // Text and damage share the formula reg × 0.5 truncated, so reg 15 shows and deals 7.
        return base.DescExtended(desc).Replace("&a", ((int)(BChar.GetStat.reg * 0.5f)).ToString());
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        // Extra damage from the user to the first target, on top of the skill's own hit.
        Targets[0].Damage(BChar, (int)(BChar.GetStat.reg * 0.5f),false,true);
    }
}

public class B_Queen_0_T : Buff, IP_SkillUse_Target
{
    public override string DescExtended()
    {
        // &a becomes the name of the character who applied the buff.
        return base.DescExtended().Replace("&a", Usestate_F.Info.Name);
    }

    public void AttackEffect(BattleChar hit, SkillParticle SP, int DMG, bool Cri)
    {
        // Each hit of at least 1 damage hands the applier a temporary S_Queen_0_1 tied to this
        // carrier, then removes one stack. Each stack can therefore grant one card.
        if(DMG >= 1)
        {
            Skill NewSkill = Skill.TempSkill(GDEItemKeys.Skill_S_Queen_0_1, Usestate_F, BChar.MyTeam);
            NewSkill.NotCount = true;
            NewSkill.isExcept = true;
            NewSkill.AutoDelete = 2;
            (NewSkill.ExtendedFind("S_Queen_0_1",false) as S_Queen_0_1).Targetsave = BChar;
            BChar.MyTeam.Add(NewSkill);
            SelfStackDestroy();
        }
    }

    public override void Init()
    {
        base.Init();
        // While present, the buff raises the carrier's Penetration by 25 and hit by 4.
        PlusStat.Penetration = 25;
        PlusStat.hit = 4;
    }
}

public class S_Queen_0_1 : Skill_Extended
{
    public BattleChar Targetsave;
    public override string DescExtended(string desc)
    {
        return base.DescExtended(desc).Replace("&a", Targetsave.Info.Name).Replace("&b", ((int)(BChar.GetStat.reg * 0.2f)).ToString());
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        // The heal is reset to 0 on each use, then set to reg × 0.2 only when the chosen target is
        // the saved character. With reg 15 that heals 3, and any other target gets no heal bonus.
        SkillBasePlus.Target_BaseHeal = 0;
        if (Targets[0] == Targetsave)
        {
            SkillBasePlus.Target_BaseHeal = (int)(BChar.GetStat.reg * 0.2f);
        }
    }
}
#endregion

#region 넘어가기

public class S_Queen_1 : Skill_Extended
{
    /// <summary>
    /// The empty override keeps the base SkillKill from running for this skill.
    /// </summary>
    public override void SkillKill(SkillParticle SP)
    {
    }
}

public class B_Queen_1_T : Buff,IP_Dead,IP_DebuffResist
{
    /// <summary>
    /// Lowers defense by 85% of reg and adds 5 crit. In preview (View) the carrier's reg is used,
    /// in battle the applier's, so reg 20 gives -17 defense.
    /// </summary>
    public override void BuffStat()
    {
        if (View)
        {
            PlusStat.def = -(int)(BChar.GetStat.reg * 0.85f);
        }
        else if (Usestate_F != null)
        {
            PlusStat.def = -(int)(Usestate_F.GetStat.reg * 0.85f);
        }
        PlusStat.crihit = 5;
    }

    public void Dead()
    {
        // Death sends a fresh S_Queen_1 through AllyTeam.Add. Expiry puts one in Skills_Deck, and
        // a resist puts one in Skills_UsedDeck.
        BattleSystem.instance.AllyTeam.Add(Skill.TempSkill(GDEItemKeys.Skill_S_Queen_1, Usestate_F, Usestate_F.MyTeam));
    }

    public override void DestroyByTurn()
    {
        BattleSystem.instance.AllyTeam.Skills_Deck.Add(Skill.TempSkill(GDEItemKeys.Skill_S_Queen_1, Usestate_F, Usestate_F.MyTeam));
        base.DestroyByTurn();
    }

    public void Resist()
    {
        // A resist returns the card only while the carrier is alive.
        if (!BChar.IsDead)
        {
            BattleSystem.instance.AllyTeam.Skills_UsedDeck.Add(Skill.TempSkill(GDEItemKeys.Skill_S_Queen_1, Usestate_F, Usestate_F.MyTeam));
        }
    }
}
#endregion

#region 선물
public class S_Queen_2 : Skill_Extended
{
    public override string DescExtended(string desc)
    {
        // The shown and healed value is reg × 0.33 truncated, so reg 20 gives 6.
        return base.DescExtended(desc).Replace("&a", ((int)(BChar.GetStat.reg * 0.33f)).ToString());
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);

        // The heal is reset every use so an earlier bonus does not carry over. It applies only at
        // half HP or less, using integer division: maxhp 35 means HP 17 or lower.
        SkillBasePlus.Target_BaseHeal = 0;

        if(Targets[0].HP <= Targets[0].GetStat.maxhp / 2)
        {
            SkillBasePlus.Target_BaseHeal = (int)(BChar.GetStat.reg * 0.33f);
        }
    }
}

public class B_Queen_2_T : Buff
{
    public override string DescExtended()
    {
        return base.DescExtended().Replace("&a", ((int)(Usestate_F.GetStat.reg * 0.6f)).ToString());
    }

    public override void BuffStat()
    {
        // In preview the tick uses Usestate_L, and in battle Usestate_F. Ticks are cleared first
        // so only one of damage or heal applies, and reg 20 deals 9 per tick.
        if (View)
        {
            PlusDamageTick = (int)(Usestate_L.GetStat.reg * 0.45f);
            return;
        }
        if (BattleSystem.instance != null && Usestate_F != null)
        {
            PlusHealTick = 0;
            PlusDamageTick = 0;
            // At 0 HP or below, the tick becomes healing of the same size.
            if (BChar.HP <= 0 || View)
            {
                PlusHealTick = (int)(Usestate_F.GetStat.reg * 0.45f);
                return;
            }
            PlusDamageTick = (int)(Usestate_F.GetStat.reg * 0.45f);
        }
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();
        if (BChar.HP <= 0)
        {
            // The buff removes itself once the carrier reaches 0 HP.
            SelfDestroy();
        }
    }

    public IEnumerator Healing(int Healnum)
    {
        // Heals with the team's DummyChar as the healer, then pauses 0.4 s of real time.
        BChar.Heal(BattleSystem.instance.AllyTeam.DummyChar, Healnum);
        yield return new WaitForSecondsRealtime(0.4f);
    }

    public override void DestroyByTurn()
    {
        base.DestroyByTurn();
        // The expiry heal is queued through DelayInput using reg × 0.6, so reg 20 heals 12.
        BattleSystem.DelayInput(Healing((int)(Usestate_F.GetStat.reg * 0.6f)));
    }

    public override void SelfdestroyPlus()
    {
        base.SelfdestroyPlus();
        if(StackNum != 0)
        {
            int HealNum = 0;
            // Each stack heals by its own applier's reg × 0.6, and the amounts are summed: stacks
            // from reg 10 and reg 20 heal 6 + 12 = 18.
            foreach(StackBuff SB in StackInfo)
            {
                HealNum += (int)(SB.UseState.GetStat.reg * 0.6f);
            }
            BChar.Heal(BattleSystem.instance.AllyTeam.DummyChar, HealNum);
        }
    }
}

#endregion

#region 회복
public class S_Queen_3 : Skill_Extended
{
    public override void FixedUpdate()
    {
        base.FixedUpdate();
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        // Drops targets already at max HP, editing the passed-in list in place. The i-- after
        // RemoveAt stops the next element from being skipped.
        for (int i = 0; i < Targets.Count; i++)
        {
            if (Targets[i].HP >= Targets[i].GetStat.maxhp)
            {
                Targets.RemoveAt(i);
                i--;
            }
        }

        // If every target was full, the DummyChar is added so the list is never empty.
        if(Targets.Count == 0)
        {
            Targets.Add(BattleSystem.instance.AllyTeam.DummyChar);
        }
    }
}

public class B_Queen_3_T : Buff
{
    /// <summary>
    /// Follows the same pattern as B_Queen_2_T with 20% of reg per tick and 30% on expiry or
    /// removal. With reg 20, that is 4 per tick and a 6-point expiry heal.
    /// </summary>
    public override string DescExtended()
    {
        return base.DescExtended().Replace("&a", ((int)(Usestate_F.GetStat.reg * 0.3f)).ToString());
    }

    public override void BuffStat()
    {
        if (View)
        {
            PlusDamageTick = (int)(Usestate_L.GetStat.reg * 0.2f);
            return;
        }
        if (BattleSystem.instance != null && Usestate_F != null)
        {
            PlusHealTick = 0;
            PlusDamageTick = 0;
            if (BChar.HP <= 0 || View)
            {
                PlusHealTick = (int)(Usestate_F.GetStat.reg * 0.2f);
                return;
            }
            PlusDamageTick = (int)(Usestate_F.GetStat.reg * 0.2f);
        }
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();
        if (BChar.HP <= 0)
        {
            SelfDestroy();
        }
    }

    public IEnumerator Healing(int Healnum)
    {
        BChar.Heal(BattleSystem.instance.AllyTeam.DummyChar, Healnum);
        yield return new WaitForSecondsRealtime(0.4f);
    }

    public override void DestroyByTurn()
    {
        base.DestroyByTurn();
        BattleSystem.DelayInput(Healing((int)(Usestate_F.GetStat.reg * 0.3f)));
    }

    public override void SelfdestroyPlus()
    {
        base.SelfdestroyPlus();
        if (StackNum != 0)
        {
            int HealNum = 0;
            foreach (StackBuff SB in StackInfo)
            {
                HealNum += (int)(SB.UseState.GetStat.reg * 0.3f);
            }
            BChar.Heal(BattleSystem.instance.AllyTeam.DummyChar, HealNum);
        }
    }
}

#endregion

#region 일상 특색
public class S_Queen_4 : TurnEnhancement
{
    public override void FixedUpdate()
    {
        base.FixedUpdate();
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        // Each use adds an S_Queen_4_0 card from the user to the team.
        Skill NewSkill = Skill.TempSkill(GDEItemKeys.Skill_S_Queen_4_0, BChar, BChar.MyTeam);
        BattleSystem.instance.AllyTeam.Add(NewSkill);

        if (Active)
        {
            // Once the turn-end enhancement has triggered, each target's enemy-taunt buff is
            // toggled. It is removed if present, otherwise added with the target as its source.
            foreach (BattleChar Char in Targets)
            {
                if (Char.BuffFind(GDEItemKeys.Buff_B_EnemyTaunt, false))
                {
                    Char.BuffRemove(GDEItemKeys.Buff_B_EnemyTaunt, false);
                    continue;
                }
                Char.BuffAdd(GDEItemKeys.Buff_B_EnemyTaunt, Char);
            }
        }
    }
}

public class B_Queen_4_T : Buff
{
    public override void BuffStat()
    {
        base.BuffStat();
        if (View)
        {
            // Dodge drops by 1.5 × reg as a float, taken from the carrier in preview or the
            // applier in battle, so reg 10 gives -15.
            PlusStat.dod = -(BChar.GetStat.reg * 1.5f);
            return;
        }

        if (Usestate_F != null)
        {
            PlusStat.dod = -(Usestate_F.GetStat.reg * 1.5f);
        }
    }
}

#endregion

#region 기원
public class S_Queen_5 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);

        List<Skill> SkillList5 = new List<Skill>();
        SkillList5.Add(Skill.TempSkill(GDEItemKeys.Skill_S_Queen_5_0, BChar, BChar.MyTeam));
        SkillList5.Add(Skill.TempSkill(GDEItemKeys.Skill_S_Queen_5_1, BChar, BChar.MyTeam));
        SkillList5.Add(Skill.TempSkill(GDEItemKeys.Skill_S_Queen_5_2, BChar, BChar.MyTeam));
        SkillList5.Add(Skill.TempSkill(GDEItemKeys.Skill_S_Queen_5_3, BChar, BChar.MyTeam));
        SkillList5.Add(Skill.TempSkill(GDEItemKeys.Skill_S_Queen_5_4, BChar, BChar.MyTeam));

        // Draws 2 cards, then opens the effect select window on the options returned by
        // SkillList5.Random(1).
        BattleSystem.instance.AllyTeam.Draw(2);

        BattleSystem.DelayInput(BattleSystem.I_OtherSkillSelect(SkillList5.Random(1), Del, ScriptLocalization.System_SkillSelect.EffectSelect));
    }

    public void Del(SkillButton Mybutton)
    {
        // The chosen card is set to FreeUse before any branch uses it.
        Mybutton.Myskill.FreeUse = true;
        if (Mybutton.Myskill.MySkill.KeyID == GDEItemKeys.Skill_S_Queen_5_0)
        {
            // Option 5_0 checks each living ally that has any debuff. It removes one random debuff
            // and plays the card's particle on that ally.
            foreach(BattleChar B in BattleSystem.instance.AllyTeam.AliveChars)
            {
                List<Buff> TempBuffList = new List<Buff>();
                TempBuffList.AddRange(B.GetBuffs(BattleChar.GETBUFFTYPE.ALLDEBUFF, true, false));
                if (TempBuffList.Count != 0)
                {
                    Buff TempBuff = TempBuffList.Random();
                    BChar.ParticleOut(Mybutton.Myskill, TempBuff.BChar);
                    TempBuff.SelfDestroy();
                }
            }
        }

        if(Mybutton.Myskill.MySkill.KeyID == GDEItemKeys.Skill_S_Queen_5_1)
        {
            // Option 5_1 hits a random enemy, and S_Queen_5_1 decides its damage.
            BChar.ParticleOut(Mybutton.Myskill, BattleSystem.instance.EnemyList.Random());
        }

        if (Mybutton.Myskill.MySkill.KeyID == GDEItemKeys.Skill_S_Queen_5_2)
        {
            // Option 5_2 grants 250 gold, 5_3 draws 2 more, and 5_4 gives a random living ally the
            // rest buff with 100 as its last argument.
            InventoryManager.Reward(ItemBase.GetItem(GDEItemKeys.Item_Misc_Gold,250));
        }

        if (Mybutton.Myskill.MySkill.KeyID == GDEItemKeys.Skill_S_Queen_5_3)
        {
            BattleSystem.instance.AllyTeam.Draw(2);
        }

        if (Mybutton.Myskill.MySkill.KeyID == GDEItemKeys.Skill_S_Queen_5_4)
        {
            BattleSystem.instance.AllyTeam.AliveChars.Random().BuffAdd(GDEItemKeys.Buff_B_Common_Rest, BChar,false,100);
        }
    }
}

public class S_Queen_5_1 : Skill_Extended,IP_ParticleOut_Before
{ 
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
    }

    public void ParticleOut_Before(Skill SkillD, List<BattleChar> Targets)
    {
        // Damage is set just before the particle: 4 per skill in the team's Skills list, so 5
        // skills deal 20. With none it deals 1.
        IsDamage = true;
        if (BattleSystem.instance.AllyTeam.Skills.Count != 0)
        {
            SkillBasePlus.Target_BaseDMG = BattleSystem.instance.AllyTeam.Skills.Count * 4;
        }
        else
        {
            SkillBasePlus.Target_BaseDMG = 1;
        }
    }
}
#endregion

#region 전장
public class S_Queen_6 : Skill_Extended
{
    /// <summary>
    /// True when this use already queued a follow-up because the target had a debuff. It is reset
    /// at the start of each use.
    /// </summary>
    public bool flag = false;
    public override string DescExtended(string desc)
    {
        return base.DescExtended(desc).Replace("&a", ((int)(BChar.GetStat.atk * 0.33f)).ToString());
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        flag = false;
        base.SkillUseSingle(SkillD, Targets);
        if (Targets[0].GetBuffs(BattleChar.GETBUFFTYPE.DEBUFF, false, false).Count != 0)
        {
            // A target with any debuff gets an extra free PlusHit S_Queen_6_0 from the user after
            // 0.2 s.
            BattleSystem.DelayInput(After(Targets[0]));
            flag = true;
        }
    }

    public IEnumerator After(BattleChar Target)
    {
        Skill NewSkill = Skill.TempSkill(GDEItemKeys.Skill_S_Queen_6_0, BChar, BChar.MyTeam);
        NewSkill.FreeUse = true;
        NewSkill.PlusHit = true;
        yield return new WaitForSecondsRealtime(0.2f);
        BChar.ParticleOut(NewSkill, Target);
        yield return null;
    }

    public override void SkillKill(SkillParticle SP)
    {
        base.SkillKill(SP);
        // On a kill with no follow-up queued, the follow-up goes to a random enemy instead, if any
        // remain.
        if (!flag)
        {
            if (BattleSystem.instance.EnemyList.Count != 0)
            {
                BattleSystem.DelayInput(After(BattleSystem.instance.EnemyList.Random()));
            }
        }
        
    }
}

public class B_Queen_6 : Buff,IP_SkillUse_User_After
{
    public override void Init()
    {
        base.Init();
        if (View)
        {
            // The damage modifier is lowered by 1 × reg, so reg 12 gives -12.
            PlusPerStat.Damage = (int)(-BChar.GetStat.reg * 1);
        }
        else if (Usestate_F != null)
        {
            PlusPerStat.Damage = (int)(-Usestate_F.GetStat.reg * 1);
        }
    }

    public void SkillUseAfter(Skill SkillD)
    {
        // The buff loses a stack after the carrier uses any damaging skill.
        if(SkillD.IsDamage)
        {
            SelfStackDestroy();
        }
    }
}

#endregion

#region 무언가 추가
public class S_Queen_7 : Skill_Extended
{
    private BattleText MyBT;
    private bool flag;

    public override void Special_PointerEnter(BattleChar Char)
    {
        // Entering a target only closes any open battle text, through the exit handler.
        Special_PointerExit();
    }

    public override void Special_PointerExit()
    {
        if(MyBT != null)
        {
            MyBT.End();
            MyBT = null;
        }
    }

    public override string DescExtended(string desc)
    {
        return base.DescExtended(desc).Replace("&a", ((int)(BChar.GetStat.reg * 1.4f)).ToString());
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
    }

    public IEnumerator Phoenix(BattleChar PhoenixChar)
    {
        if (PhoenixChar != null)
        {
            // Range(0,4) picks one of four Phoenix lines, and the coroutine then waits 1 s.
            switch (UnityEngine.Random.Range(0,4))
            {
                case 0:
                    yield return BattleText.InstBattleTextAlly_Co(PhoenixChar, new GDESpecialKeyData(GDEItemKeys.SpecialKey_SPK_Queen_Phoenix_2).Name);
                    break;
                case 1:
                    yield return BattleText.InstBattleTextAlly_Co(PhoenixChar, new GDESpecialKeyData(GDEItemKeys.SpecialKey_SPK_Queen_Phoenix_3).Name);
                    break;
                case 2:
                    yield return BattleText.InstBattleTextAlly_Co(PhoenixChar, new GDESpecialKeyData(GDEItemKeys.SpecialKey_SPK_Queen_Phoenix_4).Name);
                    break;
                case 3:
                    yield return BattleText.InstBattleTextAlly_Co(PhoenixChar, new GDESpecialKeyData(GDEItemKeys.SpecialKey_SPK_Queen_Phoenix_5).Name);
                    break;
            }

            yield return new WaitForSecondsRealtime(1f);
        }
    }

    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
        if (flag)
        {
            return;
        }

        // Adds a hit of reg × 1.4 (14 at reg 10) and removes every CC buff on the target. The
        // damage actually dealt, Num, is added to the party barrier.
        int Num = hit.Damage(BChar, (int)(BChar.GetStat.reg * 1.4f),false,true);

        foreach(Buff B in hit.GetBuffs(BattleChar.GETBUFFTYPE.CC, true, false))
        {
            B.SelfDestroy();
        }

        BattleSystem.instance.AllyTeam.partybarrier.BarrierHP += Num;

        if (hit.Info.KeyData == GDEItemKeys.Character_Phoenix)
        {
            BattleSystem.DelayInput(Phoenix(hit));
        }
    }
}

#endregion

#region 무언가 추가
public class S_Queen_8 : Skill_Extended
{


    public override string DescExtended(string desc)
    {
        return base.DescExtended(desc).Replace("&a", ((int)(BChar.GetStat.atk * 0.33f)).ToString());
    }

    public override void Special_PointerEnter(BattleChar Char)
    {
        List<Buff> BuffList = Char.GetBuffs(BattleChar.GETBUFFTYPE.ALLDEBUFF, false);

        int Stack = 0;
        foreach (Buff BF in BuffList)
        {
            Stack += BF.StackNum;
        }

        // The preview shows total debuff stacks × atk × 0.33, truncated only after the
        // multiplication. So 3 stacks at atk 20 give 19, while the &a text shows 6 per stack.
        SkillBasePlusPreview.Target_BaseDMG = (int)(Stack * (BChar.GetStat.atk * 0.33f));

        base.Special_PointerEnter(Char);
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        List<Buff> BuffList = Targets[0].GetBuffs(BattleChar.GETBUFFTYPE.ALLDEBUFF, false);

        int Stack = 0;
        foreach(Buff BF in BuffList)
        {
            Stack += BF.StackNum;
        }

        // Use applies the same formula, read from the first target's debuffs.
        SkillBasePlus.Target_BaseDMG = (int)(Stack * (BChar.GetStat.atk * 0.33f));
    }
}

#endregion

#region 소스
public class S_Queen_9 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
    }
}
#endregion
