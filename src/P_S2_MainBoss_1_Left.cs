/*
 * Passive of the left boss half, built on the shared-HP link. On turn 1 it adds the special ally
 * skill to the ally team. Each player turn it looks that skill up in the deck, then in the used
 * deck, and force-draws it if found. Its hits add the left-side debuff, and the battle opens with
 * a two-line exchange between the halves, which changes when the Character_Trisha ally is present.
 * The left special skill plays a phase line before its attack scene.
 */
using I2.Loc;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;

//은총이 적 마지막 보스 첫 페이지 - 릴라
public class P_S2_MainBoss_1_Left : P_S2_MainBoss_1, IP_SkillUse_Target, IP_PlayerTurn_1, IP_BattleStart_Ones, IP_EnemyAttackScene
{
    public P_S2_MainBoss_1_Left() : base()
    {
    }

    /// <summary>
    /// Returns the right half as a character, or null if it is absent.
    /// </summary>
    public BattleChar RightChar
    {
        get
        {
            foreach (var item in BattleSystem.instance.EnemyList)
            {
                if (item.Info.KeyData== GameDataEditor.GDEItemKeys.Enemy_S2_MainBoss_1_1)
                {
                    return item;
                }
            }
            return null;
        }
    }

    public void Turn1()
    {
        if (BChar.BattleInfo.TurnNum==1)
        {
            // The created skill's master is AllyTeam.LucyChar.
            BattleSystem.instance.AllyTeam.Add(Skill.TempSkill(GDEItemKeys.Skill_S_S2_MainBoss_1_Lucy_0, BattleSystem.instance.AllyTeam.LucyChar, BattleSystem.instance.AllyTeam), true);
        }
        // If no copy is found in either deck this placeholder remains, and the Master check below
        // decides whether anything is drawn.
        Skill skill = new Skill();
        foreach (Skill item in BattleSystem.instance.AllyTeam.Skills_Deck)
        {
            if (item.MySkill.KeyID == GDEItemKeys.Skill_S_S2_MainBoss_1_Lucy_0)
            {
                skill = item;
                break;
            }
        }
        // A copy found in the used deck replaces one found in the deck.
        foreach (Skill item in BattleSystem.instance.AllyTeam.Skills_UsedDeck)
        {
            if (item.MySkill.KeyID == GDEItemKeys.Skill_S_S2_MainBoss_1_Lucy_0)
            {
                skill = item;
                break;
            }
        }
        if (skill.Master != null)
        {
            BattleSystem.instance.AllyTeam.ForceDraw(skill);
        }
    }

    public void AttackEffect(BattleChar hit, SkillParticle SP, int DMG, bool Cri)
    {
        hit.BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_S2_Mainboss_1_LeftDebuff, BChar, false, 0, false, -1, false);
    }

    public void BattleStart(BattleSystem Ins)
    {
        if (Ins.AllyList.Find(a=> a.Info.KeyData== GameDataEditor.GDEItemKeys.Character_Trisha)==null)
        {
            // Both lines are placed at the halves' head positions, with the right half speaking
            // first.
            BattleSystem.DelayInput(BattleText.InstBattleText_Co((RightChar as BattleEnemy).MyUIObject.custom.Head.transform.position, ScriptLocalization.CharText_Enemy_LubySp.Battlestart_0));
            BattleSystem.DelayInput(BattleText.InstBattleText_Co((BChar as BattleEnemy).MyUIObject.custom.Head.transform.position, ScriptLocalization.CharText_Enemy_LubySp.Battlestart_1));
        }
        else
        {
            BattleSystem.DelayInput(BattleText.InstBattleText_Co((RightChar as BattleEnemy).MyUIObject.custom.Head.transform.position, ScriptLocalization.CharText_Enemy_LubySp.Trisha_0));
            BattleSystem.DelayInput(BattleText.InstBattleText_Co((BChar as BattleEnemy).MyUIObject.custom.Head.transform.position, ScriptLocalization.CharText_Enemy_LubySp.Trisha_1));
            BattleSystem.DelayInput(BattleText.InstBattleTextAlly_Co(Ins.AllyList.Find(a => a.Info.KeyData == GameDataEditor.GDEItemKeys.Character_Trisha), "......", false));
        }

    }

    /// <summary>
    /// Yields the text coroutine inside the attack scene, but only for the left special skill.
    /// </summary>
    public IEnumerator EnemyAttackScene(Skill UseSkill, List<BattleChar> Targets)
    {
        if (UseSkill.MySkill.KeyID==GameDataEditor.GDEItemKeys.Skill_S_S2_Mainboss_1_Left_3)
        {
            yield return BattleText.InstBattleText_Co((BChar as BattleEnemy).MyUIObject.custom.Head.transform.position,
                ScriptLocalization.CharText_Enemy_LubySp.Phase2);
        }
    }
}
