/*
 * Skill extension whose Terms allow use on a free use, or when the battle log has an entry from
 * this turn whose skill cost 3 or more AP. In both cases base Terms still apply; otherwise, or
 * outside battle, it returns false.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;

public class S_Phoenix_11 : Skill_Extended
{
    public S_Phoenix_11() : base() {}

    public bool UseFlag;

    public override bool Terms()
    {
        if (this.MySkill.FreeUse)
        {
            return base.Terms();
        }
        if (BattleSystem.instance != null && BattleSystem.instance.BattleLogs.Find(x => x.Turn == BChar.BattleInfo.TurnNum && x.UsedSkill.UsedApNum >= 3) != null)
        {
            return base.Terms();
        }
        return false;
    }
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
    }
}
