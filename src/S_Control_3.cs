/*
 * On use, draws two cards for the ally team and puts B_Control_P on every enemy in EnemyList. Only
 * then does it run the base handling.
 */
using GameDataEditor;
using System.Collections.Generic;
using UnityEngine;

public class S_Control_3 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        BattleSystem.instance.AllyTeam.Draw(2);

        foreach (BattleEnemy enemy in BattleSystem.instance.EnemyList)
        {
            enemy.BuffAdd(GDEItemKeys.Buff_B_Control_P, BChar, false);
        }
        base.SkillUseSingle(SkillD, Targets);
    }
}
