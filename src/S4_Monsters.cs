/*
 * Stage 4 enemy behaviours: Dochi and Summoner buffs and AIs, guards that share HP and punish
 * repeated hits, and golems that mark one player skill and aim at its owner. Each frame the golem
 * passives rewrite the markers on AllyTeam.Skills, and AI_S4_Golem and AI_S4_Golem2 then target
 * the Master of the marked skill, acting at speed 99 on ActionCount 0. The Summoner summons Dochi
 * while none of the three Dochi kinds is on the field, and a sleeping Dochi keeps the Summoner
 * protected.
 */
using BattleEnum;
using GameDataEditor;
using System.Collections;


public class B_S4_4thDochi_0 : Buff, IP_SkillUse_Target
{
    public void AttackEffect(BattleChar hit, SkillParticle SP, int DMG, bool Cri)
    {
        // Only hits on allies trigger this. The ally team draws one skill, and DrawInput passes
        // that skill to Except as it arrives.
        if (hit.Info.Ally)
        {
            BattleSystem.instance.AllyTeam.Draw(DrawInput);
        }
    }

    public void DrawInput(Skill skill)
    {
        skill.Except();
    }
}

public class P_Guard_LifeShare : Buff, IP_HPChange
{
    public override void Init()
    {
        base.Init();

        
    }

    public void HPChange(BattleChar Char, bool Healed)
    {
        // Char is the character whose HP changed. Every other enemy that also carries this buff is
        // set to the same HP and killed at 0, so the linked guards share one health value.
        foreach (var VARIABLE in BChar.BattleInfo.EnemyList)
        {
            if (VARIABLE != Char)
            {
                if (VARIABLE.BuffFind(GDEItemKeys.Buff_P_Guard_LifeShare, false))
                {
                    VARIABLE.Info.Hp = Char.HP;

                    if (VARIABLE.Info.Hp == 0)
                    {
                        VARIABLE.Dead();
                    }
                }
            }
        }
    }
}

public class B_S4_Guard_0_0_T : Buff
{

    public override void Init()
    {
        base.Init();
        // The penalty is 10 per stack, negated: 2 stacks give -20 to Damage and Heal percent and
        // -20 to defense.
        PlusPerStat.Damage = 10 * -StackNum;
        
        PlusPerStat.Heal = 10 * -StackNum;
        
        PlusStat.def = 10 * -StackNum;
    }

    public override void FixedUpdate()
    {
        // The values are recomputed every frame so the penalties follow StackNum as stacks are
        // added or removed after Init.
        PlusPerStat.Damage = 10 * -StackNum;

        PlusPerStat.Heal = 10 * -StackNum;

        PlusStat.def = 10 * -StackNum;
    }
}

public class P_S4_Guard : Buff, IP_Hit, IP_PlayerTurn
{
    public void Hit(SkillParticle SP, int Dmg, bool Cri)
    {
        // Only hits from the opposite side that deal at least 1 damage and are not PlusHit count,
        // so extra PlusHit strikes add no stacks.
        if (BChar.Info.Ally != SP.UseStatus.Info.Ally)
        {
            if (Dmg >= 1)
            {
                if (SP.SkillData.PlusHit == false)
                {
                    
                    
                    // The check runs before this hit's stack is added. A hit that lands with 3 or
                    // more stacks queues two strikes, and every counted hit then adds one stack.
                    if (StackNum >= 3)
                    {
                        BattleSystem.DelayInput(AttackTwice());
                    }
                    
                    BChar.BuffAdd(GDEItemKeys.Buff_P_S4_Guard,BChar);
                }
            }
        }
    }

    public void Turn()
    {
        // At each player turn, stacks are removed one at a time until a single stack is left; 4
        // stacks loop three times.
        if (StackNum > 1)
        {
            for (int i = StackNum - 1; i > 0; i--)
            {
                SelfStackDestroy();
            }
        }
    }

    public IEnumerator AttackTwice()
    {
        Skill MainSkill;

        // Guard_0 and Guard_1 use their own follow-up skills, and any other bearer falls back to
        // the Guard_2 skill.
        if (BChar.Info.KeyData == GDEItemKeys.Enemy_S4_Guard_0)
        {
            MainSkill = Skill.TempSkill(GDEItemKeys.Skill_S_S4_Guard_0_1, BChar, BChar.MyTeam);
        }
        else if (BChar.Info.KeyData == GDEItemKeys.Enemy_S4_Guard_1)
        {
            MainSkill = Skill.TempSkill(GDEItemKeys.Skill_S_S4_Guard_1_1, BChar, BChar.MyTeam);
        }
        else
        {
            MainSkill = Skill.TempSkill(GDEItemKeys.Skill_S_S4_Guard_2_1, BChar, BChar.MyTeam);
        }


        // One random ally is picked once, so both strikes, 0.35 seconds apart, land on the same
        // character.
        BattleChar TempChar = BattleSystem.instance.AllyList.Random();

        BChar.ParticleOut(MainSkill, TempChar);

        yield return new UnityEngine.WaitForSecondsRealtime(0.35f);

        BChar.ParticleOut(MainSkill, TempChar);
    }
   
    
}

public class P_S4_Golem_0 : Buff
{
    public override void FixedUpdate()
    {
        // Scans the player skills from the front each frame. It stops at the first skill that
        // already carries the Golem marker. Otherwise it marks the first skill whose Master has
        // IsLucy and Dummy both false, then stops.
        if (BattleSystem.instance != null && BattleSystem.instance.AllyTeam != null)
        {
            for (int i = 0; i < BattleSystem.instance.AllyTeam.Skills.Count; i++)
            {
                if (BattleSystem.instance.AllyTeam.Skills[i].ExtendedFind("SkillExtended_S4_Golem_Ex_0") != null)
                {
                    break;
                }
                else if (BattleSystem.instance.AllyTeam.Skills[i].ExtendedFind("SkillExtended_S4_Golem_Ex_0") == null)
                {
                    if (BattleSystem.instance.AllyTeam.Skills[i].Master.IsLucy == false
                        && BattleSystem.instance.AllyTeam.Skills[i].Master.Dummy == false)
                    {
                        BattleSystem.instance.AllyTeam.Skills[i].ExtendedAdd(Skill_Extended.DataToExtended(GDEItemKeys.SkillExtended_S4_Golem_Ex_0));
                        break;
                    }
                }
            }
        }
        

    }
}
    
public class P_S4_Golem2_0 : Buff
{
    public override void FixedUpdate()
    {
        // a becomes true once a marked skill is kept or a new marker is added. Scanning from the
        // back, any marker found after that point is removed. So at most one skill keeps this
        // marker: the highest-index skill that is either marked or eligible.
        bool a = false;

        if (BattleSystem.instance != null && BattleSystem.instance.AllyTeam != null)
        {
            for (int i = BattleSystem.instance.AllyTeam.Skills.Count - 1; i >= 0; i--)
            {
                if (a)
                {
                    if (BattleSystem.instance.AllyTeam.Skills[i].ExtendedFind("SkillExtended_S4_Golem2_Ex_0") != null)
                    {
                        BattleSystem.instance.AllyTeam.Skills[i].ExtendedFind("SkillExtended_S4_Golem2_Ex_0")
                            .SelfDestroy();
                    }
                }
                else if (!a)
                {
                    if (BattleSystem.instance.AllyTeam.Skills[i].ExtendedFind("SkillExtended_S4_Golem2_Ex_0") != null)
                    {
                        a = true;
                    }
                    else if (BattleSystem.instance.AllyTeam.Skills[i].ExtendedFind("SkillExtended_S4_Golem2_Ex_0") ==
                             null)
                    {
                        if (BattleSystem.instance.AllyTeam.Skills[i].Master.IsLucy == false
                            && BattleSystem.instance.AllyTeam.Skills[i].Master.Dummy == false)
                        {
                            BattleSystem.instance.AllyTeam.Skills[i].ExtendedAdd(
                                Skill_Extended.DataToExtended(GDEItemKeys.SkillExtended_S4_Golem2_Ex_0));
                            a = true;
                        }
                    }
                }

            }
        }
    }
}

/// <summary>
/// Both marker classes are empty. The golem passives and AIs find them by class name through
/// ExtendedFind.
/// </summary>
public class SkillExtended_S4_Golem_Ex_0 : Skill_Extended
{
    
}

public class SkillExtended_S4_Golem2_Ex_0 : Skill_Extended
{

}
    
public class AI_S4_Golem : AI
{
    public override int SpeedChange(Skill skill, int ActionCount, int OriginSpeed)
    {
        // The action with ActionCount 0 is forced to speed 99, and later actions keep the base
        // speed.
        if (ActionCount == 0)
        {
            return 99;
        }
        return base.SpeedChange(skill, ActionCount, OriginSpeed);
    }

    public override System.Collections.Generic.List<BattleChar> TargetSelect(Skill SelectedSkill)
    {
        System.Collections.Generic.List<BattleChar> TempList = new System.Collections.Generic.List<BattleChar>();

        // Targets the Master of the first marked player skill; with no marker it falls back to the
        // default targeting.
        foreach (var VARIABLE in BattleSystem.instance.AllyTeam.Skills)
        {
            if (VARIABLE.ExtendedFind("SkillExtended_S4_Golem_Ex_0") != null)
            {
                TempList.Add(VARIABLE.Master);
                return TempList;
            }
        }
        
        
        
       
        

        return base.TargetSelect(SelectedSkill);
    }

    public override Skill SkillSelect(int ActionCount)
    {
        // The action with ActionCount 1 uses Skills[1], and every other action uses Skills[0].
        if (ActionCount == 1)
        {
            return BChar.Skills[1];
        }

        return BChar.Skills[0];
    }
}

public class AI_S4_Golem2 : AI
{
    public override int SpeedChange(Skill skill, int ActionCount, int OriginSpeed)
    {
        if (ActionCount == 0)
        {
            return 99;
        }
        return base.SpeedChange(skill, ActionCount, OriginSpeed);
    }

    public override System.Collections.Generic.List<BattleChar> TargetSelect(Skill SelectedSkill)
    {
        System.Collections.Generic.List<BattleChar> TempList = new System.Collections.Generic.List<BattleChar>();
        
        foreach (var VARIABLE in BattleSystem.instance.AllyTeam.Skills)
        {
            // Works the same as AI_S4_Golem but is keyed to the Golem2 marker, which P_S4_Golem2_0
            // keeps on at most one skill.
            if (VARIABLE.ExtendedFind("SkillExtended_S4_Golem2_Ex_0") != null)
            {
                TempList.Add(VARIABLE.Master);
                return TempList;
            }
        }

        return base.TargetSelect(SelectedSkill);
    }

    public override Skill SkillSelect(int ActionCount)
    {
        if (ActionCount == 1)
        {
            return BChar.Skills[1];
        }

        return BChar.Skills[0];

    }
}

public class AI_S4_Summoner : AI
{
    public override Skill SkillSelect(int ActionCount)
    {
        // Skills[0] is chosen only when no MagicDochi, AngryDochi or 4thDochi is in EnemyList;
        // otherwise the AI uses Skills[1].
        if (BattleSystem.instance.EnemyList.Find(a => a.Info.KeyData == GDEItemKeys.Enemy_S4_MagicDochi || a.Info.KeyData == GDEItemKeys.Enemy_S4_AngryDochi|| a.Info.KeyData == GDEItemKeys.Enemy_S4_4thDochi) == null)
        {
            return BChar.Skills[0];
        }

        return BChar.Skills[1];
    }
}

public class Extended_S4_Summoner_0 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, System.Collections.Generic.List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        
        // Always queues a 4thDochi, then one of MagicDochi or AngryDochi chosen by
        // Misc.RandomPer(100, 50), so each use queues two summons.
        BattleSystem.DelayInput(BattleSystem.instance.NewEnemyAutoPos(GDEItemKeys.Enemy_S4_4thDochi));

        if (Misc.RandomPer(100,50))
        {
            BattleSystem.DelayInput(BattleSystem.instance.NewEnemyAutoPos(GDEItemKeys.Enemy_S4_MagicDochi));
        }
        else
        {
            BattleSystem.DelayInput(BattleSystem.instance.NewEnemyAutoPos(GDEItemKeys.Enemy_S4_AngryDochi));
        }
        
    }
}

public class P_S4_SleepDochi_0 : Buff
{
    private BattleChar Summoner;

    public override void FixedUpdate()
    {
        base.FixedUpdate();

        // The Summoner is looked up once and cached, and while none is found the search repeats
        // every frame.
        if (Summoner == null)
        {
            foreach (var VARIABLE in BattleSystem.instance.EnemyList)
            {
                if (VARIABLE.Info.KeyData == GDEItemKeys.Enemy_S4_Summoner)
                {
                    Summoner = VARIABLE;
                    break;
                }
            }
        }

        if (Summoner != null)
        {
            // The protection buff is added again whenever the Summoner lacks it, so its absence
            // lasts at most until the next frame.
            if (!Summoner.BuffFind(GDEItemKeys.Buff_B_Common_Protection_Enemy))
            {
                Summoner.BuffAdd(GDEItemKeys.Buff_B_Common_Protection_Enemy, BChar);
            }
        }
    }
}

public class AI_S4_MagicDochi : AI
{
    public override Skill SkillSelect(int ActionCount)
    {
        return BChar.Skills[0];
    }

    public override System.Collections.Generic.List<BattleChar> TargetSelect(Skill SelectedSkill)
    {
        // For MagicDochi_0 the AI picks a random enemy without Buff_B_Armor_P_1. If every enemy
        // has that buff, or for other skills, the base targeting applies.
        if (SelectedSkill.MySkill.KeyID == GDEItemKeys.Skill_S_S4_MagicDochi_0)
        {
            System.Collections.Generic.List<BattleChar> Temp = new System.Collections.Generic.List<BattleChar>();

            foreach (var VARIABLE in BattleSystem.instance.EnemyList)
            {
                if (VARIABLE.BuffFind(GDEItemKeys.Buff_B_Armor_P_1) == false)
                {
                    Temp.Add(VARIABLE);
                }
            }

            if (Temp.Count != 0)
            {
                return new System.Collections.Generic.List<BattleChar>() { Temp.Random() };
            }
        }

        return base.TargetSelect(SelectedSkill);
    }
}

public class P_S4_MagicDochi : Buff, IP_SkillUse_PlayerTeam
{
    public void SkillUsePlayer(Skill SkillD, System.Collections.Generic.List<BattleChar> Targets)
    {
        // Reacts only to player skills that are neither FreeUse nor PlusHit, and queues two
        // counterattacks with Skills[1].
        if (SkillD.FreeUse == false && SkillD.PlusHit == false)
        {
            for (int i = 0; i < 2; i++)
            {
                CastingSkill a = new CastingSkill();
                // Both casts share the same Skill object, which is flagged FreeUse and PlusHit.
                // Each target is the first entry that the AI's TargetSelect returns when the cast
                // is queued.
                a.skill = BChar.Skills[1];
                a.skill.FreeUse = true;
                a.Target = (BChar as BattleEnemy).Ai.TargetSelect(a.skill)[0];
                a.Usestate = BChar;
                a.skill.PlusHit = true; 
                BattleSystem.DelayInput(BattleSystem.instance.EnemyCounterAttack(a));
            }
        }
    }
}
