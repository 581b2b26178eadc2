/*
 * Golem passive. Turn1 tags random ally hand skills: one gets Golem_Ex_0, one gets Golem_Ex_1, and
 * on difficulty 2 a second one gets Golem_Ex_0. Turn1 then clears flag. While the action window is
 * open and no P_0 tag is left in hand, FixedUpdate swaps the golem's queued fourth-skill cast for
 * a freshly selected action, once per turn. Its attacks can inflict Rest, and the fight's lines
 * are shown once each at battle start, first Skill_S_Golem_3 use and first P_1 use.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameDataEditor;
using I2.Loc;

public class P_Golem_0 : Buff, IP_PlayerTurn_1, IP_SkillUse_User, IP_SkillUse_Target, IP_EnemyAttackScene, IP_BattleStart_Ones
{
    /// <summary>
    /// Starts true so the requeue in FixedUpdate waits for the first Turn1.
    /// </summary>
    public bool flag = true;

    bool golemAttackFlag;
    /// <summary>
    /// Read and set by Extended_Golem_P_1 so its golem line is shown once per battle.
    /// </summary>
    public bool golemSkillFlag;

    public P_Golem_0()
    {

    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();

        if (BattleSystem.instance.ActWindow.On)
        {
            foreach (Skill TmpSkill in BChar.BattleInfo.AllyTeam.Skills)
            {
                foreach (Skill_Extended TmpE in TmpSkill.AllExtendeds)
                {
                    if (TmpE is Extended_Golem_P_0)
                    {
                        // Any remaining P_0 tag keeps the current cast in place.
                        return;
                    }
                }
            }
            if (!flag)
            {
                BattleEnemy be = BChar as BattleEnemy;
                for (int i = 0; i < BattleSystem.instance.EnemyCastSkills.Count; i++)
                {
                    // Removes every queued cast whose key matches Skills[3], the skill AI_Golem
                    // picks while a P_0 tag exists. The i-- keeps the index correct after
                    // RemoveAt.
                    if (BattleSystem.instance.EnemyCastSkills[i].skill.MySkill.KeyID == BChar.Skills[3].MySkill.KeyID)
                    {
                        BattleSystem.instance.EnemyCastSkills.RemoveAt(i);
                        i--;
                    }
                }
                // The new action is chosen by the AI and queued with its own targets and cast
                // speed. Setting flag then stops any further requeue until the next Turn1.
                Skill DS = be.Ai.SkillSelect(0);
                BattleSystem.instance.EnemyCastEnqueue(be, DS, be.Ai.TargetSelect(DS), be.GetCastSpeed());
                flag = true;
            }
        }
    }

    public void AttackEffect(BattleChar hit, SkillParticle SP, int DMG, bool Cri)
    {
        // Only opposing-side targets are affected. Single-enemy skills always add Rest with a
        // value of 66. All-enemy skills add it with a 33 in 100 chance and a value of 60.
        if (hit.Info.Ally != BChar.Info.Ally)
        {
            if (SP.SkillData.MySkill.Target.Key == GDEItemKeys.s_targettype_enemy)
            {
                hit.BuffAdd(GDEItemKeys.Buff_B_Common_Rest, BChar, false, 66);
            }
            else if (SP.SkillData.MySkill.Target.Key == GDEItemKeys.s_targettype_all_enemy)
            {
                if (Misc.RandomPer(100, 33))
                    hit.BuffAdd(GDEItemKeys.Buff_B_Common_Rest, BChar, false, 60);
            }
        }
    }

    public void SkillUse(Skill SkillD, List<BattleChar> Targets)
    {
    }

    public void Turn1()
    {
        // Caps the number of tags at the hand size, so a hand of two cards gets at most two tags
        // and an empty hand gets none.
        int Num = 3;
        if (BChar.BattleInfo.AllyTeam.Skills.Count <= 3)
            Num = BChar.BattleInfo.AllyTeam.Skills.Count;

        for (int i = 0; i < 1; i++)
        {
            if (Num == 0)
                break;
            int ErrorNum = 0;
            // Draws random hand skills, skipping any that already carry a P_0 or P_1 tag. After 50
            // failed tries it gives up, so a fully tagged hand cannot hang the loop.
            while (true)
            {
                Skill skillD = BChar.BattleInfo.AllyTeam.Skills.Random();
                if (skillD.ExtendedFind("Extended_Golem_P_0") == null &&
                    skillD.ExtendedFind("Extended_Golem_P_1") == null)
                {
                    skillD.ExtendedAdd(DataToExtended(GDEItemKeys.SkillExtended_Golem_Ex_0));
                    // Queues the visual effect of the extension being added.
                    BattleSystem.instance.EffectDelays.Enqueue(BattleSystem.instance.ExtendedSkillAddDelay(skillD));
                    Num--;
                    break;
                }
                ErrorNum++;
                if (ErrorNum >= 50)
                    break;
            }
        }
        for (int i = 0; i < 1; i++)
        {
            if (Num == 0)
                break;
            int ErrorNum = 0;
            while (true)
            {
                Skill skillD = BChar.BattleInfo.AllyTeam.Skills.Random();
                if (skillD.ExtendedFind("Extended_Golem_P_0") == null &&
                    skillD.ExtendedFind("Extended_Golem_P_1") == null)
                {
                    skillD.ExtendedAdd(DataToExtended(GDEItemKeys.SkillExtended_Golem_Ex_1));
                    BattleSystem.instance.EffectDelays.Enqueue(BattleSystem.instance.ExtendedSkillAddDelay(skillD));
                    Num--;
                    break;
                }
                ErrorNum++;
                if (ErrorNum >= 50)
                    break;
            }
        }
        if (SaveManager.Difficalty == 2)
        {
            for (int i = 0; i < 1; i++)
            {
                if (Num == 0)
                    break;
                int ErrorNum = 0;
                while (true)
                {
                    Skill skillD = BChar.BattleInfo.AllyTeam.Skills.Random();
                    if (skillD.ExtendedFind("Extended_Golem_P_0") == null &&
                        skillD.ExtendedFind("Extended_Golem_P_1") == null)
                    {
                        skillD.ExtendedAdd(DataToExtended(GDEItemKeys.SkillExtended_Golem_Ex_0));
                        BattleSystem.instance.EffectDelays.Enqueue(BattleSystem.instance.ExtendedSkillAddDelay(skillD));
                        Num--;
                        break;
                    }
                    ErrorNum++;
                    if (ErrorNum >= 50)
                        break;
                }
            }
        }
        // Lets FixedUpdate requeue the golem's action once the P_0 tags are gone this turn.
        flag = false;
    }

    public void BattleStart(BattleSystem Ins)
    {
        BattleSystem.DelayInput(BattleText.InstBattleText_Co((BChar as BattleEnemy).MyUIObject.custom.Head.transform.position, ScriptLocalization.CharText_Enemy.Golem_Start));
    }

    public IEnumerator EnemyAttackScene(Skill UseSkill, List<BattleChar> Targets)
    {
        if (!golemAttackFlag && UseSkill.MySkill.KeyID == GDEItemKeys.Skill_S_Golem_3)
        {
            // Set before the line is shown so it plays only on the first Skill_S_Golem_3 use.
            golemAttackFlag = true;
            yield return BattleText.InstBattleText_Co((BChar as BattleEnemy).MyUIObject.custom.Head.transform.position, ScriptLocalization.CharText_Enemy.Golem_1);
        }
        yield break;
    }
}
