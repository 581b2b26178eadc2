/*
 * Skill extension that, after the base use, queues spawning an Enemy_S2_Pierrot_Ballon at an
 * automatic position.
 */
using System.Collections.Generic;
using UnityEngine;
using DarkTonic.MasterAudio;

public class S_BombClown_0 : Skill_Extended
{
    public S_BombClown_0()
    {

    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        BattleSystem.DelayInput(BattleSystem.instance.NewEnemyAutoPos(GameDataEditor.GDEItemKeys.Enemy_S2_Pierrot_Ballon));
    }
}
