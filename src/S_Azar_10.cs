/*
 * Sets this skill's cri to 100 while it carries Azar_Ex_0 and to 0 otherwise. The check runs on
 * each FixedUpdate and again at use, so the value reflects the mark at the moment of use.
 */
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;

public class S_Azar_10 : Skill_Extended
{
    public override void FixedUpdate()
    {
        PlusSkillStat.cri = 0f;
        if (MySkill.ExtendedFind_DataName(GDEItemKeys.SkillExtended_Azar_Ex_0) != null)
        {
            PlusSkillStat.cri = 100f;
        }
    }
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        PlusSkillStat.cri = 0f;
        if(MySkill.ExtendedFind_DataName(GDEItemKeys.SkillExtended_Azar_Ex_0) != null)
        {
            PlusSkillStat.cri = 100f;
        }
    }
}
