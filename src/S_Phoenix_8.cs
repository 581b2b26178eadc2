/*
 * On use, adds eight Skill_S_Phoenix_8_0 cards owned by the user to the team deck, then shuffles
 * the deck so the new cards are mixed through it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;

public class S_Phoenix_8 : Skill_Extended
{
    public S_Phoenix_8() : base() {}
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        for (int i = 0; i < 8; i++)
        {
            BChar.MyTeam.Skills_Deck.Add(Skill.TempSkill(GDEItemKeys.Skill_S_Phoenix_8_0, BChar, BChar.MyTeam));
        }
        BChar.MyTeam.ShuffleDeck();
    }
}
