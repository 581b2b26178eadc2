/*
 * Spreads the Azar_Ex_0 extension across the ally team's hand. P_Azar gives it to one skill at
 * each player turn, and Extended_Azar_0 passes it to the skills on either side of its own skill
 * when that skill is used.
 */
using GameDataEditor;
using System.Collections.Generic;
using UnityEngine;

public class P_Azar : Passive_Char, IP_PlayerTurn
{
    public override void Init()
    {
        base.Init();
        OnePassive = true;
    }

    public void Turn()
    {
        Azar_Ex_0 Ex = (Skill_Extended.DataToExtended(new GDESkillExtendedData(GDEItemKeys.SkillExtended_Azar_Ex_0)) as Azar_Ex_0);
        Ex.MasterChar = BChar;

        // Only the first skill lacking the extension receives it. If every skill already has it,
        // the new instance goes unused.
        for (int i = 0; i < BattleSystem.instance.AllyTeam.Skills.Count; i++)
        {
            if (BattleSystem.instance.AllyTeam.Skills[i].ExtendedFind(GDEItemKeys.SkillExtended_Azar_Ex_0, false) == null)
            {
                BattleSystem.instance.AllyTeam.Skills[i].ExtendedAdd(Ex);
                break;
            }
        }
    }
}

public class Extended_Azar_0 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        int Num = -5;

        for (int i = 0; i < BattleSystem.instance.AllyTeam.Skills.Count; i++)
        {
            if (BattleSystem.instance.AllyTeam.Skills[i] == MySkill)
            {
                Num = i;
                break;
            }
        }

        // Num stays -5 when the skill is not in hand, which fails both tests. At index 2 of 5, the
        // skills at 1 and 3 receive the extension. At index 0, only the right-hand neighbour does,
        // and at the last index only the left.
        if (Num > 0)
        {
            Azar_Ex_0.Add(BattleSystem.instance.AllyTeam.Skills[Num - 1], BChar);
        }
        if (Num >= 0 && Num < BattleSystem.instance.AllyTeam.Skills.Count - 1)
        {
            Azar_Ex_0.Add(BattleSystem.instance.AllyTeam.Skills[Num + 1], BChar);
        }
    }
}
