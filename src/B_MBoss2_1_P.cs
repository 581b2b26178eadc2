/*
 * Boss passive that runs two loops. Every frame, it attaches Extended_Mboss2_Skill_P to each ally
 * skill except the debug skill and Lucy-category skills. It also sets each ally's basic-skill
 * button Counting to 0 while Lucy holds Buff_B_MBoss2_1_2, and to 9 otherwise. Each player turn,
 * it makes sure some ally carries Buff_B_Mboss2_1_P2 and records that ally in FirstBuff. It then
 * gives the team a Lucy-owned Skill_S_MBoss2_1_5, which grants that Lucy buff when used. Finally,
 * it queues the summon wave unless an Enemy_MBoss2_1_0 is still in EnemyList.
 */
using A2Pad.Helper;
using DarkTonic.MasterAudio;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.UI;

public class B_MBoss2_1_P : Buff, IP_TurnEndButtonEnemy, IP_PlayerTurn, IP_SkillUse_User, IP_BattleStart_Ones
{
    public Animator EffectviewAni;
    public TMPro.TextMeshPro TMPro;
    public int count;
    /// <summary>
    /// The ally found holding Buff_B_Mboss2_1_P2 during the latest Turn call. It stays null until
    /// the first player turn.
    /// </summary>
    public BattleChar FirstBuff;
    public override void Init()
    {
        base.Init();
    }
    public override void FixedUpdate()
    {
        base.FixedUpdate();
        foreach (var item in BChar.BattleInfo.AllyTeam.Skills)
        {
            // The ExtendedFind check keeps the extension from being added again on later frames.
            if(item.MySkill.KeyID != GameDataEditor.GDEItemKeys.Skill_S_DebugSkill && item.MySkill.Category.Key != GameDataEditor.GDEItemKeys.SkillCategory_LucySkill && item.ExtendedFind("Extended_Mboss2_Skill_P") == null)
            {
                item.ExtendedAdd(new Extended_Mboss2_Skill_P());
            }
        }
        foreach (var item in BChar.BattleInfo.AllyList)
        {
            // The condition does not depend on the current ally, so every ally's basic button gets
            // the same value in a given frame. A button with null buttonData is left alone.
            if (BattleSystem.instance.AllyTeam.LucyAlly.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_MBoss2_1_2))
            {
                if(item.MyBasicSkill.buttonData != null)
                {
                    item.MyBasicSkill.buttonData.Counting = 0;
                }                
            }
            else
            {
                if (item.MyBasicSkill.buttonData != null)
                {
                    item.MyBasicSkill.buttonData.Counting = 9;
                }              
            }
        }
    }
    public void Turn()
    {
        bool number = false;
        foreach (var item in BattleSystem.instance.AllyList)
        {
            if (item.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_Mboss2_1_P2))
            {
                number = true;
                break;
            }
        }
        if (!number)
        {
            // If nobody carries the passed-around buff, one stack starts on AliveChars[0]. The
            // trailing arguments match the other Buff_B_Mboss2_1_P2 adds in these buffs.
            BattleSystem.instance.AllyTeam.AliveChars[0].BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_Mboss2_1_P2, BChar, false, 0, false, -1, false);            
        }
        foreach (var item in BattleSystem.instance.AllyList)
        {
            if (item.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_Mboss2_1_P2))
            {
                FirstBuff = item;
                break;
            }
        }
        // A new Skill_S_MBoss2_1_5 is added every player turn, whether or not the carrier changed.
        BChar.BattleInfo.AllyTeam.Add(Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_MBoss2_1_5, BattleSystem.instance.AllyTeam.LucyChar, BattleSystem.instance.AllyTeam), true);
        foreach (var item in BattleSystem.instance.EnemyList)
        {
            if(item.Info.KeyData == GameDataEditor.GDEItemKeys.Enemy_MBoss2_1_0)
            {
                // One surviving Enemy_MBoss2_1_0 is enough to skip the summon queue for this turn.
                return;
            }
        }
        BattleSystem.instance.EnemyQueue(GameDataEditor.GDEItemKeys.EnemyQueue_Queue_MBoss2_1_Summons);
    }
    public void TurnEndButtonEnemy()
    {
    }
    public void SkillUse(Skill SkillD, List<BattleChar> Targets)
    {
    }
    public void BattleStart(BattleSystem Ins)
    {
    }
}
