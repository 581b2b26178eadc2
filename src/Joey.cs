/*
 * Defines Joey's passive, skill extensions and buffs. The passive grants a random potion on
 * level-up, at most one per level, tracked by LevelPotion. Extended_Joey_7 builds a new skill from
 * two picks, each among three random option skills. Each pick is merged into a final skill, which
 * joins the ally team after the second pick. The Extended_Joey_7_* classes are those options, and
 * most of them run their effect 0.3 seconds of real time after use. Other classes add resistance
 * or crit stacks, or attach extensions depending on whether a skill can target enemies or allies.
 */
using System.Collections;
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;
using System;
using I2.Loc;

public class P_Joey : Passive_Char , IP_LevelUp
{
    /// <summary>
    /// Number of potions already granted. It is compared with the character level so each level
    /// yields at most one.
    /// </summary>
    public  int LevelPotion;

    public void LevelUp()
    {
        FieldSystem.DelayInput(Delay());
    }

    public IEnumerator Delay()
    {
        // Grants one potion per call. Example: LV 3 with LevelPotion 1 grants one and sets it to
        // 2, so another level-up is needed for the third.
        if (LevelPotion + 1 <= MyChar.LV)
        {
            LevelPotion++;
            // Heal is listed twice, so it takes two of the ten entries.
            string NewItem = new List<string> { GDEItemKeys.Item_Potions_Potion_atk_up
                                                , GDEItemKeys.Item_Potions_Potion_CC_up,
                                                 GDEItemKeys.Item_Potions_Potion_debuff_up,
                                                GDEItemKeys.Item_Potions_Potion_DOT_up,
                                                GDEItemKeys.Item_Potions_Potion_luck_up,
                                                GDEItemKeys.Item_Potions_Potion_maxhp_up,
                                                GDEItemKeys.Item_Potions_Potion_reg_up,
                                                GDEItemKeys.Item_Potions_Potion_heal,
                                               GDEItemKeys.Item_Potions_Potion_heal,
                                                GDEItemKeys.Item_Potions_Potion_Shield}.Random();

            // The item is marked as identified before it is rewarded.
            PlayData.TSavedata.IdentifyItems.Add(NewItem);
            InventoryManager.Reward(ItemBase.GetItem(NewItem));
        }
        yield return null;
    }
}

/// <summary>
/// Buff with +5 crit. Each damage hit on a living target spends a stack and applies B_Joey_T_2 to
/// that target from Usestate_F.
/// </summary>
public class B_Joey_T_0 : Buff , IP_SkillUse_Target
{
    public void AttackEffect(BattleChar hit, SkillParticle SP, int DMG, bool Cri)
    {
        if (hit.HP >= 1 && StackNum >= 1 && SP.SkillData.IsDamage == true)
        {
            hit.BuffAdd(GDEItemKeys.Buff_B_Joey_T_2, Usestate_F);
            StackDestroy();
        }
    }

    public override string DescExtended()
    {
        // The description shows HIT_DOT plus 90.
        return base.DescExtended().Replace("&a", (Usestate_F.GetStat.HIT_DOT + 90).ToString());
    }

    public override void Init()
    {
        PlusStat.cri = 5;
        isStackDestroy = true;
    }
}

/// <summary>
/// Gives the party's LucyChar B_Joey_4_T_1, with the user as the source.
/// </summary>
public class Extended_Joey_4 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        BattleSystem.instance.AllyTeam.LucyChar.BuffAdd(GDEItemKeys.Buff_B_Joey_4_T_1, BChar);
    }
}

public class B_Joey_4_T_1 : Buff
{
}

/// <summary>
/// +20 to each resistance per stack, e.g. 3 stacks give +60.
/// </summary>
public class B_Joey_T_7 : Buff
{
    public override void Init()
    {
        PlusStat.RES_CC = 20*StackNum;
        PlusStat.RES_DEBUFF= 20 * StackNum;
        PlusStat.RES_DOT= 20 * StackNum;
        base.Init();
    }
}

/// <summary>
/// The reverse: -20 to each resistance and -4 crit per stack.
/// </summary>
public class B_Joey_T_8 : Buff
{
    public override void Init()
    {
        PlusStat.RES_CC = -20 * StackNum;
        PlusStat.RES_DEBUFF = -20 * StackNum;
        PlusStat.RES_DOT = -20 * StackNum;
        PlusStat.cri= -4 * StackNum;
    }
}

/// <summary>
/// Attaches B_Joey_T_2 to the skill before base Init runs.
/// </summary>
public class Extended_Joey_6_0 : Skill_Extended
{
    public override void Init()
    {
        SkillBuffAdd(GDEItemKeys.Buff_B_Joey_T_2, true);
        base.Init();
    }
}

/// <summary>
/// Attaches B_Joey_T_3 to the skill before base Init runs.
/// </summary>
public class Extended_Joey_6_1 : Skill_Extended
{
    public override void Init()
    {
        SkillBuffAdd(GDEItemKeys.Buff_B_Joey_T_3, true);
        base.Init();
    }
}

/// <summary>
/// For each skill, adds Joey_Ex_1 if it can select the enemy dummy, otherwise Joey_Ex_2 if it can
/// select the ally dummy. The enemy check comes first, so a skill valid for both gets only Ex_1.
/// </summary>
public class Extended_Joey_6 : Skill_Extended
{   
    public override void SkillTargetSingle(List<Skill> Targets)
    {
        foreach (Skill skill in Targets)
        {
            if (BattleSystem.IsSelect(BattleSystem.instance.EnemyTeam.DummyCharEnemy, skill) == true)
            {
                skill.ExtendedAdd_Battle(Skill_Extended.DataToExtended(GDEItemKeys.SkillExtended_Joey_Ex_1));
            }
            else if (BattleSystem.IsSelect(BattleSystem.instance.AllyTeam.DummyChar, skill) == true)
            {
                skill.ExtendedAdd_Battle(Skill_Extended.DataToExtended(GDEItemKeys.SkillExtended_Joey_Ex_2));
            }
        }
    }
}

public class Extended_Joey_7 : Skill_Extended
{
    /// <summary>
    /// Skill being assembled from the player's picks. It is rebuilt on every use.
    /// </summary>
    Skill OutPutSkill;
    /// <summary>
    /// Picks made so far. It resets when the skill enters the hand and after the result is added.
    /// </summary>
    int Num;

    public override void HandInit()
    {
        base.HandInit();
        Num = 0;
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        List<Skill> skills = new List<Skill>();
        OutPutSkill = Skill.TempSkill(GDEItemKeys.Skill_S_Joey_7_Final, BChar, BChar.MyTeam);
        skills.Add(Skill.TempSkill(GDEItemKeys.Skill_S_Joey_7_0, BChar, BChar.MyTeam));
        skills.Add(Skill.TempSkill(GDEItemKeys.Skill_S_Joey_7_1, BChar, BChar.MyTeam));
        skills.Add(Skill.TempSkill(GDEItemKeys.Skill_S_Joey_7_2, BChar, BChar.MyTeam));
        skills.Add(Skill.TempSkill(GDEItemKeys.Skill_S_Joey_7_3, BChar, BChar.MyTeam));
        skills.Add(Skill.TempSkill(GDEItemKeys.Skill_S_Joey_7_4, BChar, BChar.MyTeam));
        skills.Add(Skill.TempSkill(GDEItemKeys.Skill_S_Joey_7_5, BChar, BChar.MyTeam));
        skills.Add(Skill.TempSkill(GDEItemKeys.Skill_S_Joey_7_6, BChar, BChar.MyTeam));
        skills.Add(Skill.TempSkill(GDEItemKeys.Skill_S_Joey_7_7, BChar, BChar.MyTeam));
        skills.Add(Skill.TempSkill(GDEItemKeys.Skill_S_Joey_7_8, BChar, BChar.MyTeam));
        skills.Add(Skill.TempSkill(GDEItemKeys.Skill_S_Joey_7_9, BChar, BChar.MyTeam));
        // Two selections are queued, each offering three random options out of the ten.
        for (int i = 0; i < 2; i++)
        {
            BattleSystem.DelayInput(BattleSystem.I_OtherSkillSelect(skills.Random(3), Del, ScriptLocalization.System_SkillSelect.Joey_7, false, false, true));
        }

    }

    /// <summary>
    /// Merges a picked option into OutPutSkill. An ally-target option switches the target type to
    /// ally, heal percents add up, and the option's first extension and its target buffs are
    /// copied. After the second pick the result is added to the ally team.
    /// </summary>
    public void  Del(SkillButton skillButton)
    {
        Num += 1;
        if(skillButton.Myskill.MySkill.Target.Key == GDEItemKeys.s_targettype_ally)
        {
            OutPutSkill.MySkill.Target = new GDEs_targettypeData(GDEItemKeys.s_targettype_ally);
        }
        OutPutSkill.MySkill.Effect_Target.HEAL_Per += skillButton.Myskill.MySkill.Effect_Target.HEAL_Per;
        if (skillButton.Myskill.AllExtendeds.Count != 0)
        {
            OutPutSkill.ExtendedAdd(skillButton.Myskill.AllExtendeds[0]);
        }
        if(skillButton.Myskill.MySkill.Effect_Target.Buffs!=null)
        OutPutSkill.MySkill.Effect_Target.Buffs.AddRange(skillButton.Myskill.MySkill.Effect_Target.Buffs);
        if(Num >= 2)
        {
            BattleSystem.instance.AllyTeam.Add(OutPutSkill, true);
            Num = 0;
        }

    }
}

public class Extended_Joey_7_1 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        // Buff removal on the first target is delegated to Extended_Priest_6.Buffremove.
        base.SkillUseSingle(SkillD, Targets);  Extended_Priest_6.Buffremove(Targets[0]);
    }
}

public class Extended_Joey_7_3 : Skill_Extended
{
    public override string ExtendedDes()
    {
        // The description shows 40% of regen, truncated.
        return base.ExtendedDes().Replace("&a", ((int)(BChar.GetStat.reg*0.4f)).ToString());
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        BattleSystem.DelayInput(Heal());
    }

    /// <summary>
    /// After 0.3 real seconds, heals every living ally through the Heal overload with 40, 0 and the
    /// user's crit minus 10.
    /// </summary>
    public IEnumerator Heal()
    {
        yield return new WaitForSecondsRealtime(0.3f);
        foreach (BattleChar buff in BattleSystem.instance.AllyTeam.AliveChars)
        {
            buff.Heal(BChar, 40, 0, (int)BChar.GetStat.cri - 10);
        }
    }
}

public class Extended_Joey_7_4 : Skill_Extended
{
    public override string ExtendedDes()
    {
        return base.ExtendedDes().Replace("&a", ((int)(BChar.GetStat.HIT_DOT +100)).ToString());
    }
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        BattleSystem.DelayInput(Effect());
    }

    /// <summary>
    /// After 0.3 real seconds, applies B_Joey_T_2 twice to one random enemy, if any enemy is alive.
    /// </summary>
    public IEnumerator Effect()
    {
        yield return new WaitForSecondsRealtime(0.3f);
        if (BattleSystem.instance.EnemyTeam.AliveChars.Count != 0)
        {
            BattleChar target = BattleSystem.instance.EnemyList.Random();
            target.BuffAdd(GDEItemKeys.Buff_B_Joey_T_2, BChar);
            target.BuffAdd(GDEItemKeys.Buff_B_Joey_T_2, BChar);
        }
    }
}

public class Extended_Joey_7_5 : Skill_Extended
{
    public override string ExtendedDes()
    {
        return base.ExtendedDes().Replace("&a", ((int)(BChar.GetStat.atk * 0.35f)).ToString());
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        BattleSystem.DelayInput(Effect());
        
    }

    /// <summary>
    /// Hits every living enemy for 35% of attack, rolling crit with GetCri, e.g. attack 20 gives 7.
    /// </summary>
    public IEnumerator Effect()
    {
        yield return new WaitForSecondsRealtime(0.3f);
        foreach (BattleChar buff in BattleSystem.instance.EnemyTeam.AliveChars)
        {
            buff.Damage(BChar, (int)(BChar.GetStat.atk * 0.35f), BChar.GetCri(), false, false, 0, false, false);
        }
    }
}

public class Extended_Joey_7_6 : Skill_Extended
{
    public override string ExtendedDes()
    {
        return base.ExtendedDes().Replace("&a", ((int)(BChar.GetStat.atk * 0.75f)).ToString());
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        BattleSystem.DelayInput(Effect());

    }

    /// <summary>
    /// Hits one random living enemy for 75% of attack, e.g. attack 20 gives 15.
    /// </summary>
    public IEnumerator Effect()
    {
        yield return new WaitForSecondsRealtime(0.3f);
        if (BattleSystem.instance.EnemyTeam.AliveChars.Count != 0)
        {
            BattleChar target = BattleSystem.instance.EnemyTeam.AliveChars.Random();
            target.Damage(BChar, (int)(BChar.GetStat.atk * 0.75f), BChar.GetCri(), false, false, 0, false, false);
        }
    }
}

public class Extended_Joey_7_7 : Skill_Extended
{
    public override string ExtendedDes()
    {
        return base.ExtendedDes().Replace("&a", ((int)(BChar.GetStat.HIT_CC + 100)).ToString());
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        BattleSystem.DelayInput(Effect());
    }

    /// <summary>
    /// Gives B_Common_Rest to a random enemy that is not stunned, falling back to any living enemy
    /// when all are stunned.
    /// </summary>
    public IEnumerator Effect()
    {
        yield return new WaitForSecondsRealtime(0.3f);
        if (BattleSystem.instance.EnemyTeam.AliveChars.Count != 0)
        {
            List<BattleChar> battleChars = new List<BattleChar>();
            foreach (BattleChar battleChar in BattleSystem.instance.EnemyTeam.AliveChars)
            {
                if(battleChar.GetStat.Stun == false)
                {
                    battleChars.Add(battleChar);
                }
            }
            if(battleChars.Count==0)
            {
                BattleSystem.instance.EnemyTeam.AliveChars.Random().BuffAdd(GDEItemKeys.Buff_B_Common_Rest, BChar, false, 100);
            }
            else
            {
                battleChars.Random().BuffAdd(GDEItemKeys.Buff_B_Common_Rest, BChar, false, 100);
            }
        }
    }
}

public class Extended_Joey_7_8 : Skill_Extended
{
    public override string ExtendedDes()
    {
        return base.ExtendedDes().Replace("&a", ((int)(BChar.GetStat.reg * 0.65f)).ToString());
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        BattleSystem.DelayInput(Effect());
    }

    /// <summary>
    /// Adds 65% of regen to the party barrier, e.g. regen 30 gives 19 after truncation.
    /// </summary>
    public IEnumerator Effect()
    {
        yield return new WaitForSecondsRealtime(0.3f);
        BattleSystem.instance.AllyTeam.partybarrier.BarrierHP += (int)(BChar.GetStat.reg * 0.65f);
    }
}
public class Extended_Joey_7_9 : Skill_Extended
{
    public override void Init()
    {
        base.Init();
        APChange = -1;
    }
}
