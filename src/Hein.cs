/*
 * Defines Hein's passive, skill extensions and buffs for the battle system. The passive watches
 * for kills made by Hein, clones the killing skill at half damage and zero AP, and queues it
 * against a random enemy or ally after a short delay. A flag keeps a second follow-up from being
 * queued while one is pending. Several skill extensions recompute their bonuses every frame from
 * the enemy count or from HP readings. Others pair with a buff, such as S_Hein_8 placing B_Hein_8
 * on its target and removing it when the skill hits.
 */
using System.Collections;
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;
using System;
using I2.Loc;
using DarkTonic.MasterAudio;

public class P_Hein : Passive_Char, IP_Kill, IP_BattleStart_Ones
{
    /// <summary>
    /// Set when a follow-up is queued and cleared in PassiveAttack after the delay, so only one
    /// follow-up is pending at a time. BattleStart resets it so a new battle never starts with it
    /// set.
    /// </summary>
    bool AttackFlag;

    public void BattleStart(BattleSystem Ins)
    {
        AttackFlag = false;
    }

    public override void Init()
    {
        base.Init();
        OnePassive = true;
    }

    public void KillEffect(SkillParticle SP)
    {
        // Kills by these two skills never trigger a follow-up.
        if (SP.SkillKey == GDEItemKeys.Skill_S_Execution || SP.SkillKey == GDEItemKeys.Skill_S_StraightFlush_0)
        {
            return;
        }
        // Only kills made by this character count, and only while no follow-up is pending.
        if (SP.UseStatus == BChar && AttackFlag == false)
        {
            AttackFlag = true;

            // The clone is modified and the original skill is left alone. The clone's target
            // damage percent is halved, e.g. 120 becomes 60.
            Skill TempSkill = SP.SkillData.CloneSkill();
            TempSkill.ExtendedAdd(new Extended_Hein_P());
            TempSkill.MySkill.Effect_Target.DMG_Per /= 2;
            // The text extension is looked up on the original skill, so it is added to the clone
            // only when the source does not already carry it.
            if (SP.SkillData.ExtendedFind("Extended_Hein_P_Text") == null)
            {
                Extended_Hein_P_Text Ex = new Extended_Hein_P_Text();
                TempSkill.ExtendedAdd(Ex);
            }
            // The clone costs no AP, and its NotCount and Counting values are overridden as well.
            TempSkill.NotCount = true;
            TempSkill.AP = 0;
            TempSkill.Counting = -99;

            // The side of the first target decides where the follow-up goes. A kill with no
            // targets leaves this false, which sends the follow-up at an enemy.
            bool PassiveAlly = false;
            if (SP.TargetChar.Count >= 1)
            {
                PassiveAlly = SP.TargetChar[0].Info.Ally;
            }

            BattleSystem.DelayInput(PassiveAttack(TempSkill, PassiveAlly));
        }
    }

    /// <summary>
    /// Waits 0.2 seconds of scaled time, then clears the flag before the forced action so a kill by
    /// the follow-up is not blocked. It then forces the clone on a random enemy or a random ally,
    /// depending on which side the kill was on. Nothing runs once the enemy list is empty.
    /// </summary>
    public IEnumerator PassiveAttack(Skill AttackSkill, bool allyKill)
    {
       yield return new WaitForSeconds(0.2f);
       AttackFlag = false;
       if (allyKill == false && BattleSystem.instance.EnemyList.Count != 0)
       {
            yield return BattleSystem.instance.ForceAction(AttackSkill, BattleSystem.instance.EnemyList.Random(), false);
       }
       else if (allyKill == true &&  BattleSystem.instance.EnemyList.Count != 0)
       {
            yield return BattleSystem.instance.ForceAction(AttackSkill, BattleSystem.instance.AllyList.Random(), false);
       }
    }
}

/// <summary>
/// Shows the passive's battle line above the user whenever a skill carrying this extension kills.
/// </summary>
public class Extended_Hein_P_Text : Skill_Extended
{
    public  override void SkillKill(SkillParticle SP)
    {
        BattleSystem.instance.StartCoroutine(BattleText.InstBattleTextAlly_Co(BChar.GetTopPos(), ScriptLocalization.CharText_Hein_Text.Passive_0, false));
    }
}

/// <summary>
/// Empty marker extension that is added to every passive follow-up clone.
/// </summary>
public class Extended_Hein_P : Skill_Extended
{

}

public class Extended_Hein_1 : Skill_Extended
{

}

/// <summary>
/// Spreads a single-target attack to one extra random living enemy, and gives +30 damage percent
/// only when the skill ends up with one target.
/// </summary>
public class Extended_Hein_0 : Skill_Extended
{
    public override void Init()
    {
        base.Init();
        SkillParticleObject = new GDESkillExtendedData(GDEItemKeys.SkillExtended_Public_1_Ex).Particle;
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);

        // Candidates are the living enemies other than the chosen target. With three enemies
        // alive, one of the other two is added. With only one alive, the list is empty and the
        // skill stays single-target.
        List<BattleChar> battleChars = new List<BattleChar>();
        battleChars.AddRange(BattleSystem.instance.EnemyTeam.AliveChars);
        battleChars.Remove(Targets[0]);

        if (battleChars.Count >= 1)
        {
            Targets.Add(battleChars.Random());
        }

        // The bonus is reset first and restored only for a single target, so a two-target use
        // never keeps the +30 left by FixedUpdate.
        Off();
        if (Targets.Count == 1)
        {
            On();
        }
    }

    public override void FixedUpdate()
    {
        // Every frame, the particle and the bonus follow the enemy count: on with exactly one
        // enemy, off otherwise.
        if (BChar.BattleInfo.EnemyList.Count == 1)
        {
            SkillParticleOn();
            On();
        }
        else
        {
            SkillParticleOff();
            Off();
        }
    }

    public void On()
    {
        PlusSkillPerStat.Damage = 30;
    }

    public void Off()
    {
        PlusSkillPerStat.Damage = 0;
    }
}

/// <summary>
/// Same toggle as Extended_Hein_0, giving +10 damage percent and +20 hit, but no extra target is
/// added. On use the bonus is settled before the base call runs.
/// </summary>
public class Extended_Hein_3 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        Off();
        if (Targets.Count == 1)
        {
            On();
        }
        base.SkillUseSingle(SkillD, Targets);
    }

    public override void FixedUpdate()
    {
        if (BChar.BattleInfo.EnemyList.Count == 1)
        {
            SkillParticleOn();
            On();
        }
        else
        {
            SkillParticleOff();
            Off();
        }
    }

    public void On()
    {
        PlusSkillPerStat.Damage = 10;
        PlusSkillStat.hit = 20;
    }

    public void Off()
    {
        PlusSkillPerStat.Damage = 0;
        PlusSkillStat.hit =0;
    }

    public override void Init()
    {
        base.Init();
        SkillParticleObject = new GDESkillExtendedData(GDEItemKeys.SkillExtended_Public_1_Ex).Particle;
    }
}

/// <summary>
/// On use, deletes the first skill in the team's Skills list unless that skill is this one. An
/// empty list is left alone.
/// </summary>
public class Extended_Hein_5 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        if (BChar.MyTeam.Skills.Count != 0 && BChar.MyTeam.Skills[0] != MySkill)
        {
            BChar.MyTeam.Skills[0].Delete(false);
        }
    }

}

/// <summary>
/// Defense penalty of 2.5 times the applier's attack plus -15 dodge, e.g. attack 12 gives -30
/// defense. Every hit from the opposing side removes a stack.
/// </summary>
public class B_Hein_T_2 : Buff, IP_Hit
{
    public void Hit(SkillParticle SP, int Dmg, bool Cri)
    {
        if (SP.UseStatus.Info.Ally != BChar.Info.Ally)
        {
            SelfStackDestroy();
        }
    }

    public override void Init()
    {
        base.Init();
        PlusStat.def = -Usestate_L.GetStat.atk * 2.5f;
        PlusStat.dod = -15; 
       isStackDestroy = true;
    }
}

/// <summary>
/// Every hit of the skill adds B_Hein_T_2 to the user itself, with the user as the source.
/// </summary>
public class Extended_Hein_2 : Skill_Extended
{
    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
        BChar.BuffAdd(GDEItemKeys.Buff_B_Hein_T_2, BChar);
    }
}

/// <summary>
/// Starts the battle on top of the deck. When used, it gives every damage skill still in the deck a
/// +20 damage percent extension.
/// </summary>
public class Extended_Hein_6 : Skill_Extended
{
    public override void BattleStartDeck(List<Skill> Skills_Deck)
    {
        // Removing before inserting keeps the skill from appearing twice, and inserting at 0
        // places it first.
        Skills_Deck.Remove(MySkill);
        Skills_Deck.Insert(0, MySkill);
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        foreach (Skill skill in BChar.MyTeam.Skills_Deck)
        {
            if (skill.IsDamage)
            {
                skill.ExtendedAdd_Battle(new Extended_Hein_6_0());
            }
        }
    }

}

/// <summary>
/// Temporary damage bonus that removes itself when its skill fires DiscardSingle or UseWaste.
/// </summary>
public class Extended_Hein_6_0 : Skill_Extended
{
    public override void DiscardSingle(bool Click)
    {
        SelfDestroy();
    }

    public override void UseWaste()
    {
        SelfDestroy();
    }

    public override void Init()
    {
        MySkill.SkillExtendedImage = Misc.CreatSprite(new GDESEImageData(GDEItemKeys.SkillExtended_Joey_Ex_0).Image);
        PlusSkillPerStat.Damage = 20;
    }

    public override string DescInit()
    {
        return base.DescInit();
    }

    public override string DescExtended(string desc)
    {
        return base.DescExtended(desc) + "\n" + ScriptLocalization.CharText_Hein_Skill.Hein_6;
    }
}

/// <summary>
/// When the holder uses one of its own skills from hand, it loses a quarter of its max HP. A clone
/// of that skill is then queued through SkillRandomUseIenum, and the buff removes itself.
/// </summary>
public class B_Hein_S_6 : Buff, IP_SkillUseHand_Team
{
    public override void Init()
    {
        base.Init();
        OnePassive = true;
    }

    public override string DescExtended()
    {
        // The description shows the same truncated quarter, e.g. max HP 90 gives 22.
        return base.DescExtended().Replace("&a", ((int)(BChar.GetStat.maxhp * 0.25f)).ToString());
    }

    public void SKillUseHand_Team(Skill skill)
    {
        if (skill.Master == BChar)
        {
            BChar.Damage(BChar, (int)(BChar.GetStat.maxhp * 0.25f), false, true, false, 0, false, false);
            BattleSystem.DelayInputAfter(BattleSystem.instance.SkillRandomUseIenum(skill.Master, skill.CloneSkill(true,skill.Master)));
            SelfDestroy();
        }
    }
}

/// <summary>
/// Per stack: speed -1, dodge -15, crit hit +15. For example, 2 stacks give -2, -30 and +30. Awake
/// removes the holder's taunt buff.
/// </summary>
public class B_Hein_T_4 : Buff ,IP_Awake
{
    public void Awake()
    {
        BChar.BuffRemove(GDEItemKeys.Buff_B_EnemyTaunt);
    }

    public override void Init()
    {
        PlusStat.spd = -1 * StackNum;
        PlusStat.dod = -15 * StackNum;
        PlusStat.crihit = 15 * StackNum;
        base.Init();
    }
}

public class B_Hein_T_5 : Buff,IP_DamageTake
{
    /// <summary>
    /// Puts the holder's attack in place of &amp;a.
    /// </summary>
    public override string DescExtended()
    {
        return base.DescExtended().Replace("&a", BChar.GetStat.atk.ToString());
    }

    public void DamageTake(BattleChar User, int Dmg, bool Cri, ref bool resist, bool NODEF = false, bool NOEFFECT = false)
    {
        if(Dmg>=1)
        {

        }
    }
}

/// <summary>
/// When the target's HP is below its Recovery value, heals the gap and damages the user by half of
/// it. Example: Recovery 80 and HP 50 heal 30 and cost 15, because integer division rounds down.
/// </summary>
public class S_Hein_7 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        if (Targets[0].HP < Targets[0].Recovery)
        {
            int Value = Targets[0].Recovery - Targets[0].HP;
            Targets[0].Heal(BChar, Value, false, false, null);
            BChar.Damage(BChar, Value/2, false, true, false, 0, false, false);
        }

    }
}

/// <summary>
/// Every frame, sets HEALTaken and damage percent from the holder's current HP relative to max HP.
/// </summary>
public class B_Hein_7_S : Buff
{
    public override void Init()
    {
        base.Init();
    }

    public override void FixedUpdate()
    {

         if (BattleSystem.instance != null && BChar != null)
         {
                // Negative HP is clamped to 0 before the ratio is taken.
                int Temphp = BChar.HP;
                if (Temphp <= 0)
                {
                    Temphp = 0;
                }
                float PerNum = Misc.NumToPer(BChar.GetStat.maxhp, Temphp);
                // Subtracting from 100 turns the NumToPer result into its complement, e.g. 40
                // becomes 60. The result is then passed through PerToNum with 33 and truncated
                // into both stats.
                PerNum = (PerNum-100) * -1;
                PerNum = Misc.PerToNum(33, PerNum);
                PlusStat.HEALTaken = (int)PerNum;
                PlusPerStat.Damage = (int)PerNum;
         }
         base.FixedUpdate();
     }
}

/// <summary>
/// The user pays half its max HP, then deals base damage equal to twice its missing HP. B_Hein_8
/// holds the target at 1 HP until the skill hits.
/// </summary>
public class S_Hein_8 : Skill_Extended
{
    Buff Tempbuff;

    public override string DescExtended(string desc)
    {
        return base.DescExtended(desc).Replace("&a", ((int)Misc.PerToNum(BChar.GetStat.maxhp, 50)).ToString());
    }

    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
        if (Tempbuff != null)
        {
            Tempbuff.SelfDestroy();
        }
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        BChar.Damage(BChar, (int)Misc.PerToNum(BChar.GetStat.maxhp, 50), false, true, true, 0, false, false);
        // After the self-damage, (HP - maxhp) * 2 * -1 equals twice the missing HP, e.g. max HP
        // 100 and HP 40 give 120.
        SkillBasePlus.Target_BaseDMG = (BChar.HP - BChar.GetStat.maxhp) * 2 * -1;
       // The buff is kept so AttackEffectSingle can remove it when the skill hits.
       Tempbuff= Targets[0].BuffAdd(GDEItemKeys.Buff_B_Hein_8,BChar,true);
    }
}

/// <summary>
/// On any HP change, the holder is raised to 1 HP if at or below 0, and the buff then removes
/// itself, so it guards a single change.
/// </summary>
public class B_Hein_8 : Buff, IP_HPChange
{
    public void HPChange(BattleChar Char, bool Healed)
    {
        if(BChar.HP <= 0)
        {
            BChar.HP = 1;
        }
        SelfDestroy();
    }
}

/// <summary>
/// Grants Strength. Any hit dealing at least 1 damage removes a stack.
/// </summary>
public class B_Strangth : Buff, IP_Hit
{
    public void Hit(SkillParticle SP, int Dmg, bool Cri)
    {
        if (Dmg >= 1)
        {
            SelfStackDestroy();
        }
    }

    public override void Init()
    {
        base.Init();
        PlusStat.Strength = true;
    }
}

/// <summary>
/// Crit is set to 300 when either the user or the target has a NumToPer HP reading of 40 or less.
/// Otherwise it goes back to 0, so an earlier bonus does not carry over.
/// </summary>
public class S_Hein_9 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        if (Misc.NumToPer(BChar.GetStat.maxhp, BChar.HP) <= 40 || Misc.NumToPer(Targets[0].GetStat.maxhp, Targets[0].HP) <= 40)
        {
            PlusSkillStat.cri = 300;
        }
        else
        {
            PlusSkillStat.cri = 0;
        }

    }
}

/// <summary>
/// Re-evaluated every frame, so the APChange of -1 lasts only while Recovery exceeds HP and clears
/// as soon as HP catches up.
/// </summary>
public class S_Hein_10 : Skill_Extended
{
    public override void FixedUpdate()
    {
        if (BChar.Recovery > BChar.HP)
        {
            APChange = -1;
        }
        else
        {
            APChange = 0;
        }
        base.FixedUpdate();
    }
}

/// <summary>
/// Dodge -4 per stack.
/// </summary>
public class B_Hein_10 : Buff
{
    public override void Init()
    {
        base.Init();
        PlusStat.dod = -4 * StackNum;
    }
}

/// <summary>
/// Adds every amount of damage the holder takes to the skill's base damage, capped at twice max HP.
/// Example: max HP 50, with 80 stored and a 30-damage hit, gives 100.
/// </summary>
public class S_Hein_11 : Skill_Extended, IP_DamageTake
{
    public void DamageTake(BattleChar User, int Dmg, bool Cri, ref bool resist, bool NODEF = false, bool NOEFFECT = false)
    {
            SkillBasePlus.Target_BaseDMG = (SkillBasePlus.Target_BaseDMG + Dmg);

            if (SkillBasePlus.Target_BaseDMG >= BChar.GetStat.maxhp * 2)
            {
                SkillBasePlus.Target_BaseDMG = BChar.GetStat.maxhp * 2;
            }
        }

        public override string DescExtended(string desc)
        {
            // &a shows the stored damage and &b shows the cap.
            return base.DescExtended(desc).Replace("&a", SkillBasePlus.Target_BaseDMG.ToString()).Replace("&b", (BChar.GetStat.maxhp * 2).ToString());
        }
}

/// <summary>
/// Queues two draws. Each one pulls the first damage skill from the ally deck with +10 hit, or does
/// a plain draw if the deck has no damage skill.
/// </summary>
public class S_Hein_12_LucyD : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        for (int i = 0; i < 2; i++)
        {
            BattleSystem.DelayInputAfter(Draw());
        }
    }

    public IEnumerator Draw()
    {
        // Find returns the first match in deck order, or null.
        Skill Temp = BattleSystem.instance.AllyTeam.Skills_Deck.Find(skill =>
        {
            return skill.IsDamage == true;
        });
        
        if (Temp == null)
        {
            BattleSystem.instance.AllyTeam.Draw();
        }
        else
        {
           // A bare extension carries the hit bonus onto the drawn skill.
           Skill_Extended Hit = new Skill_Extended();
            Hit.PlusSkillStat.hit = 10;
            Temp.ExtendedAdd(Hit);
            yield return BattleSystem.instance.StartCoroutine(BattleSystem.instance.AllyTeam._ForceDraw(Temp));
        }
        yield return null;
    }
}
