/*
 * Skill extension that spends a bread to start a chain of shots. AllyAttack fires a free
 * Skill_S_Phoenix_6_1_0 at a random living ally, with the S_Phoenix_6_1_0_ally extension added.
 * EnemyAttack fires the same skill at a random living enemy. After each shot, S_Phoenix_6_1_0
 * queues the opposite one, so the chain alternates sides until a previous target is dead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;
using System;

public class S_Phoenix_6_1 : Skill_Extended
{
    public S_Phoenix_6_1() : base() {}
    
    /// <summary>
    /// Selectable only with at least one bread held and the ally team's AP above zero.
    /// </summary>
    public override bool ButtonSelectTerms()
    {
        if (PartyInventory.InvenM.FindItem(GDEItemKeys.Item_Consume_Bread) == 0 ||
            BattleSystem.instance.AllyTeam.AP <= 0)
            return false;
        return true;
    }
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        // Phoenix6 stays set until a campfire clears it, and while it is set Extended_Phoenix_6
        // does not offer this skill. The chain's first call passes FirstShot with no previous
        // target.
        PlayData.TSavedata.Phoenix6 = true;
        PartyInventory.InvenM.DelItem(GDEItemKeys.Item_Consume_Bread, 1);
        BattleSystem.DelayInputAfter(AllyAttack(BChar, null, true));
    }

    public static IEnumerator EnemyAttack(BattleChar BChar, BattleChar BeforeTarget, bool FirstShot = false)
    {
        // WaitForSecondsRealtime counts unscaled time, so these pauses ignore Time.timeScale.
        yield return new WaitForSecondsRealtime(0.1f);
        // A call that is neither a first shot nor given a previous target does nothing after the
        // short wait.
        if (!FirstShot && BeforeTarget == null)
        {
        }
        else
        {
            if (BeforeTarget != null && BeforeTarget.IsDead)
            {
                yield break;
            }
            yield return new WaitForSecondsRealtime(0.3f);
            Skill Tempskill = Skill.TempSkill(GDEItemKeys.Skill_S_Phoenix_6_1_0, BChar, BChar.MyTeam);
            Tempskill.FreeUse = true;
            Tempskill.PlusHit = true;
            BChar.ParticleOut(Tempskill, BattleSystem.instance.EnemyTeam.AliveChars.Random());
        }
    }

    public static IEnumerator AllyAttack(BattleChar BChar, BattleChar BeforeTarget, bool FirstShot = false)
    {
        yield return new WaitForSecondsRealtime(0.1f);
        if (!FirstShot && BeforeTarget == null)
        {
        }
        else
        {
            if (BeforeTarget != null && BeforeTarget.IsDead)
            {
                yield break;
            }
            yield return new WaitForSecondsRealtime(0.3f);
            Skill Tempskill = Skill.TempSkill(GDEItemKeys.Skill_S_Phoenix_6_1_0, BChar, BChar.MyTeam);
            Tempskill.FreeUse = true;
            Tempskill.PlusHit = true;
            Tempskill.ExtendedAdd(Skill_Extended.DataToExtendedC("S_Phoenix_6_1_0_ally"));
            BChar.ParticleOut(Tempskill, BChar.MyTeam.AliveChars.Random());
        }
    }
}
