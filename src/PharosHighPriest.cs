/*
 * Pharos High Priest behaviour, in three parts. An extension heals every living member of the
 * caster's team by each hit's damage. Two buffs cut healing taken and raise damage taken per
 * stack. A one-shot buff makes its bearer use a free temporary skill on a random other living ally
 * when Turn1 fires.
 */
using DarkTonic.MasterAudio;
using GameDataEditor;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class SkillExtended_PharosHighPriest_0 : Skill_Extended
{
    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
        base.AttackEffectSingle(hit, SP, DMG, Heal);

        foreach (var VARIABLE in BChar.MyTeam.AliveChars)
        {
            VARIABLE.Heal(BChar, DMG);
        }
    }

   
}


public class B_PharosHighPriest_0 : Buff
{
    public override void Init()
    {
        base.Init();
        PlusStat.HEALTaken = -35 * StackNum;
    }
}

public class B_PharosHighPriest_1 : Buff
{
    public override void Init()
    {
        base.Init();
        PlusStat.DMGTaken = 25 * StackNum;
    }
}


public class B_PharosHighPriest_1_1 : Buff, IP_PlayerTurn_1
{
    public override string DescExtended()
    {
        return base.DescExtended().Replace("&a", BattleChar.CalculationResult(BChar.GetStat.atk, 50, 0).ToString());
    }

    public void Turn1()
    {
        // With no living ally the buff just removes itself. AllyAttack also removes it after
        // acting, so it acts at most once.
        if (BattleSystem.instance.AllyTeam.AliveChars.Count >= 1)
        {
            BattleSystem.DelayInput(AllyAttack());
        }
        else
        {
            SelfDestroy();
        }
    }

    public IEnumerator AllyAttack()
    {
        List<BattleAlly> Tempal =  new List<BattleAlly>();

        foreach (var VARIABLE in BattleSystem.instance.AllyTeam.AliveChars)
        {

            // The bearer is left out of the pick, so a bearer who is the only one left alive
            // attacks no one and the buff still ends.
            if (VARIABLE != BChar)
            {
                Tempal.Add(VARIABLE as BattleAlly);
            }
            
        }

        if (Tempal.Count != 0)
        {
            Skill Tempskill = Skill.TempSkill(GDEItemKeys.Skill_S_PharosHighPriest_1_0,BChar,BChar.MyTeam);
            Tempskill.FreeUse = true;
            yield return BattleSystem.instance.StartCoroutine(BattleSystem.instance.ForceAction(Tempskill,Tempal.Random()));
        }
        
        SelfDestroy();
    }
    
}
