/*
 * Skill extension for eating bread: selectable only while at least one Item_Consume_Bread is held.
 * On use it deletes one, and if the owner's passive is P_Phoenix, it calls Eat, which heals the
 * Phoenix and removes Buff_B_Phoenix_P.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;

public class SkillExtended_Phoenix_P : Skill_Extended
{
    public SkillExtended_Phoenix_P() : base() {}
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
         base.SkillUseSingle(SkillD, Targets);
        PartyInventory.InvenM.DelItem(GDEItemKeys.Item_Consume_Bread, 1);
        if(BChar.Info.Passive is P_Phoenix)
        {
            (BChar.Info.Passive as P_Phoenix).Eat();
        }
    }
    public override bool ButtonSelectTerms()
    {
        if(PartyInventory.InvenM.FindItem(GDEItemKeys.Item_Consume_Bread) == 0)
            return false;
        return true;
    }
}
