/*
 * Skill whose base target damage tracks 40% of the user's maxhp, refreshed on each FixedUpdate and
 * at use. On use it marks one enemy with B_Control_P.
 */
using GameDataEditor;
using System.Collections.Generic;
using UnityEngine;

public class S_Control_5 : Skill_Extended
{
    public override string DescExtended(string desc)
    {
        // Truncated like the damage it describes: maxhp 155 gives 62.
        return base.DescExtended(desc).Replace("&a", ((int)(BChar.GetStat.maxhp * 0.4f)).ToString());
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();
        // Kept in step with maxhp, so the damage follows stat changes without a separate update.
        SkillBasePlus.Target_BaseDMG = (int)(BChar.GetStat.maxhp * 0.4f);
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        SkillBasePlus.Target_BaseDMG = (int)(BChar.GetStat.maxhp * 0.4f);

        List<BattleEnemy> Enemys = new List<BattleEnemy>();
        foreach (BattleEnemy enemy in BattleSystem.instance.EnemyList)
        {
            if (enemy.SkillQueue.Count > 0)
            {
                Enemys.Add(enemy);
            }
        }

        // A random enemy with a queued skill is preferred. Otherwise a random living enemy is
        // marked, and nobody is marked when no enemy is alive.
        if (Enemys.Count > 0)
        {
            Enemys.Random().BuffAdd(GDEItemKeys.Buff_B_Control_P, BChar, false);
        }
        else if (BattleSystem.instance.EnemyTeam.AliveChars.Count > 0)
        {
            BattleSystem.instance.EnemyTeam.AliveChars.Random().BuffAdd(GDEItemKeys.Buff_B_Control_P, BChar, false);
        }
    }
}
