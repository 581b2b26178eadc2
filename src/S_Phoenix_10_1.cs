/*
 * Skill extension that, in battle, deletes one bread from the inventory, takes one AP from the
 * ally team and adds one bread to the battle's reward list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;

public class S_Phoenix_10_1 : Skill_Extended
{
    public S_Phoenix_10_1() : base() {}
    public override bool ButtonSelectTerms()
    {
        // Selectable only with at least one bread held and AP above zero, so the AP decrement on
        // use starts from at least 1.
        if (PartyInventory.InvenM.FindItem(GDEItemKeys.Item_Consume_Bread) == 0 ||
            BattleSystem.instance.AllyTeam.AP <= 0)
            return false;
        return true;
    }
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        PartyInventory.InvenM.DelItem(GDEItemKeys.Item_Consume_Bread, 1);
        BattleSystem.instance.AllyTeam.AP--;
        BattleSystem.instance.Reward.Add(ItemBase.GetItem(GDEItemKeys.Item_Consume_Bread, 1));
    }
}
