/*
 * On use, draws two cards. Azar_Ex_0.Add is applied to each drawn card with the first ally in
 * AllyList whose KeyData is Character_Azar. A card gets nothing when no such ally is present.
 */
using UnityEngine;
using GameDataEditor;
using System.Collections.Generic;

public class Extended_Azar_8 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        BattleSystem.instance.AllyTeam.Draw(Drawinput);
        BattleSystem.instance.AllyTeam.Draw(Drawinput);
    }

    public void Drawinput(Skill skill)
    {
        if (BattleSystem.instance.AllyList.Find(a => a.Info.KeyData == GDEItemKeys.Character_Azar) != null)
        {
            Azar_Ex_0.Add(skill, BattleSystem.instance.AllyList.Find(a => a.Info.KeyData == GDEItemKeys.Character_Azar));
        }
    }
}
