/*
 * Extension for an ally skill that clears both boss-half debuffs from its targets. Its uses are
 * tracked in a BV_S2_Mainboss_1_Lucy_0 battle value: FixedUpdate creates the value on its first
 * run and afterwards copies UseNum into Num. Num fills "&a" in the description and makes the skill
 * disposable once one use or fewer remains. The first use also makes each boss half speak one
 * line.
 */
using I2.Loc;
using System;
using System.Collections.Generic;
using UnityEngine;

//릴라 스킬 0
public class Extended_S2_MainBoss_1_Lucy_0 : Skill_Extended
{
    /// <summary>
    /// Value shown until the battle value exists.
    /// </summary>
    public int Num = 3;
    public Extended_S2_MainBoss_1_Lucy_0() : base()
    {
    }

    public override void Init()
    {
    }
    public override void FixedUpdate()
    {
        // Creating and reading happen on separate calls, so Num keeps 3 on the call that adds the
        // value.
        if (BattleSystem.instance.GetBattleValue<BV_S2_Mainboss_1_Lucy_0>() == null)
        {
            BattleSystem.instance.BattleValues.Add(new BV_S2_Mainboss_1_Lucy_0());
        }
        else
        {
            Num = BattleSystem.instance.GetBattleValue<BV_S2_Mainboss_1_Lucy_0>().UseNum;
        }
        // Example on difficulty 2: UseNum starts at 3, and after two uses Num reads 1, so the
        // third use is marked disposable.
        if (Num<=1)
        {
            MySkill.Disposable = true;
        }
    }
    public override string DescExtended(string desc)
    {
        return base.DescExtended(desc).Replace("&a",Num.ToString());
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        // Relies on FixedUpdate having already added the battle value.
        if (BattleSystem.instance.GetBattleValue<BV_S2_Mainboss_1_Lucy_0>().Talk==false)
        {
            BattleSystem.instance.GetBattleValue<BV_S2_Mainboss_1_Lucy_0>().Talk = true;
            // Walks EnemyList from the end, and each boss half found gets its own line.
            for (int i = BattleSystem.instance.EnemyList.Count-1; i >= 0; i--)
            {
                if (BattleSystem.instance.EnemyList[i].Info.KeyData== GameDataEditor.GDEItemKeys.Enemy_S2_MainBoss_1_0)
                {
                    BattleSystem.DelayInput(BattleText.InstBattleText_Co(BattleSystem.instance.EnemyList[i], 
                        ScriptLocalization.CharText_Enemy_LubySp.Lucy2, false, 0, 0f));
                }
                if (BattleSystem.instance.EnemyList[i].Info.KeyData == GameDataEditor.GDEItemKeys.Enemy_S2_MainBoss_1_1)
                {
                    BattleSystem.DelayInput(BattleText.InstBattleText_Co(BattleSystem.instance.EnemyList[i], 
                        ScriptLocalization.CharText_Enemy_LubySp.Lucy, false, 0, 0f));
                }
            }
        }
        // Counts down on every use, after the dialogue check.
        BattleSystem.instance.GetBattleValue<BV_S2_Mainboss_1_Lucy_0>().UseNum--;
        // Each target loses the left-side debuff and the right-side debuff, whichever it has.
        foreach (BattleChar item in Targets)
        {
            if (item.BuffReturn(GameDataEditor.GDEItemKeys.Buff_B_S2_Mainboss_1_LeftDebuff)!=null)
            {
                item.BuffReturn(GameDataEditor.GDEItemKeys.Buff_B_S2_Mainboss_1_LeftDebuff).SelfDestroy();
            }
            if (item.BuffReturn(GameDataEditor.GDEItemKeys.Buff_B_S2_Mainboss_1_RightDebuf) != null)
            {
                item.BuffReturn(GameDataEditor.GDEItemKeys.Buff_B_S2_Mainboss_1_RightDebuf).SelfDestroy();
            }
        }
    }
}
