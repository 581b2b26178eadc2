/*
 * On use, if the first target has any debuffs, destroys one picked at random and gives the user's
 * team 1 AP; with no debuffs, nothing happens.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;
using System;

public class S_Phoenix_11_0 : Skill_Extended
{
    public S_Phoenix_11_0() : base() {}
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        var temp = Targets[0].GetBuffs(BattleChar.GETBUFFTYPE.ALLDEBUFF);
        if (temp.Count != 0)
        {
            temp.Random().SelfDestroy();
            BChar.MyTeam.AP += 1;
        }
    }
}
