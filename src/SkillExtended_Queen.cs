/*
 * Buffs and skill extensions for the Queen: passing heals on to the weakest teammate, turning
 * NODEF damage into healing, limiting targets to debuffed characters, letting the player choose
 * the next draw from the top three deck cards, and damage and heals scaled by regen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using GameDataEditor;
using I2.Loc;

public class B_Queen_9_T : Buff, IP_Healed
{
    public void Healed(BattleChar Healer, BattleChar HealedChar, int HealNum, bool Cri, int OverHeal)
    {
        // Half the heal received, truncated, goes to the living teammate with the lowest HP other
        // than the holder, and ties go to the first found. A heal of 15 passes on 7, a heal of 1
        // passes on nothing, and teammates at 10000 HP or more are never chosen.
        int Num = HealNum / 2;
        if (Num >= 1)
        {
            int Hp = 10000;
            BattleChar Char = null;
            foreach (BattleChar BC in BChar.MyTeam.AliveChars)
            {
                if (BC != BChar)
                {
                    if(Hp > BC.HP)
                    {
                        Char = BC;
                        Hp = BC.HP;
                    }
                }
            }
            if(Char != null)
                Char.Heal(BChar, Num, false, false, null);
        }
    }

    public override void Init()
    {
        base.Init();
        PlusStat.Stun = true;
        PlusStat.Strength = true;
        PlusStat.def = 50;
    }
}
public class B_Queen_10_T : Buff, IP_DamageTake
{
    public void DamageTake(BattleChar User, int Dmg, bool Cri, ref bool resist, bool NODEF = false, bool NOEFFECT = false)
    {
        // NODEF damage is resisted and half of it, truncated, is healed back instead. 9 damage
        // heals 4.
        if (NODEF)
        {
            resist = true;
            BChar.Heal(User, Dmg / 2, false, false, null);
        }
    }
}
public class S_Queen_11 : Skill_Extended
{
    public override bool TargetSelectExcept(BattleChar ExceptTarget)
    {
        // Returns true for characters with no debuffs, so those are excepted and only debuffed
        // characters can be targeted.
        if(ExceptTarget.GetBuffs(BattleChar.GETBUFFTYPE.DEBUFF).Count == 0)
        {
            return true;
        }
        return false;
    }
}
public class S_Queen_12 : Skill_Extended
{
    public override void Init()
    {
        base.Init();
        SkillParticleObject = new GDESkillExtendedData(GDEItemKeys.SkillExtended_Public_1_Ex).Particle;
    }

    public override void FixedUpdate()
    {
        // The particle shows while any living ally is at 0 HP or holds Buff_B_Queen_2_T or
        // Buff_B_Queen_3_T. The loop stops at the first such ally, so Num is only 0 or 1.
        int Num = 0;
        foreach (BattleChar Char in BChar.MyTeam.AliveChars)
        {
            if (Char.HP <= 0 || Char.BuffFind(GDEItemKeys.Buff_B_Queen_2_T) || Char.BuffFind(GDEItemKeys.Buff_B_Queen_3_T))
            {
                Num++;
                break;
            }
        }
        if(Num >= 1)
        {
            SkillParticleOn();
        }
        else
        {
            SkillParticleOff();
        }
    }
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        int Num = 0;
        foreach (BattleChar Char in BChar.MyTeam.AliveChars)
        {
            if (Char.HP <= 0 || Char.BuffFind(GDEItemKeys.Buff_B_Queen_2_T) || Char.BuffFind(GDEItemKeys.Buff_B_Queen_3_T))
            {
                Num++;
                break;
            }
        }
        // The same condition gates the effect: the player picks one of the top three deck cards,
        // or fewer if the deck is smaller.
        if (Num >= 1)
        {
            List<Skill> CreateSkills = new List<Skill>();

            int Num2 = 3;
            if(BattleSystem.instance.AllyTeam.Skills_Deck.Count <= 3)
            {
                Num2 = BattleSystem.instance.AllyTeam.Skills_Deck.Count;
            }
            for (int i = 0; i < Num2; i++)
            {
                CreateSkills.Add(BattleSystem.instance.AllyTeam.Skills_Deck[i]);
            }
            BattleSystem.DelayInput(BattleSystem.I_OtherSkillSelect(CreateSkills, Draw, ScriptLocalization.System_SkillSelect.DrawSkill, false, true, true));
          
        }
    
    }
    /// <summary>
    /// The chosen card is moved to index 0 of the deck, the same position the offer was taken from.
    /// </summary>
    public void Draw(SkillButton Mybutton)
    {
        Mybutton.Myskill.Master.MyTeam.Skills_Deck.Remove(Mybutton.Myskill);
        Mybutton.Myskill.Master.MyTeam.Skills_Deck.Insert(0, Mybutton.Myskill);
    }
}

public class S_Queen_13 : Skill_Extended
{
    public override string DescExtended(string desc)
    {
        return base.DescExtended(desc).Replace("&a", ((int)(BChar.GetStat.reg * 0.5f)).ToString()).Replace("&b", ((int)(BChar.GetStat.reg * 0.8f)).ToString());
    }
    /// <summary>
    /// Deals half of regen to the target and heals every other living ally for 80 percent, both
    /// truncated. Regen 25 gives 12 damage and 20 healing. The target then gets Buff_B_Queen_13_T.
    /// </summary>
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        List < Buff > Buffs = new List<Buff>();
        Targets[0].Damage(BChar, (int)(BChar.GetStat.reg * 0.5f), false, true, false);
        
        foreach(BattleChar BC in BChar.MyTeam.AliveChars)
        {
            if (BC != Targets[0])
            {
                BC.Heal(BChar, (int)(BChar.GetStat.reg * 0.8f));
            }
        }
        Targets[0].BuffAdd(GDEItemKeys.Buff_B_Queen_13_T, BChar);
    }
}

public class B_Queen_13_T : Buff, IP_SkillUseHand_Team
{
    public override void Init()
    {
        base.Init();
        // Lowers the holder's mana cost by 3 until the holder uses a skill from hand, at which
        // point SKillUseHand_Team removes the buff.
        PlusStat.PlusMPUse = -3;
    }

    public void SKillUseHand_Team(Skill skill)
    {
        if (skill.Master == BChar)
        {
            SelfDestroy();
        }
    }
}
