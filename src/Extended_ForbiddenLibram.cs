/*
 * Rerolls the heal modifier each use.
 */
using GameDataEditor;
using Map;
using System.Collections.Generic;
using UnityEngine;

public class Extended_ForbiddenLibram : Skill_Extended
{
    public override void Init()
    {
        base.Init();
        PlusSkillPerStat.Heal = 0;
    }
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        int RandomNum = Random.Range(0, 5);
        // Random.Range(0, 5) returns 0 to 4, so the heal shift is -100, -50, 0, 50 or 100.
        int AfterDmg = 50 * RandomNum - 100;

        PlusSkillPerStat.Heal = AfterDmg;

    }
}
