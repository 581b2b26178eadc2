/*
 * Skill extension tied to the saved counter PlayData.TSavedata.PhoenixKick. The description shows
 * the counter times 4 for &a and a fixed 4 for &b.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;
using System;

public class S_Phoenix_12 : Skill_Extended
{
    public S_Phoenix_12() : base() {}
    public override string DescExtended(string desc)
    {
        return base.DescExtended(desc).Replace("&a", (PlayData.TSavedata.PhoenixKick * 4).ToString()).
            Replace("&b", "4");
    }
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        // Target_BaseDMG is reset to 0 and set to the counter times 4 only on a free use, so a
        // counter of 5 gives 20. The counter then rises by one on every use, free or not.
        base.SkillUseSingle(SkillD, Targets);
        this.SkillBasePlus.Target_BaseDMG = 0;
        if (this.MySkill.FreeUse)
        {
            this.SkillBasePlus.Target_BaseDMG = (PlayData.TSavedata.PhoenixKick * 4);
        }
        PlayData.TSavedata.PhoenixKick++;
    }
}
