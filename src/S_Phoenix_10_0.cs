/*
 * Skill extension that grants bread by chance. Per is the chance, and it replaces &a in the
 * description. On use, a successful Misc.RandomPer(100, Per) roll rewards one Item_Consume_Bread
 * and removes one Skill_S_Phoenix_10_0 entry from the Phoenix choice list.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;
using System;

public class S_Phoenix_10_0 : Skill_Extended
{
    public S_Phoenix_10_0() : base() {}
    public int Per
    {
        get
        {
            // In battle, Per is 10 plus 10 per entry in EnemyList, so three enemies give 40.
            // Outside battle it stays 10.
            if (BattleSystem.instance != null)
            {
                int Back = 10;
                Back += (10 * BattleSystem.instance.EnemyList.Count);
                return Back;
            }
            return 10;
        }
    }
    public override string DescExtended(string desc)
    {
        return base.DescExtended(desc).Replace("&a", Per.ToString());
    }
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        if(Misc.RandomPer(100, Per))
        {
            InventoryManager.Reward(ItemBase.GetItem(GDEItemKeys.Item_Consume_Bread));
            if(BChar.Info.Passive is P_Phoenix)
            {
                (BChar.Info.Passive as P_Phoenix).ChoiceListBattle.Remove(GDEItemKeys.Skill_S_Phoenix_10_0);
            }
        }
    }
}
