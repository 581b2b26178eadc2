/*
 * On use, widens the target list to every enemy that shares the first target's taunt state, stores
 * the list, and offers a choice between two temporary skills. Choosing Skill_S_TW_Red_4_0 gives
 * each stored target Buff_B_TW_Red_3_T. Any other choice lists the last two skills of Skills_Deck,
 * and Del2 moves the picked one to index 0.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Net.Sockets;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.Video;
using UnityEngine.AI;
using UnityEngine.EventSystems;
using TMPro;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using UnityEngine.Rendering;
using UnityEngine.Rendering.PostProcessing;
using StoveSDK;
using StoveSDK.Callback;
using StoveSDK.Config;
using StoveSDK.Payment;
using StoveSDK.Payment.Request;
using StoveSDK.Payment.Response;
using StoveSDK.Transaction;
using StoveSDK.ProductFilter;

public class S_TW_Red_4 : Skill_Extended
{
    /// <summary>
    /// The list is kept as a field because Del runs after this method has returned. It is cleared
    /// at the start of each use.
    /// </summary>
    public List<BattleChar> SaveTargets = new List<BattleChar>();
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        SaveTargets.Clear();
        // Ally targets skip the expansion, and only the original list is stored.
        if (Targets[0] is BattleEnemy)
        {
            // Example: if enemies X and Y are taunting and Z is not, targeting X adds Y. Targeting
            // Z adds nothing, because no other enemy is non-taunting.
            if ((Targets[0] as BattleEnemy).istaunt)
            {
                foreach (BattleEnemy enemy in (BattleSystem.instance.EnemyList))
                {
                    if (enemy != Targets[0] && enemy.istaunt)
                    {
                        // Targets is modified in place and then passed to base.SkillUseSingle
                        // below.
                        Targets.Add(enemy);
                    }
                }
            }
            else
            {
                foreach (BattleEnemy enemy in (BattleSystem.instance.EnemyList))
                {
                    if (enemy != Targets[0] && enemy.istaunt == false)
                    {
                        Targets.Add(enemy);
                    }
                }
            }
        }

        // The list is copied after the expansion, so Del buffs the same set.
        SaveTargets.AddRange(Targets);

        List<Skill> List = new List<Skill>();
        List.Add(( Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_TW_Red_4_0, BChar, BChar.MyTeam)));
        List.Add(( Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_TW_Red_4_1, BChar, BChar.MyTeam)));

        // The choice is queued through DelayInput, and Del reads SaveTargets when it runs.
        BattleSystem.DelayInput(BattleSystem.I_OtherSkillSelect(List, Del, I2.Loc.ScriptLocalization.System_SkillSelect.EffectSelect, false, false, true));
        base.SkillUseSingle(SkillD, Targets);
    }

    void Del(SkillButton Mybutton)
    {
        // The pick is matched by KeyID, so every other pick takes the deck branch.
        if(Mybutton.Myskill.MySkill.KeyID == GameDataEditor.GDEItemKeys.Skill_S_TW_Red_4_0)
        {
            foreach (BattleChar i2 in SaveTargets)
            {
                i2.BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_TW_Red_3_T, BChar);
            }        
        }
        else
        {
            List<Skill> SkillList = new List<Skill>();
            // Reversing a copy leaves Skills_Deck as it is. The copy's first two items are the
            // deck's last two.
            List<Skill> ReverseDeck = new List<Skill>();
            ReverseDeck.AddRange(BattleSystem.instance.AllyTeam.Skills_Deck);
            ReverseDeck.Reverse();
            int Num = 0;
            for (int i = 0; i < ReverseDeck.Count; i++)
            {
                if (Num >= 2)
                {
                    break;
                }
                SkillList.Add(ReverseDeck[i]);
                Num++;
            }
            BattleSystem.DelayInput(BattleSystem.I_OtherSkillSelect(SkillList, Del2, I2.Loc.ScriptLocalization.System_SkillSelect.TW_Red_4, false, true, true));
        }
    }

    public void Del2(SkillButton Mybutton)
    {
        // This moves the picked skill to index 0 rather than copying it.
        BattleSystem.instance.AllyTeam.Skills_Deck.Remove(Mybutton.Myskill);
        BattleSystem.instance.AllyTeam.Skills_Deck.Insert(0, Mybutton.Myskill);
    }
}
