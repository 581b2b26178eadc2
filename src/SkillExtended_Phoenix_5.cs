/*
 * Skill extension that, on use, inserts an isExcept copy of the top deck card on top of the deck
 * and draws with drawuse, which uses the drawn card through BattleTeam.SkillRandomUse. At battle
 * start it adds Skill_S_Phoenix_5_0 twice to the Phoenix choice list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;

public class SkillExtended_Phoenix_5 : Skill_Extended, IP_BattleStart_Ones
{
    public int Count = 0;
    
    public SkillExtended_Phoenix_5() : base() {}
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        // Reads Skills_Deck[0], so the deck needs at least one card; the copy keeps that card's
        // key, owner and team.
        Skill tempskill = Skill.TempSkill(this.BChar.MyTeam.Skills_Deck[0].MySkill.KeyID,this.BChar.MyTeam.Skills_Deck[0].Master,this.BChar.MyTeam.Skills_Deck[0].MyTeam);
        tempskill.isExcept = true;
        BChar.MyTeam.Skills_Deck.Insert(0,tempskill);
        BChar.MyTeam.Draw(new BattleTeam.DrawInput(drawuse));
    }
    
    //드로우한 스킬 즉발
    public void drawuse(Skill skill)
    {
        // When the drawn card also carries this extension, that instance's Count grows by this
        // Count plus 1: with this Count at 2 it grows by 3. The use is skipped once this
        // instance's own Count is 4 or more.
        if(skill.ExtendedFind("SkillExtended_Phoenix_5") != null)
        {
            var data = skill.ExtendedFind("SkillExtended_Phoenix_5") as SkillExtended_Phoenix_5;
            data.Count += this.Count + 1;
            if(Count >= 4)
                return;
        }
        BattleTeam.SkillRandomUse(BChar, skill);
    }

    public void BattleStart(BattleSystem Ins)
    {
        if(BChar.Info.Passive is P_Phoenix)
        {
            (BChar.Info.Passive as P_Phoenix).ChoiceListBattle.Add(GDEItemKeys.Skill_S_Phoenix_5_0);
            (BChar.Info.Passive as P_Phoenix).ChoiceListBattle.Add(GDEItemKeys.Skill_S_Phoenix_5_0);
            
        }
    }
}
