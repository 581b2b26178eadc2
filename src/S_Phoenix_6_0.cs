/*
 * On use, heals the user for a fifth of max HP, truncated to int (95 max HP heals 19), passing the
 * user's GetCri value.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;

public class S_Phoenix_6_0 : Skill_Extended
{
    public S_Phoenix_6_0() : base() {}
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        BChar.Heal(BChar, (int)(BChar.GetStat.maxhp * 0.2f), BChar.GetCri());
    }

}
