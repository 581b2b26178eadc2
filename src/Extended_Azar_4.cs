/*
 * Builds a Skill_S_Azar_P_0 template in Init and reads its TargetDamage to fill the description.
 * On use, adds a clone of a new Skill_S_Azar_P_0 to the team, mastered by the first target, with
 * its target DMG_Base set to the template's TargetDamage.
 */
using GameDataEditor;
using System.Collections.Generic;
using UnityEngine;

public class Extended_Azar_4 : Skill_Extended
{
    private Skill illusionSkill = new Skill();

    public override void Init()
    {
        base.Init();
        // The template is built with MySkill.Master and the same flags as the card made on use;
        // only its TargetDamage is read afterwards.
        illusionSkill.Init(new GDESkillData(GDEItemKeys.Skill_S_Azar_P_0), MySkill.Master, BChar.MyTeam);
        illusionSkill.NotCount = true;
        illusionSkill.isExcept = true;
        illusionSkill.AutoDelete = 1;
    }

    public override string DescExtended(string desc)
    {
        return base.DescExtended(desc).Replace("&a", illusionSkill.TargetDamage.ToString());
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        Skill Azar_P = new Skill();
        // The new card is mastered by Targets[0], but its damage comes from the template value.
        Azar_P.Init(new GDESkillData(GDEItemKeys.Skill_S_Azar_P_0), Targets[0], BChar.MyTeam);
        Azar_P.NotCount = true;
        Azar_P.isExcept = true;
        Azar_P.AutoDelete = 1;
        Azar_P.MySkill.Effect_Target.DMG_Base = 0;
        // DMG_Per is cleared, so the card's target damage is set only by the DMG_Base assigned
        // next.
        Azar_P.MySkill.Effect_Target.DMG_Per = 0;

        Azar_P.MySkill.Effect_Target.DMG_Base = illusionSkill.TargetDamage;

        // The configured card is cloned before it is added.
        BChar.MyTeam.Add(Azar_P.CloneSkill(false), true);
    }
}
