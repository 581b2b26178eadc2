/*
 * Drives one half of a paired boss by choosing a pattern index, PT, that the other half reads and
 * copies. The first time HP falls to the PerToNum threshold for 66 of max HP, it uses the special
 * skill and sets PT to 3. Both halves treat PT 3 as a speed-0 turn. Otherwise it draws a random
 * pattern from 0 to 2 that differs from the previous one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//Ai 릴라,리치 마지막 보스 첫 페이지
public class AI_S2_MainBoss_1_0 : AI
{
    /// <summary>
    /// Targets chosen while PT is 0, kept so the other half can strike the same characters.
    /// </summary>
    public List<BattleChar> PT0Target;
    /// <summary>
    /// Set when the HP threshold fires, which stops the threshold check from running again.
    /// </summary>
    public bool Spa;
    /// <summary>
    /// Starts at -1, which matches no roll, so the first pick from 0 to 2 is accepted at once.
    /// </summary>
    public int PT = -1;
    public AI_S2_MainBoss_1_0() : base()
    {
    }

    /// <summary>
    /// Looks up the partner by enemy key and gives its AI, or null if that enemy is not in
    /// EnemyList.
    /// </summary>
    public AI_S2_MainBoss_1_1 RightAI
    {
        get
        {
            foreach (BattleEnemy item in BattleSystem.instance.EnemyList)
            {
                if (item.Info.KeyData== GameDataEditor.GDEItemKeys.Enemy_S2_MainBoss_1_1)
                {
                    return item.Ai as AI_S2_MainBoss_1_1;
                }
            }
            return null;
        }
    }

    public override int SpeedChange(Skill skill, int ActionCount, int OriginSpeed)
    {
        // While PT is 3, every speed query strips the holder's CC buffs and reports 0.
        if (PT==3)
        {

            List<Buff> buffs = BChar.GetBuffs(BattleChar.GETBUFFTYPE.CC);
            foreach (var item in buffs)
            {
                item.SelfDestroy();
            }
            return 0;
        }
        return base.SpeedChange(skill, ActionCount, OriginSpeed);
    }
    public override Skill SkillSelect(int ActionCount)
    {

        if (Spa==false)
        {
            if (BChar.HP<=Misc.PerToNum(BChar.GetStat.maxhp,66))
            {
                Spa = true;
                PT = 3;
                return Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_S2_Mainboss_1_Left_3, BChar, BChar.MyTeam);
            }
        }



        // Rerolls until the value differs from PT, so a pattern does not repeat back to back.
        // After PT 3, any of 0, 1 or 2 may come up.
        int rand = UnityEngine.Random.Range(0, 3);
        while (true)
        {
            rand = UnityEngine.Random.Range(0, 3);
            if (PT != rand)
            {
                break;
            }
        }
        PT = rand;

        // The pattern number is also the skill slot, so slots 0, 1 and 2 must exist.
        return BChar.Skills[PT];
    }

    public override List<BattleChar> TargetSelect(Skill SelectedSkill)
    {
        if (PT==0)
        {
            PT0Target = base.TargetSelect(SelectedSkill);
            return PT0Target;
        }

        return base.TargetSelect(SelectedSkill);
    }
}
