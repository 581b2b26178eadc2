/*
 * Lifts the curse in a cursed battle when used. It calls Uncurse on every B_CursedMob buff on each
 * enemy, then removes the Buff_B_CursedMob_0 to _4 keys from each enemy. It then clears
 * CurseBattle, consumes one Item_Scroll_Scroll_Uncurse and spawns the skill's particle.
 */
using System.Collections.Generic;
using UnityEngine;
using I2.Loc;

public class SkillExtended_UnCurse : Skill_Extended
{
    public SkillExtended_UnCurse()
    {

    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        foreach (BattleEnemy E in BattleSystem.instance.EnemyList)
        {
            foreach (Buff b in E.Buffs)
            {
                if (b is B_CursedMob)
                {
                    (b as B_CursedMob).Uncurse();
                }
            }
        }
        // Removal runs as a separate pass after the Uncurse loop, so no enemy's Buffs collection
        // is altered during that foreach.
        foreach (BattleEnemy E in BattleSystem.instance.EnemyList)
        {
            E.BuffRemove(GameDataEditor.GDEItemKeys.Buff_B_CursedMob_0, false);
            E.BuffRemove(GameDataEditor.GDEItemKeys.Buff_B_CursedMob_1, false);
            E.BuffRemove(GameDataEditor.GDEItemKeys.Buff_B_CursedMob_2, false);
            E.BuffRemove(GameDataEditor.GDEItemKeys.Buff_B_CursedMob_3, false);
            E.BuffRemove(GameDataEditor.GDEItemKeys.Buff_B_CursedMob_4, false);
        }
        BattleSystem.instance.CurseBattle = false;
        PartyInventory.InvenM.DelItem(GameDataEditor.GDEItemKeys.Item_Scroll_Scroll_Uncurse, 1);
        GameObject.Instantiate(this.MySkill.MySkill.Particle);
    }
}
