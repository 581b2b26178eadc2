/*
 * Boss special skill that sets penetration to 100 on use and queues a dialogue. While this
 * extension is on the skill, each hit's damage becomes the target's HP minus 1, leaving the target
 * at 1 HP.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkillExtended_TheLight_4 : Skill_Extended, IP_DamageChange
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {

        PlusSkillStat.Penetration = 100;

        BattleSystem.DelayInput(Start1());


    }

    public int DamageChange(Skill SkillD, BattleChar Target, int Damage, ref bool Cri)
    {
        // Example: a target at 90 HP takes 89 damage; a target at 0 HP keeps the original damage.
        if (Target.HP >= 1)
        {
            return Target.HP - 1;
        }
       
        return Damage;

    }
    /// <summary>
    /// The boss speaks first. If a Phoenix ally is present, it and the boss trade three more lines
    /// with one-second real-time pauses, which ignore time scale.
    /// </summary>
    public IEnumerator Start1()
    {
        yield return BattleText.InstBattleText_Co(BChar, new GameDataEditor.GDESpecialKeyData(GameDataEditor.GDEItemKeys.SpecialKey_SPK_TheLight_3).Name, true,-2);

        BattleAlly phoenix = BChar.BattleInfo.AllyList.Find((BattleAlly a) => a.Info.KeyData == GameDataEditor.GDEItemKeys.Character_Phoenix);
        if (phoenix != null)
        {
            yield return BattleText.InstBattleTextAlly_Co(phoenix, new GameDataEditor.GDESpecialKeyData(GameDataEditor.GDEItemKeys.SpecialKey_SPK_TheLight_3_Phoenix_0).Name);
            yield return new WaitForSecondsRealtime(1f);

            yield return BattleText.InstBattleText_Co(BChar, new GameDataEditor.GDESpecialKeyData(GameDataEditor.GDEItemKeys.SpecialKey_SPK_TheLight_3_Phoenix_1).Name,true,-1);
            yield return BattleText.InstBattleTextAlly_Co(phoenix, new GameDataEditor.GDESpecialKeyData(GameDataEditor.GDEItemKeys.SpecialKey_SPK_TheLight_3_Phoenix_2).Name);
            yield return new WaitForSecondsRealtime(1f);
        }

        yield break;
    }
}
