/*
 * Enemy AI with a fixed opening: its first action is a random pick between skill slots 1 and 2.
 * Its second action on even turns is slot 0, and every other action uses the default selection.
 */
using System.Collections.Generic;
using UnityEngine;

//Ai 분노한 크리슈나
public class MBoss2_1AI : AI
{
    public MBoss2_1AI() : base()
    {
    }


    public override Skill SkillSelect(int ActionCount)
    {
        if (ActionCount == 0)
        {
            List<Skill> templist = new List<Skill>();
            templist.Add(BChar.Skills[1]);
            templist.Add(BChar.Skills[2]);
            return SkillRandomSelect(templist);
        }
        else if (ActionCount == 1 && BattleSystem.instance.TurnNum % 2 == 0)
        {
            // Example: on turn 2 the second action is slot 0, while on turn 3 it falls to the
            // default.
            return BChar.Skills[0];
        }
        else
        {
            return base.SkillSelect(ActionCount);
        }
    }
}
