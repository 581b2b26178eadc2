/*
 * When used, deletes one random skill from the user's team hand other than the skill being used.
 */
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;
public class Extended_RandomDiscard : Skill_Extended
{
    public Extended_RandomDiscard() { }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        // If the only card in hand is the skill being used, there is nothing else to delete.
        if (BChar.MyTeam.Skills.Count == 1)
            if (BChar.MyTeam.Skills[0] == SkillD)
            {
                return;
            }
        // Keeps re-rolling until it draws a card other than SkillD. It gives up without deleting
        // once the hand holds one card or fewer.
        if (BChar.MyTeam.Skills.Count >= 1)
            while (true)
            {
                Skill A = BChar.MyTeam.Skills.Random();
                if (A != SkillD)
                {
                    A.Delete();
                    break;
                }
                else if (BChar.MyTeam.Skills.Count <= 1)
                {
                    break;
                }
            }
    }
}
