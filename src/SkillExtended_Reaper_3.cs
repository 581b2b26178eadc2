/*
 * When used, summons one of three Pharos enemies. Integer Random.Range(0, 3) yields 0, 1 or 2,
 * each equally likely. The tanker case removes the user's Buff_B_EnemyTaunt, while the high priest
 * or assassin case gives the user that taunt buff.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkillExtended_Reaper_3 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        switch (Random.Range(0, 3))
        {
            case 0:
                //탱커
                BattleSystem.instance.StartCoroutine(BattleSystem.instance.NewEnemyAutoPos(GameDataEditor.GDEItemKeys.Enemy_S3_Pharos_Tanker));
                // The tanker case only removes a taunt that already exists; if the user has none,
                // nothing more happens.
                if (BChar.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_EnemyTaunt))
                {
                    BChar.BuffReturn(GameDataEditor.GDEItemKeys.Buff_B_EnemyTaunt).SelfDestroy();
                }
                break;
            case 1:
                BattleSystem.instance.StartCoroutine(BattleSystem.instance.NewEnemyAutoPos(GameDataEditor.GDEItemKeys.Enemy_S3_Pharos_HighPriest));
                BChar.BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_EnemyTaunt, BChar);
                break;
            case 2:
                BattleSystem.instance.StartCoroutine(BattleSystem.instance.NewEnemyAutoPos(GameDataEditor.GDEItemKeys.Enemy_S3_Pharos_Assassin));
                BChar.BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_EnemyTaunt, BChar);
                break;
        }
    }
}
