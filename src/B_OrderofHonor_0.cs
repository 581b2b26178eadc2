/*
 * Counts deaths as stacks of the OrderofHonor buff on Usestate_L and turns six stacks into a
 * temporary Execution skill for the team.
 */
using GameDataEditor;
using System.Collections;

public class B_OrderofHonor_0 : Buff, IP_Dead
{
    public void Dead()
    {
        Usestate_L.BuffAdd(GDEItemKeys.Buff_B_OrderofHonor, Usestate_L);
        BattleSystem.DelayInputAfter(SkillADD());
    }
    public IEnumerator SkillADD()
    {
        // The stack is added before this runs, so the sixth death triggers it; with no enemies
        // left, no skill is added and the stacks stay.
        if (Usestate_L.BuffReturn(GDEItemKeys.Buff_B_OrderofHonor).StackNum >= 6 && BattleSystem.instance.EnemyList.Count != 0)
        {
            Usestate_L.BuffRemove(GDEItemKeys.Buff_B_OrderofHonor, true);
            BattleSystem.instance.AllyTeam.Add(Skill.TempSkill(GDEItemKeys.Skill_S_Execution, Usestate_L, Usestate_L.MyTeam), true);
        }
        yield return null;
    }
}
