/*
 * Powers the Reaper's follow-up hit. It gives 100 Penetration, plus 50 damage per stack of the
 * user's Buff_B_Boss_Reaper_P_1, for example 150 at three stacks. On difficulty 2, each follow-up
 * adds another stack, so later follow-ups hit harder.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Extended_Reaper_Plushit : Skill_Extended, IP_ParticleOut_After
{
    public override void Init()
    {
        base.Init();
        PlusSkillStat.Penetration = 100;
        if (BChar.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_Boss_Reaper_P_1))
        {
            PlusSkillPerStat.Damage = BChar.BuffReturn(GameDataEditor.GDEItemKeys.Buff_B_Boss_Reaper_P_1).StackNum * 50;
        }
    }
    public IEnumerator ParticleOut_After(Skill SkillD, List<BattleChar> Targets)
    {
        if (SaveManager.NowData.GameOptions.Difficulty == 2)
        {
            BChar.BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_Boss_Reaper_P_1, BChar);
        }
        yield return null;
    }
}
