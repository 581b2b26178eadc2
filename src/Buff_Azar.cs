/*
 * Adds copies of the Skill_S_Azar_P_0 skill to the owning team. B_Azar_T_1 does it once at the
 * player's turn, making one copy per stack, and then removes itself. Extended_Azar_1 does it when
 * its skill is used, adding as many copies as the team already holds, up to the free hand space.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using GameDataEditor;

public class B_Azar_T_1 : Buff, IP_PlayerTurn
{
    public void Turn()
    {
        // StackNum sets the count, so a buff with 3 stacks yields 3 copies.
        for (int i = 0; i < StackNum; i ++)
        {
            Skill Sw = new Skill();
            Sw.Init(new GDESkillData(GDEItemKeys.Skill_S_Azar_P_0), BChar, BChar.MyTeam);
            Sw.NotCount = true;
            Sw.isExcept = true;
            Sw.AutoDelete = 1;

            BChar.MyTeam.Add(Sw.CloneSkill(), true);
        }
        SelfDestroy();
    }
}

public class Extended_Azar_1 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        BattleSystem.DelayInput(CloneSword());
    }

    public IEnumerator CloneSword()
    {
        int SwordNum = 0;
        foreach (Skill Sw in BChar.MyTeam.Skills)
        {
            if (Sw.MySkill.KeyID == GDEItemKeys.Skill_S_Azar_P_0)
            {
                SwordNum++;
            }
        }

        // Space is measured against 10 slots. With 3 copies held and 8 skills in hand the cap is
        // 2, so 2 are added. A hand of more than 10 makes the cap negative, and the loop then adds
        // nothing.
        int MaxSkillNum = 10 - BattleSystem.instance.AllyTeam.Skills.Count;
        if (SwordNum >= MaxSkillNum)
        {
            SwordNum = MaxSkillNum;
        }

        for (int i = 0; i < SwordNum; i ++)
        {
            Skill Sw = new Skill();
            Sw.Init(new GDESkillData(GDEItemKeys.Skill_S_Azar_P_0), BChar, BChar.MyTeam);
            Sw.NotCount = true;
            Sw.isExcept = true;
            Sw.AutoDelete = 1;

            BChar.MyTeam.Add(Sw.CloneSkill(), true);
        }

        yield return null;
    }
}
