/*
 * Skill extension that offers up to three cards from the top of the ally deck in a skill
 * selection. The top card is shown as itself, and each following card as a fresh
 * Skill_S_Phoenix_5_1 that carries that card's owner and AP cost. It then removes one
 * Skill_S_Phoenix_5_0 entry from the Phoenix choice list and queues the selection through
 * BattleSystem.DelayInput.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;
using System;

public class S_Phoenix_5_0 : Skill_Extended
{
    public S_Phoenix_5_0() : base() {}

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);

        List<Skill> Showb = new List<Skill>();
        // Length is 3, capped at the deck size: a two-card deck gives two entries and an empty
        // deck gives none.
        int Length = 3;
        if(BattleSystem.instance.AllyTeam.Skills_Deck.Count <= 3)
        { Length = BattleSystem.instance.AllyTeam.Skills_Deck.Count; }
        for (int i = 0; i < Length; i++)
        {
            if(i == 0)
            {
                Showb.Add(BattleSystem.instance.AllyTeam.Skills_Deck[0]);
            }
            else
            {
                Skill skill1 = Skill.TempSkill(GDEItemKeys.Skill_S_Phoenix_5_1, BattleSystem.instance.AllyTeam.Skills_Deck[i].Master, BattleSystem.instance.AllyTeam).CloneSkill();
                skill1.MySkill.UseAp = BattleSystem.instance.AllyTeam.Skills_Deck[i].MySkill.UseAp;
                skill1.AP = BattleSystem.instance.AllyTeam.Skills_Deck[i].MySkill.UseAp;
                // A card whose owner has IsLucy set gets the LucySkill category on its copy.
                if(BattleSystem.instance.AllyTeam.Skills_Deck[i].Master.IsLucy)
                {
                    skill1.MySkill.Category = new GDESkillCategoryData(GDEItemKeys.SkillCategory_LucySkill);
                }
                Showb.Add(skill1);
            }
        }
        if(BChar.Info.Passive is P_Phoenix)
        {
            (BChar.Info.Passive as P_Phoenix).ChoiceListBattle.Remove(GDEItemKeys.Skill_S_Phoenix_5_0);
        }
        BattleSystem.DelayInput(BattleSystem.I_OtherSkillSelect(Showb, null, string.Empty, true));
    }
}
