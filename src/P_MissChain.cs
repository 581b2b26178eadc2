/*
 * Keeps a flag buff, B_MissChain_P, on the character and lets many skills change their effect
 * while it is present. The passive adds the buff after a skill is used. It adds it again when the
 * buff's first stack has at most one turn left. Each MissChainPBase extension polls that buff on
 * every FixedUpdate to set Fire, switches its particle, and calls FireOn or FireOff once per
 * change. Extended_MissChain_2 and S_MissChain_10 spend the buff through FireUse, which removes it
 * on a delayed step. The other buffs and extensions apply stat changes, barriers, heals, forced
 * casts and card draws.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;
using I2.Loc;

public class P_MissChain : Passive_Char, IP_SkillUse_User_After
{

    public override void Init()
    {
        OnePassive = true;
        base.Init();
    }

    public void SkillUseAfter(Skill SkillD)
    {
        // While the buff is up, these two skill keys leave it untouched, so the refresh branch
        // below cannot run for them. When the buff is absent, they fall through and add it like
        // any other skill.
        if(SkillD.MySkill.KeyID == GDEItemKeys.Skill_S_MissChain_10 ||
            SkillD.MySkill.KeyID == GDEItemKeys.Skill_S_MissChain_2)
        {
            if (BChar.BuffFind(GDEItemKeys.Buff_B_MissChain_P))
            {
                return;
            }
        }

        // The buff is added again only when its first stack has RemainTime of at most 1. For
        // example, 1 turn left refreshes it and 3 turns left does nothing.
        if (BChar.BuffFind(GDEItemKeys.Buff_B_MissChain_P) && BChar.BuffReturn(GDEItemKeys.Buff_B_MissChain_P).StackInfo[0].RemainTime <= 1)
        {
            BChar.BuffAdd(GDEItemKeys.Buff_B_MissChain_P, BChar);           
        }
        else if (!BChar.BuffFind(GDEItemKeys.Buff_B_MissChain_P))
        {            
                // The refresh branch above plays no voice line. Speech is only possible when the
                // buff goes from absent to present.
                BChar.BuffAdd(GDEItemKeys.Buff_B_MissChain_P, BChar);

            //체력이 1 초과일 때만 대사
            if (BChar.HP > 1)
            {
                // Random.Range with int bounds excludes the upper bound, so 0, 1 or 2 is picked
                // with equal chance, one for each localized line.
                switch (Random.Range(0, 3))
                {
                    case 0:
                        BattleSystem.instance.StartCoroutine(BattleText.InstBattleTextAlly_Co(BChar.GetTopPos(), ScriptLocalization.CharText_MissChain.Passive_0));
                        break;
                    case 1:
                        BattleSystem.instance.StartCoroutine(BattleText.InstBattleTextAlly_Co(BChar.GetTopPos(), ScriptLocalization.CharText_MissChain.Passive_1));
                        break;
                    case 2:
                        BattleSystem.instance.StartCoroutine(BattleText.InstBattleTextAlly_Co(BChar.GetTopPos(), ScriptLocalization.CharText_MissChain.Passive_2));
                        break;
                }
            }
        }
    }
}


/// <summary>
/// Sets PlusStat.Strength while held. The MissChain skills test for this buff by its key, not by
/// reading the flag.
/// </summary>
public class B_MissChain_P : Buff
{
    public override void Init()
    {
        PlusStat.Strength = true;
    }
}

/// <summary>
/// Lowers defense by 33 while present. It loses a stack on any hit that deals at least 1 damage,
/// and hits for 0 leave it in place.
/// </summary>
public class B_MissChain_0 : Buff, IP_Hit
{
    public void Hit(SkillParticle SP, int Dmg, bool Cri)
    {
        if (Dmg >= 1) 
            SelfStackDestroy();
    }
    public override void Init()
    {
        base.Init();
        PlusStat.def = -33f;
    }
}


/// <summary>
/// 미스체인 스킬 패시브 기본
/// </summary>
public class MissChainPBase : Skill_Extended
{
    /// <summary>
    /// True while the owner holds B_MissChain_P, recomputed on every FixedUpdate. Subclasses read
    /// it in SkillUseSingle to choose the empowered effect.
    /// </summary>
    public bool Fire;
    /// <summary>
    /// Holds Fire as of the previous FixedUpdate, and a difference between the two marks a change.
    /// Both start false, so a buff already present triggers FireOn on the first update, while an
    /// absent buff triggers nothing.
    /// </summary>
    public bool BeforeFire;

    public override void ButtonInit()
    {
        base.ButtonInit();
    }

    public override void Init()
    {
        base.Init();
        
        SkillParticleObject = new GDESkillExtendedData(GDEItemKeys.SkillExtended_MissChain_Ex_P).Particle;
    }

    public void FireUse()
    {
        // Removal is deferred. The coroutine waits one frame and then removes the buff. The next
        // FixedUpdate sees it gone, sets Fire to false and calls FireOff.
        BattleSystem.DelayInputAfter(_FireUse());
    }

    public IEnumerator _FireUse()
    {
        yield return null;
        BChar.BuffRemove(GDEItemKeys.Buff_B_MissChain_P);
    }
    /// <summary>
    /// FireOn and FireOff are empty hooks here. Subclasses override them to attach or clear the
    /// skill's buffs once per change of Fire.
    /// </summary>
    public virtual void FireOn()
    {

    }
    public virtual void FireOff()
    {

    }

    public override void FixedUpdate()
    {
        if (BChar.BuffFind(GDEItemKeys.Buff_B_MissChain_P))
        {
            Fire = true;
            SkillParticleOn();
        }
        else
        {
            Fire = false;
            SkillParticleOff();
        }

        if (Fire != BeforeFire)
        {
            // The description is reloaded from the skill's data record on each change, so it
            // starts again from that record in the new state.
            MySkill.MySkill.Description = new GDESkillData(MySkill.MySkill.KeyID).Description;
            if (Fire)
            {
                FireOn();                
            }
            else
            {
                FireOff();                
            }
            // BeforeFire is updated only inside this branch, so FireOn and FireOff run once per
            // change rather than on every frame.
            BeforeFire = Fire;
        }
    }
    
}

public class Extended_MissChain_T_1 : MissChainPBase
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        // The barrier amount starts as missing HP, with a floor of 1. For example, max HP 60 and
        // HP 50 give 10, and full HP gives 0, raised to 1.
        int Heal = BChar.GetStat.maxhp - BChar.HP;

        if (Heal <= 1) Heal = 1;
        
        
        // With the buff, the amount is raised to at least half of max HP, truncated. With max HP
        // 60, missing 10 becomes 30, while missing 40 stays 40.
        if (BChar.BuffFind(GDEItemKeys.Buff_B_MissChain_P))
        {
            if(Heal <= BChar.GetStat.maxhp * 0.5f)
            {
                Heal = (int)(BChar.GetStat.maxhp * 0.5f);
            }
        }

        // The amount goes into the team's shared party barrier, not onto a single character.
        BChar.MyTeam.partybarrier.BarrierHP += Heal;        
    }

    /// <summary>
    /// &amp;a shows missing HP with the same floor of 1, and &amp;b shows half of max HP. The text
    /// does not depend on whether the buff is present.
    /// </summary>
    public override string DescExtended(string desc)
    {
        int Heal = BChar.GetStat.maxhp - BChar.HP;

        if (Heal <= 1) Heal = 1;

        string DescTemp = desc.Replace("&a", Heal.ToString());

        DescTemp = DescTemp.Replace("&b", ((int)(BChar.GetStat.maxhp * 0.5f)).ToString());

        return DescTemp;
    }
}

public class Extended_MissChain_2 : MissChainPBase
{
    public override void FixedUpdate()
    {
        // NotCount is recomputed every frame, before the base update, from Misc.NumToPer of max HP
        // and current HP. It is true when that value is at most 33.
        if(Misc.NumToPer(BChar.GetStat.maxhp, BChar.HP) <= 33)
        {
            NotCount = true;
        }
        else
        {
            NotCount = false;
        }

        base.FixedUpdate();
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        // Without the buff nothing extra happens. With it, the owner heals by Misc.PerToNum(max
        // HP, 50), truncated to int, and then spends the buff.
        if (Fire) 
        {
            int Target_Heal = (int)Misc.PerToNum(BChar.GetStat.maxhp, 50f);
            BChar.Heal(BChar, Target_Heal);
            
            FireUse();
        }
    }
}

public class B_MissChain_T_3_0 : Buff
{
    public override void Init()
    {
        PlusStat.AggroPer = 66;
        PlusPerStat.MaxHP = 20;
    }
}

public class B_MissChain_T_3 : Buff, IP_HPChange
{
    public override void Init()
    {
        base.Init();

        // The same check runs at Init and after every HP change. With two or more stacks, a holder
        // at 0 HP or below is set back to 1 and the buff destroys itself. A single stack does
        // nothing.
        if(StackNum >= 2 && BChar.HP <= 0)
        {
            BChar.HP = 1;
            this.SelfDestroy();
        }
    }

    public void HPChange(BattleChar Char, bool Healed)
    {
        if (StackNum >= 2 && BChar.HP <= 0)
        {
            BChar.HP = 1;
            this.SelfDestroy();
        }
    }
}

public class Extended_MissChain_T_4 : MissChainPBase
{

    public override void SkillUseSingleAfter(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingleAfter(SkillD, Targets);

        BattleSystem.DelayInput(FireEffect());
    }

    public IEnumerator FireEffect()
    {        
        // Adds one turn to every stack of each DOT and each debuff on every enemy in EnemyList;
        // for example, a stack with 2 turns gets 3. All of this runs before the coroutine's single
        // yield.
        foreach (BattleEnemy Enemy in BattleSystem.instance.EnemyList)
        {
            foreach (Buff Bf in Enemy.GetBuffs(BattleChar.GETBUFFTYPE.DOT))
            {
                foreach (var StB in Bf.StackInfo)
                {
                    StB.RemainTime++;
                }
            }

            foreach (Buff Bf in Enemy.GetBuffs(BattleChar.GETBUFFTYPE.DEBUFF))
            {
                foreach (var StB in Bf.StackInfo)
                {
                    StB.RemainTime++;
                }
            }
        }

        yield return null;
    }
}

public class B_MissChain_T_4 : Buff
{
    public override void Init()
    {
        // Dodge drops by 4 per stack, using StackNum as it is at Init, so 3 stacks give -12.
        PlusStat.dod = -4 * StackNum;
    }
}

public class Extended_MissChain_T_5 : MissChainPBase
{
    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
        // Destroys each buff on the hit target whose tag key is BuffTag_DOT. This runs once for
        // each target hit.
        for (int i = 0; i < hit.Buffs.Count; i++)
        {
            if (hit.Buffs[i].BuffData.BuffTag.Key == GDEItemKeys.BuffTag_DOT)
            {
                hit.Buffs[i].SelfDestroy();
            }
        }
    }

    /// <summary>
    /// The override is empty, so the base SkillTargetSingle body does not run for this skill.
    /// </summary>
    public override void SkillTargetSingle(List<Skill> Targets)
    {
    }
}



public class Extended_MissChain_T_5_0 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        BChar.MyTeam.AP++;
    }

    /// <summary>
    /// When drawn, the skill is force-used by its owner at once. The team draws another card only
    /// after that action finishes.
    /// </summary>
    public override IEnumerator DrawAction()
    {
        yield return BattleSystem.instance.StartCoroutine(BattleSystem.instance.ForceAction(MySkill, BChar));

        yield return BattleSystem.instance.StartCoroutine(BChar.MyTeam._Draw());
    }
}

public class B_MissChain_T_5 : Buff
{
    public override void Init()
    {
        // Damage taken rises by 20 per stack, so 2 stacks give 40.
        PlusStat.DMGTaken = 20 * StackNum;
    }
}

public class Extended_MissChain_T_7 : MissChainPBase
{
    public override void FireOn()
    {
        // Adds B_MissChain_S_7 to the skill's self buffs. FireOff clears the whole SelfBuff list,
        // including any self buffs present before FireOn.
        SkillBuffAdd(GDEItemKeys.Buff_B_MissChain_S_7, false);
    }

    public override void FireOff()
    {
        SelfBuff.Clear();
    }
}


public class B_MissChain_S_7 : Buff, IP_Hit, IP_Dodge
{
    /// <summary>
    /// On a dodge, the holder answers the attacker (SP.UseStatus) with a temporary S_MissChain_7_0
    /// skill marked PlusHit, forced through DelayInput.
    /// </summary>
    public void Dodge(BattleChar Char, SkillParticle SP)
    {
        Skill S = Skill.TempSkill(GDEItemKeys.Skill_S_MissChain_7_0, BChar, BChar.MyTeam);
        S.PlusHit = true;
        BattleSystem.DelayInput(BattleSystem.instance.ForceAction(S, SP.UseStatus, false, false, true));
    }

    public void Hit(SkillParticle SP, int Dmg, bool Cri)
    {
        // Hits trigger the same answer, but only for 1 or more damage from a non-ally user. Dodges
        // have no ally check.
        if(Dmg >= 1 && !SP.UseStatus.Info.Ally)
        {
            Skill S = Skill.TempSkill(GDEItemKeys.Skill_S_MissChain_7_0, BChar, BChar.MyTeam);
            S.PlusHit = true;
            BattleSystem.DelayInput(BattleSystem.instance.ForceAction(S, SP.UseStatus, false, false, true));
        }
    }
}

public class Extended_MissChain_T_8 : MissChainPBase
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
    }

    public override void FireOn()
    {
        // Adds two B_MissChain_T_8 entries to the skill's target buffs. FireOff clears the entire
        // TargetBuff list.
        SkillBuffAdd(new GDEBuffData(GDEItemKeys.Buff_B_MissChain_T_8), true);
        SkillBuffAdd(new GDEBuffData(GDEItemKeys.Buff_B_MissChain_T_8), true);
    }

    public override void FireOff()
    {
        TargetBuff.Clear();
    }
}


public class Extended_MissChain_T_6 : Skill_Extended
{
    public override string DescExtended(string desc)
    {
        // &a shows 25% of the caster's max HP as an int, the same amount that SkillUseSingle
        // deals.
        return base.DescExtended(desc).Replace("&a", ((int)Misc.PerToNum(BChar.GetStat.maxhp, 25f)).ToString());
    }
    /// <summary>
    /// First deals 25% of the caster's max HP to the first target, with that target passed as the
    /// damage source. For example, max HP 80 deals 20.
    /// </summary>
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        //데미지
        Targets[0].Damage(Targets[0], (int)Misc.PerToNum(BChar.GetStat.maxhp, 25));

        // The pool holds the first target's non-rare skills from both the deck and the used deck.
        List<Skill> Skills = new List<Skill>();
        foreach (Skill S in BChar.MyTeam.Skills_Deck)
        {
            if (S.Master == Targets[0] && !S.MySkill.Rare)
            {
                Skills.Add(S);
            }
        }
                
        foreach(Skill S in BChar.MyTeam.Skills_UsedDeck)
        {
            if(S.Master == Targets[0] && !S.MySkill.Rare)
            {
                Skills.Add(S);
            }
        }

        List<Skill> SkillSelect = new List<Skill>();
        // Up to three distinct skills are picked at random. Each pick leaves the pool, so none
        // repeats. A smaller pool gives fewer choices, possibly none.
        for (int i = 0; i < 3; i++)
        {
            if (Skills.Count != 0)
            {
                Skill Ss = Skills.Random();
                Skills.Remove(Ss);
                SkillSelect.Add(Ss);
            }
        }

        // The selection is enqueued on EffectDelays, and Del runs with the button the player
        // picks.
        BattleSystem.instance.EffectDelays.Enqueue(BattleSystem.I_OtherSkillSelect(SkillSelect, Del, ScriptLocalization.System_SkillSelect.DrawSkill, false, true, true));
    }

    public void Del(SkillButton Mybutton)
    {
        // The chosen skill is force-drawn by its owner's team and given a new extension with an
        // APChange of -2.
        Mybutton.Myskill.Master.MyTeam.ForceDraw(Mybutton.Myskill);



        Skill_Extended Ex = new Skill_Extended();
        Ex.APChange = -2;
        Mybutton.Myskill.ExtendedAdd(Ex);
    }
}

public class B_Taunt : Buff, IP_SkillUse_User, IP_Awake
{
    /// <summary>
    /// Calls TauntSkill with the holder as both of the first two arguments.
    /// </summary>
    public virtual void Awake()
    {
        TauntSkill(BChar, BChar, true);
    }
    public override string DescExtended()
    {
        string Desc = BuffData.Description;

        // &target is replaced by the name of the applier, Usestate_F.
        Desc = Desc.Replace("&target",Usestate_F.Info.Name);
        return Desc;
    }
    public override void Init()
    {
        
    }
    public override void FixedUpdate()
    {
        base.FixedUpdate();
        // The loop repeats only while Usestate_F is set and dead. A live or unset applier breaks
        // it on the first check.
        while (true)
        {
            if (Usestate_F != null && Usestate_F.IsDead)
            {
                SelfStackDestroy();
            }
            else
            {
                break;
            }
        }
        
    }
    public virtual void SkillUse(Skill SkillD, List<BattleChar> Targets)
    {
        // A stack is removed when the holder uses a damaging skill whose targets include
        // Usestate_F.
        if (SkillD.IsDamage && Targets.Find(a => a == Usestate_F) != null)
        {            
            SelfStackDestroy();
        }
    }
}

public class B_MissChain_T_8 : Buff
{
    public override void BuffStat()
    {
        // DOT resistance drops by 14 per stack, set before base.BuffStat runs, so 2 stacks give
        // -28.
        PlusStat.RES_DOT = -14 * StackNum;
        base.BuffStat();
    }
}


public class S_MissChain_1 : MissChainPBase
{              
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        
        // With the buff present, the caster gains B_MissChian_1_0_T. This skill does not call
        // FireUse, so the buff stays.
        if (Fire)
        {
            BChar.BuffAdd(GDEItemKeys.Buff_B_MissChian_1_0_T, BChar);
        }
    }
}

public class B_MissChain_1_T : Buff, IP_Hit
{
    public override void Init()
    {
        base.Init();
        PlusStat.Strength = true;
        
    }

    /// <summary>
    /// &amp;a shows the applier's HIT_DOT plus 100.
    /// </summary>
    public override string DescExtended()
    {
        return base.DescExtended().Replace("&a", (Usestate_F.GetStat.HIT_DOT + 100f).ToString());
    }

    public void Hit(SkillParticle SP, int Dmg, bool Cri)
    {
        // On a hit of 1 or more damage, the attacker receives B_MissChain_T_8 credited to the
        // applier. This buff is then destroyed, so it triggers once.
        if (Dmg >= 1)
        {
            SP.UseStatus.BuffAdd(GDEItemKeys.Buff_B_MissChain_T_8, Usestate_F);
            SelfDestroy();
        }

    }
}

public class B_MissChain_1_0_T : Buff, IP_Hit
{
    public override void Init()
    {
        base.Init();
        // PerfectShield lasts until the first hit that deals at least 1 damage.
        PlusStat.PerfectShield = true;
    }

    public void Hit(SkillParticle SP, int Dmg, bool Cri)
    {
        if (Dmg >= 1)
        {
            SelfDestroy();
        }
    }
}

public class S_MissChain_9 : Skill_Extended
{

    /// <summary>
    /// Stored in a field because Del runs later as a selection callback and needs the target.
    /// </summary>
    BattleChar TargetC;
    
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        TargetC = Targets[0];

        List<Skill> SkillList = new List<Skill>();

        foreach (Skill S in BattleSystem.instance.AllyTeam.Skills_Deck)
        {
            // Candidates are ally deck skills that belong to someone other than the caster, deal
            // damage, and are not the default skill key.
            if (S.Master != BChar && S.IsDamage && S.MySkill.KeyID != GDEItemKeys.Skill_S_DefultSkill_0)
            {
                SkillList.Add(S);
            }
        }


        if (SkillList.Count != 0)
        {
            // One random candidate is offered. With no candidates, the caster instead forces the
            // default skill on TargetC.
            BattleSystem.DelayInputAfter(BattleSystem.I_OtherSkillSelect(new List<Skill>() { SkillList.Random() }, Del, ScriptLocalization.System_SkillSelect.MissChain_9, false, true, true));
        }
        else
        {
            BattleSystem.DelayInputAfter(BattleSystem.instance.ForceAction(Skill.TempSkill(GDEItemKeys.Skill_S_DefultSkill_0, BChar, BChar.MyTeam), TargetC));
        }
    }

    public void Del(SkillButton Mybutton)
    {
        // Forces a clone of the chosen skill, with its master as owner, at the stored target.
        BattleSystem.DelayInput(BattleSystem.instance.ForceAction(Mybutton.Myskill.CloneSkill(true, Mybutton.Myskill.Master), TargetC));
    }
}

public class S_MissChain_10 : MissChainPBase
{
    public override string DescExtended(string desc)
    {
        // &b and &a show 33% and 50% of max HP as ints, the same amounts used for the damage and
        // heal below.
        return base.DescExtended(desc).Replace("&b", ((int)Misc.PerToNum(BChar.GetStat.maxhp, 33f)).ToString()).Replace("&a", ((int)Misc.PerToNum(BChar.GetStat.maxhp, 50f)).ToString());
    }
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);

        // With the buff, every ally except the caster is healed for half the caster's max HP, and
        // the buff is spent. Without it, the target base damage is set to 33% of max HP instead.
        if (Fire)
        {
            int Target_Heal = (int)Misc.PerToNum(BChar.GetStat.maxhp, 50f);
            
            foreach(BattleAlly BA in BattleSystem.instance.AllyList)
            {
                if(BA != BChar)
                {
                    BA.Heal(BChar, Target_Heal);
                }
            }

            FireUse();
        }
        else
        {
            SkillBasePlus.Target_BaseDMG = (int)Misc.PerToNum(BChar.GetStat.maxhp, 33);
        }
    }
}

public class S_MissChain_11 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);

        foreach (BattleChar BC in Targets)
        {
            // Debuffs and DOTs are copied into a new list. The loop iterates this copy, so the
            // target's BuffAdd calls cannot change what is being enumerated.
            List<Buff> Bfs = new List<Buff>();
            Bfs.AddRange(BC.GetBuffs(BattleChar.GETBUFFTYPE.DEBUFF));
            Bfs.AddRange(BC.GetBuffs(BattleChar.GETBUFFTYPE.DOT));

            foreach(Buff Bf in Bfs)
            {
                // Each buff is added again with the same key and the same Usestate_L source, using
                // the remaining time of its newest stack. A DOT whose last stack has 2 turns is
                // added again with 2.
                BC.BuffAdd(Bf.BuffData.Key, Bf.Usestate_L, false, 300, false, Bf.StackInfo[Bf.StackInfo.Count - 1].RemainTime);
            }
        }
    }
}

public class S_MissChain_12 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        // The team draws 2 cards, and the first target receives B_MissChain_P from the caster.
        // This turns on Fire for the MissChainPBase skills that target owns.
        BattleSystem.instance.AllyTeam.Draw(2);
        Targets[0].BuffAdd(GDEItemKeys.Buff_B_MissChain_P, BChar);
    }
}
