/*
 * On use, queues one deck-reordering prompt per entry in AllyList. Each prompt lists every skill
 * in Skills_Deck and carries a countdown number, and Del moves the picked skill to index 0 of the
 * deck.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Compression;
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

public class S_TW_Blue_R1 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {

        for(int i = 0; i < BattleSystem.instance.AllyList.Count; i++)
        {
            // Count - i makes the numbers count down: with three allies, the queued prompts are
            // labelled 3, 2 and 1.
            BattleSystem.DelayInputAfter(Effect(BattleSystem.instance.AllyList.Count - i));
        }
        
    }

    public IEnumerator Effect(int Num)
    {
        List<Skill> skills = new List<Skill>();

        // The deck is copied when the coroutine runs, not when it is queued, so each prompt sees
        // the order left by earlier picks.
        for (int i = 0; i < BattleSystem.instance.AllyTeam.Skills_Deck.Count; i++)
        {
            skills.Add(BattleSystem.instance.AllyTeam.Skills_Deck[i]);
        }
        BattleSystem.DelayInput(BattleSystem.I_OtherSkillSelect(skills, Del, I2.Loc.ScriptLocalization.System_SkillSelect.TW_Blue_R1.Replace("&a", Num.ToString()), true, true, true));
        yield return null;
    }

    public void Del(SkillButton skillButton)
    {
        BattleSystem.instance.AllyTeam.Skills_Deck.Remove(skillButton.Myskill);
        // Remove followed by Insert(0) moves the skill rather than duplicating it. When several
        // picks are made in turn, the last pick ends at index 0.
        BattleSystem.instance.AllyTeam.Skills_Deck.Insert(0, skillButton.Myskill);
    }
}
