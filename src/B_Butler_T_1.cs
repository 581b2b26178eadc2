/*
 * At the start of each player turn, forces one of the holder's skills to be used. The chosen skill
 * is one that an enemy-side AI would aim at an ally, and it is queued as a forced action with
 * Usestate_F. The buff ends if Usestate_F is dead, or if the holder uses any skill that targets
 * Usestate_L.
 */
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;
public class B_Butler_T_1 : Buff, IP_PlayerTurn_1, IP_SkillUse_User
{
    public void SkillUse(Skill SkillD, List<BattleChar> Targets)
    {
        foreach (var item in Targets)
        {
            if(item == Usestate_L)
            {
                SelfDestroy();
                return;
            }
        }
    }
    public void Turn1()
    {
        if (Usestate_F.IsDead)
        {
            SelfDestroy();
            return;
        }
        List<Skill> candidates = new List<Skill>();
        AI ai = new AI();
        // The AI is bound to the enemy dummy, so TargetSelect answers from the enemy side's point
        // of view.
        ai.Set(BattleSystem.instance.EnemyTeam.DummyCharEnemy);
        foreach (Skill item in BattleSystem.instance.AllyTeam.Skills)
        {
            if(item.Master == BChar)
            {
                List<BattleChar> targets = ai.TargetSelect(item);
                // A skill is a candidate only if its target list is not empty and its first target
                // is an ally. With no candidates, nothing is forced that turn.
                if(targets.Count != 0 && targets[0].Info.Ally == true)
                {
                    candidates.Add(item);
                }
            }
        }
        if(candidates.Count != 0)
        {
            Skill skill = candidates.Random();
            skill.NotCount = true;
            BattleSystem.instance.EffectDelays.Enqueue(BattleSystem.instance.ForceAction(skill, Usestate_F));
        }
    }
}
