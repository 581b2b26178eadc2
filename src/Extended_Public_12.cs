/*
 * Lowers a heal skill's cost by 1 while the linked buff is unspent. Using the skill or the start
 * of a player turn flags and destroys the buff, after which the cost change is 0.
 */
using System.Collections.Generic;
using UnityEngine;

public class Extended_Public_12 : Skill_Extended, IP_PlayerTurn
{
    public B_Public_12_S MyBuff;
    public override void FixedUpdate()
    {
        base.FixedUpdate();

        if (MyBuff.Flag == true)
        {
            APChange = 0;
        }
        else
        {
            APChange = -1;
        }
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        MyBuff.Flag = true;
        MyBuff.SelfDestroy();
    }

    public void Turn()
    {
        MyBuff.Flag = true;
        MyBuff.SelfDestroy();
    }
}
