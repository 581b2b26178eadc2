/*
 * Skill extension that deals a third of the user's max HP (times 0.33, truncated) to the first
 * target and heals the user by the same amount. The description shows that number for &a and &b;
 * with 100 max HP, both are 33.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;
using System;

public class S_Phoenix_7 : Skill_Extended
{
    public S_Phoenix_7() : base() {}
    public override string DescExtended(string desc)
    {
        return base.DescExtended(desc).Replace("&a", ((int)(BChar.GetStat.maxhp * 0.33f)).ToString()).
            Replace("&b", ((int)(BChar.GetStat.maxhp * 0.33f)).ToString());
    }
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        Targets[0].Damage(BChar, (int)(BChar.GetStat.maxhp * 0.33f), false, true, false);
        BChar.Heal(BChar, (int)(BChar.GetStat.maxhp * 0.33f), BChar.GetCri());
    }
}
