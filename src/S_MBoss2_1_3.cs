/*
 * Targets the first ally in AliveChars_Vanish that has the Buff_B_Mboss2_1_P2 mark, together with
 * the ally before it, wrapping from the front of the list to the last entry. TargetAIPreview works
 * out the same pair and shows it through TargetSelects.MultyTarget. When no ally has the mark,
 * TargetAI returns null and the preview shows nothing.
 */
using System.Collections.Generic;
using UnityEngine;

//비무장한 야수 스킬 3
public class S_MBoss2_1_3 : Skill_Extended,IP_TargetAI,IP_TargetAIPreview
{
    public S_MBoss2_1_3() : base()
    {
    }
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
    }

    public List<BattleChar> TargetAI(BattleEnemy MyBchar)
    {
        List<BattleChar> templist = new List<BattleChar>();
        for (int i = 0; i < BattleSystem.instance.AllyTeam.AliveChars_Vanish.Count; i++)
        {
            if (BattleSystem.instance.AllyTeam.AliveChars_Vanish[i].BuffFind(GameDataEditor.GDEItemKeys.Buff_B_Mboss2_1_P2))
            {
                templist.Add(BattleSystem.instance.AllyTeam.AliveChars_Vanish[i]);
                // With a single ally alive, only the marked one is returned. Example with 3
                // allies: a mark at index 0 gives [0, 2], and a mark at index 2 gives [2, 1].
                if (BattleSystem.instance.AllyTeam.AliveChars_Vanish.Count>=2)
                {
                    if (i==0)
                    {
                        templist.Add(BattleSystem.instance.AllyTeam.AliveChars_Vanish[BattleSystem.instance.AllyTeam.AliveChars_Vanish.Count-1]);
                    }
                    else
                    {
                        templist.Add(BattleSystem.instance.AllyTeam.AliveChars_Vanish[i-1]);
                    }
                }
                break;
            }
        }
        if (templist.Count!=0)
        {
            return templist;
        }
        return null;
    }

    /// <summary>
    /// Repeats TargetAI's selection so the preview matches the real targets; any change to one must
    /// go into the other.
    /// </summary>
    public void TargetAIPreview(BattleEnemy MyBchar)
    {
        List<BattleChar> templist = new List<BattleChar>();
        for (int i = 0; i < BattleSystem.instance.AllyTeam.AliveChars_Vanish.Count; i++)
        {
            if (BattleSystem.instance.AllyTeam.AliveChars_Vanish[i].BuffFind(GameDataEditor.GDEItemKeys.Buff_B_Mboss2_1_P2))
            {
                templist.Add(BattleSystem.instance.AllyTeam.AliveChars_Vanish[i]);
                if (BattleSystem.instance.AllyTeam.AliveChars_Vanish.Count >= 2)
                {
                    if (i == 0)
                    {
                        templist.Add(BattleSystem.instance.AllyTeam.AliveChars_Vanish[BattleSystem.instance.AllyTeam.AliveChars_Vanish.Count - 1]);
                    }
                    else
                    {
                        templist.Add(BattleSystem.instance.AllyTeam.AliveChars_Vanish[i - 1]);
                    }
                }
                break;
            }
        }
        if (templist.Count != 0)
        {
            TargetSelects.MultyTarget(templist);
        }
    }
}
