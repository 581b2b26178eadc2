/*
 * Picks the boss's skill by action slot. The first action normally uses the third skill, but the
 * second skill on turns 1, 4 and 7 when two or fewer enemies remain. The second and third actions
 * use the first skill.
 */
using GameDataEditor;
using UnityEngine;
using DarkTonic.MasterAudio;

public class AI_BomeClown : AI
{
    public AI_BomeClown()
    {

    }

    public override Skill SkillSelect(int ActionCount)
    {
        if(ActionCount == 0)
        {
            if(BattleSystem.instance.EnemyList.Count <= 2)
            {
                if (BattleSystem.instance.TurnNum == 1 || BattleSystem.instance.TurnNum == 4 || BattleSystem.instance.TurnNum == 7)
                {
                    return this.BChar.Skills[1];
                }
            }
            return this.BChar.Skills[2];
        }
        if (ActionCount == 1 || ActionCount == 2)
        {            
            return this.BChar.Skills[0];
        }
        // Any other action slot falls back to the base AI choice.
        return base.SkillSelect(ActionCount);
    }
}
