/*
 * Skill extension that, at battle start, offers Skill_S_Phoenix_6_1 through the Phoenix passive's
 * choice list unless the saved Phoenix6 flag is set, and draws its own skill from the starting
 * deck. Using the skill heals the user for 30% of max HP. It then removes the user's own cards
 * from the deck, hand and used pile and swaps the user's basic skill for Skill_S_Phoenix_6_0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;

public class Extended_Phoenix_6 : Skill_Extended, IP_BattleStart_Ones
{
    public Extended_Phoenix_6() : base() {}

    public void BattleStart(BattleSystem Ins)
    {
        if (BChar.Info.Passive is P_Phoenix && !PlayData.TSavedata.Phoenix6)
        {
            (BChar.Info.Passive as P_Phoenix).ChoiceListBattle.Add(GDEItemKeys.Skill_S_Phoenix_6_1);
        }
    }

    public override void BattleStartDeck(List<Skill> Skills_Deck)
    {
        BChar.MyTeam.Draw(MySkill);
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        BChar.Heal(BChar, (int)(BChar.GetStat.maxhp * 0.3f), BChar.GetCri());
        // The i-- after RemoveAt makes the loop check the card that shifts into slot i: removing
        // index 2 of five moves the old index 3 into 2, and that card is tested next.
        for (int i = 0; i < BChar.MyTeam.Skills_Deck.Count; i++)
        {
            if(BChar.MyTeam.Skills_Deck[i].Master == BChar)
            {
                BChar.MyTeam.Skills_Deck.RemoveAt(i);
                i--;
            }
        }
        // Loops over a snapshot of the hand rather than Skills itself, so the loop is not
        // disturbed if wasting a card changes that list.
        List<Skill> tempskilld = new List<Skill>();
        tempskilld.AddRange(BChar.MyTeam.Skills);
        for (int i = 0; i < tempskilld.Count; i++)
        {
            if (tempskilld[i].Master == BChar)
            {
                tempskilld[i].MyButton.Waste();
            }
        }
        // Same removal with index step-back as for the deck, applied to the used pile.
        for (int i = 0; i < BChar.MyTeam.Skills_UsedDeck.Count; i++)
        {
            if(BChar.MyTeam.Skills_UsedDeck[i].Master == BChar)
            {
                BChar.MyTeam.Skills_UsedDeck.RemoveAt(i);
                i--;
            }
        }
        //기본 스킬 변경
        for (int i = 0; i < BChar.MyTeam.Skills_Basic.Length; i++)
        {
            // Empty basic-skill slots are skipped, and every slot owned by the user is replaced,
            // not only the first.
            if(BChar.MyTeam.Skills_Basic[i] != null)
            {
                if(BChar.MyTeam.Skills_Basic[i].Master == BChar)
                {
                    BChar.MyTeam.Skills_Basic[i] = Skill.TempSkill(GDEItemKeys.Skill_S_Phoenix_6_0, BChar, BChar.MyTeam);
                }
            }
        }
        (BChar as BattleAlly).MyBasicSkill.InActive = true;
        (BChar as BattleAlly).MyBasicSkill.ThisSkillUse = true;
    }
}
