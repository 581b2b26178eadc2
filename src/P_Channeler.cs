/*
 * Turns barrier HP into a team resource for one character's passive, skills and buffs. P_Prime
 * converts overhealing on any ally other than the Character_Phoenix key into barrier HP held on a
 * B_Prime_P_0 buff. Several skill extensions read the summed barrier HP every frame to set bonus
 * damage or a party barrier. They then zero individual barriers when they hit or are used, so
 * those skills spend the barrier. Extended_Prime_S_5 puts a buff on its skill's targets or clears
 * it whenever the caster gains or loses barrier.
 */
using System.Collections.Generic;

public class P_Prime : Passive_Char, IP_Healed
{
    public P_Prime()
    {
    }

    public override void Init()
    {
        base.Init();
    }

    /// <summary>
    /// Runs when a heal lands. Only the part above max HP (OverHeal) counts, so an overheal of 0
    /// does nothing. The buff is added before BuffReturn looks it up, and Misc.PerToNum(OverHeal,
    /// 66) is added onto that buff's current barrier rather than replacing it.
    /// </summary>
    public void Healed(BattleChar Healer, BattleChar HealedChar, int HealNum, bool Cri, int OverHeal)
    {
        if (HealedChar.Info.KeyData != GameDataEditor.GDEItemKeys.Character_Phoenix && OverHeal >= 1)
        {
            HealedChar.BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_Prime_P_0, BChar);
            HealedChar.BuffReturn(GameDataEditor.GDEItemKeys.Buff_B_Prime_P_0).BarrierHP += (int)Misc.PerToNum(OverHeal, 66);
        }
    }
}

public class Extended_Prime_S_0 : Skill_Extended
{
    /// <summary>
    /// Scratch total that FixedUpdate rebuilds from zero each time.
    /// </summary>
    int Barrierhp = 0;
    public override string DescExtended(string desc)
    {
        return base.DescExtended(desc).Replace("&a", SkillBasePlus.Target_BaseDMG.ToString());
    }
    public override void Init()
    {
        base.Init();
        SkillBasePlus.Target_BaseDMG = 0;
        SkillParticleObject = new GameDataEditor.GDESkillExtendedData(GameDataEditor.GDEItemKeys.SkillExtended_Public_1_Ex).Particle;

    }
    /// <summary>
    /// Recomputes the bonus every frame by summing the BarrierHP of all allies and truncating 1.7
    /// times the total into the target base damage. For example, 10 barrier gives 17. With no
    /// barrier, both the bonus and the highlight particle are switched off.
    /// </summary>
    public override void FixedUpdate()
    {
        base.FixedUpdate();

        Barrierhp = 0;

        foreach (var a in BChar.BattleInfo.AllyList)
        {
            Barrierhp += a.BarrierHP;
        }

        if (Barrierhp >= 1)
        {
            SkillBasePlus.Target_BaseDMG = (int)(Barrierhp * 1.7f);
            SkillParticleOn();
        }

        else
        {
            SkillBasePlus.Target_BaseDMG = 0;
            SkillParticleOff();
        }
    }

    /// <summary>
    /// After each hit, every Barrier entry on every ally is set to 0, which spends the barrier that
    /// fed the bonus.
    /// </summary>
    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
        base.AttackEffectSingle(hit, SP, DMG, Heal);

        foreach (var a in BChar.BattleInfo.AllyList)
        {
            foreach (var B in a.Barriers)
            {
                B.BarrierHP = 0;
            }
        }
    }
}


public class Extended_Prime_S_1 : Skill_Extended
{

    /// <summary>
    /// Sum of BarrierHP over living team members, recomputed on each read.
    /// </summary>
    int getbarrier
    {
        get
        {
            int Barrierhp2 = 0;
            foreach (BattleChar a in BChar.MyTeam.AliveChars)
            {
                Barrierhp2 += a.BarrierHP;
            }
            return Barrierhp2;
        }
    }

    public override string DescExtended(string desc)
    {
        return base.DescExtended(desc).Replace("&a", (4 * BChar.Info.LV + getbarrier).ToString());
    }

    /// <summary>
    /// Adds 4 per caster level plus the current team barrier to the party barrier, then zeroes each
    /// living member's Barriers. For example, level 3 with 10 barrier adds 22. The sum is read
    /// before the loop runs, so it still includes the barrier being spent.
    /// </summary>
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        BChar.MyTeam.partybarrier.BarrierHP += 4 * BChar.Info.LV + getbarrier;
        foreach (BattleChar b in BChar.MyTeam.AliveChars)
        {
            foreach (var B in b.Barriers)
            {
                B.BarrierHP = 0;
            }
        }

    }
}

public class Extended_Prime_S_2 : Skill_Extended
{
    int Barrierhp = 0;
    public override string DescExtended(string desc)
    {
        return base.DescExtended(desc).Replace("&a", SkillBasePlus.Target_BaseDMG.ToString());
    }

    public override void Init()
    {
        base.Init();
        SkillParticleObject = new GameDataEditor.GDESkillExtendedData(GameDataEditor.GDEItemKeys.SkillExtended_Public_1_Ex).Particle;
        SkillBasePlus.Target_BaseDMG = 0;
    }

    /// <summary>
    /// Same bonus rule as Extended_Prime_S_0, but the damage is Misc.PerToNum of the summed barrier
    /// and 100 instead of a 1.7 multiplier.
    /// </summary>
    public override void FixedUpdate()
    {
        Barrierhp = 0;

        foreach (var a in BChar.BattleInfo.AllyList)
        {
            Barrierhp += a.BarrierHP;
        }

        if (Barrierhp >= 1)
        {
            SkillBasePlus.Target_BaseDMG = (int)Misc.PerToNum(Barrierhp, 100);
            SkillParticleOn();
        }

        else
        {
            SkillBasePlus.Target_BaseDMG = 0;
            SkillParticleOff();
        }
    }

    /// <summary>
    /// Zeroes the Barriers of living team members on each hit, without calling the base hook.
    /// </summary>
    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
        foreach (BattleChar b in BChar.MyTeam.AliveChars)
        {
            foreach (var B in b.Barriers)
            {
                B.BarrierHP = 0;
            }
        }
    }
}

public class Extended_Prime_S_3 : Skill_Extended
{
    /// <summary>
    /// For every target, each visible buff is pushed one way. Debuffs get an extra TurnUpdate tick,
    /// while other buffs gain one turn on each of their stacks. Hidden buffs are left alone.
    /// </summary>
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {

        base.SkillUseSingle(SkillD, Targets);

        foreach (var a in Targets)
        {
            foreach (var B in a.Buffs)
            {
                if (B.BuffData.Hide == false)
                {
                    if (B.BuffData.Debuff == true)
                    {
                        B.TurnUpdate();
                    }

                    else
                    {
                        foreach (var C in B.StackInfo)
                        {
                            C.RemainTime++;
                        }
                    }
                }
            }
        }
    }
}

public class Extended_Prime_S_4 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);

        // Half the caster's max HP, truncated, goes to the party barrier; for example, 45 max HP
        // gives 22. The description shows the same value.
        BChar.MyTeam.partybarrier.BarrierHP += (int)(BChar.GetStat.maxhp * 0.5f);

    }

    public override string DescExtended(string desc)
    {
        return base.DescExtended(desc).Replace("&a", ((int)(BChar.GetStat.maxhp * 0.5f)).ToString());
    }
}

public class B_Prime_4_T : Buff
{
    public override void Init()
    {
        base.Init();
        PlusStat.Strength = true;
    }
}

public class B_Prime_5_T : Buff, IP_SkillUse_User_After
{
    public override void Init()
    {
        base.Init();
        PlusPerStat.Damage = -12;
        PlusStat.Weak = true;
    }

    /// <summary>
    /// Calls SelfStackDestroy as soon as the holder finishes using a skill.
    /// </summary>
    public void SkillUseAfter(Skill SkillD)
    {
        SelfStackDestroy();
    }
}

public class B_Prime_6_T : B_Taunt, IP_Awake, IP_SkillUse_User
{
    public override void Init()
    {
        base.Init();
        PlusStat.Weak = true;
    }

    /// <summary>
    /// If the chosen first target is on the other side, the target list is replaced by the buff's
    /// user (Usestate_L) before the base taunt logic runs. Assumes Targets has at least one entry.
    /// </summary>
    public override void SkillUse(Skill SkillD, System.Collections.Generic.List<BattleChar> Targets)
    {
        if (Targets[0].Info.Ally != BChar.Info.Ally)
        {
            Targets.Clear();
            Targets.Add(Usestate_L);
        }
        base.SkillUse(SkillD, Targets);
    }
}

public class Extended_Prime_S_5 : Skill_Extended
{
    /// <summary>
    /// Charge mirrors whether the caster has any barrier. BeforeCharge holds the previous frame's
    /// value, so the buff and particle change only on a transition, not every frame.
    /// </summary>
    public bool Charge = false;
    public bool BeforeCharge = false;
    public override void Init()
    {
        base.Init();
        SkillParticleObject = new GameDataEditor.GDESkillExtendedData(GameDataEditor.GDEItemKeys.SkillExtended_Public_1_Ex).Particle;
    }
    public override void FixedUpdate()
    {
        base.FixedUpdate();

        if (BChar.BarrierHP >= 1)
        {
            Charge = true;
        }

        else
        {
            Charge = false;
        }

        if (Charge != BeforeCharge)
        {
            if (Charge)
            {
                SkillBuffAdd(GameDataEditor.GDEItemKeys.Buff_B_Prime_5_T, true);
                SkillParticleOn();
            }
            else
            {
                // This empties every target buff of the skill, not only B_Prime_5_T.
                TargetBuff.Clear();
                SkillParticleOff();
            }

            BeforeCharge = Charge;
        }

    }
}

/// <summary>
/// Empty buff whose only shown use is to hold the barrier that P_Prime grants.
/// </summary>
public class B_Prime_P_0 : Buff { }
