/*
 * On use, the skill replaces its single target with that target's neighbours and then offers a
 * choice between two temporary skills. Enemy neighbours come from EnemyPosNum and do not wrap;
 * ally neighbours come from AliveChars. The original target is kept in savetarget for Del.
 * Choosing Skill_S_TW_Blue_7_0 gives savetarget Buff_B_TW_Blue_2_T. Any other choice opens a
 * second prompt listing the last two skills of Skills_Deck, and Del2 moves the picked one to index
 * 0.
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

public class S_TW_Blue_7 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        // The target is saved before Targets is rewritten below, because Del runs later and needs
        // the original target.
        savetarget = Targets[0];

        if (!Targets[0].Info.Ally)
        {
            // With only one enemy, the target list is kept as it is.
            if (BattleSystem.instance.EnemyList.Count == 1)
            {
                //無
            }
            else
            {
                int Num;
                // EnemyPosNum returns the ordered enemies and puts the target's index in Num. With
                // five enemies and Num 2, the new targets are B[1] and B[3].
                List<BattleEnemy> B = (Targets[0] as BattleEnemy).EnemyPosNum(out Num);
                List<BattleChar> C = new List<BattleChar>();
                if (Num != 0)
                {
                    C.Add(B[Num - 1]);
                }
                if (B.Count > Num+1)
                {
                    C.Add(B[Num + 1]);
                }
                // A target with no neighbour on either side is kept as the only target.
                if (C.Count != 0)
                {
                    Targets.Clear();
                    Targets.AddRange(C);
                }
            }
        }
        else
        {
            // With one living ally there is no neighbour, so the target stays.
            if (BattleSystem.instance.AllyTeam.AliveChars.Count == 1)
            {
                //無
            }
            else
            {
                int Num = 0;
                // Num starts at 0, so a target that is not in AliveChars is treated as the first
                // ally.
                for(int i = 0; i < BattleSystem.instance.AllyTeam.AliveChars.Count; i++)
                {
                    if (BattleSystem.instance.AllyTeam.AliveChars[i] == Targets[0])
                    {
                        Num = i;
                    }
                }
                List<BattleChar> A = BattleSystem.instance.AllyTeam.AliveChars;
                List<BattleChar> C = new List<BattleChar>();
                // Ally neighbours wrap around both ends. The index and the neighbours both come
                // from AliveChars.
                if (Num != 0)
                {
                    C.Add(A[Num - 1]);
                }
                else
                {
                    C.Add(A[BattleSystem.instance.AllyTeam.AliveChars.Count -1]);
                }
                // With three allies and Num 2, the neighbours are A[1] and A[0]. With two allies,
                // the same ally is added twice.
                if (A.Count > Num + 1)
                {
                    C.Add(A[Num + 1]);
                }
                else
                {
                    C.Add(A[0]);
                }

                if (C.Count != 0)
                {
                    Targets.Clear();
                    Targets.AddRange(C);
                }
            }
        }

        List<Skill> List = new List<Skill>();
        List.Add(Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_TW_Blue_7_0, BChar, BChar.MyTeam));
        List.Add(Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_TW_Blue_7_1, BChar, BChar.MyTeam));

        // The choice opens through DelayInput, so Del runs after this method returns. That is why
        // savetarget is a field.
        BattleSystem.DelayInput(BattleSystem.I_OtherSkillSelect(List, Del, I2.Loc.ScriptLocalization.System_SkillSelect.EffectSelect, false, false, true));
        base.SkillUseSingle(SkillD, Targets);
    }

    BattleChar savetarget;

    void Del(SkillButton Mybutton)
    {
        // The pick is matched by KeyID, so any skill other than Skill_S_TW_Blue_7_0 takes the deck
        // branch.
        if (Mybutton.Myskill.MySkill.KeyID == GameDataEditor.GDEItemKeys.Skill_S_TW_Blue_7_0)
        {
            savetarget.BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_TW_Blue_2_T, BChar);
        }
        else
        {
            List<Skill> SkillList = new List<Skill>();
            // Reversing a copy leaves Skills_Deck unchanged. The copy's first two entries are the
            // deck's last two, or fewer if the deck is shorter.
            List<Skill> ReverseDeck = new List<Skill>();
            ReverseDeck.AddRange(BattleSystem.instance.AllyTeam.Skills_Deck);
            ReverseDeck.Reverse();
            int Num = 0;
            for(int i = 0; i < ReverseDeck.Count; i++)
            {
                if(Num >= 2)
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
        // Remove followed by Insert(0) moves the picked skill to the front instead of duplicating
        // it.
        BattleSystem.instance.AllyTeam.Skills_Deck.Remove(Mybutton.Myskill);
        BattleSystem.instance.AllyTeam.Skills_Deck.Insert(0,Mybutton.Myskill);
    }

}
