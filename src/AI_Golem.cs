/*
 * Golem enemy AI. While any ally hand skill carries an Extended_Golem_P_0 extension, it picks the
 * golem's fourth skill. Otherwise it picks its second or third skill at even odds.
 */
using UnityEngine;
using GameDataEditor;

public class AI_Golem : AI
{
    public AI_Golem()
    {

    }

    public override void Update()
    {
        base.Update();
    }

    public override Skill SkillSelect(int ActionCount)
    {
        foreach (Skill TmpSkill in BChar.BattleInfo.AllyTeam.Skills)
        {
            foreach (Skill_Extended TmpE in TmpSkill.AllExtendeds)
            {
                if (TmpE is Extended_Golem_P_0)
                {
                    return BChar.Skills[3];
                }
            }
        }
        // Integer Random.Range excludes the upper bound, so Num is 0 or 1.
        int Num = Random.Range(0, 2);
        if (Num == 0)
        {
            return BChar.Skills[1];
        }
        else
        {
            return BChar.Skills[2];
        }
    }
}
