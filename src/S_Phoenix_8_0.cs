/*
 * On use, draws one card with drawuse as the draw callback, and drawuse hands the drawn skill and
 * the user to BattleTeam.SkillRandomUse.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;

public class S_Phoenix_8_0 : Skill_Extended
{
    public S_Phoenix_8_0() : base() {}
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        BChar.MyTeam.Draw(new BattleTeam.DrawInput(drawuse));
    }
    
    public void drawuse(Skill skill)
    {
        BattleTeam.SkillRandomUse(BChar, skill);
    }
}
