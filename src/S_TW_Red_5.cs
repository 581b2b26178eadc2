/*
 * Skill extension that decides the skill's crit bonus at use: 100 when any of the first three
 * Skills_Deck entries costs 3 AP or more, otherwise 0. Each AttackEffectSingle call also opens a
 * view of those first three deck skills.
 */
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

public class S_TW_Red_5 : Skill_Extended
{
    public override void Init()
    {
        base.Init();
        // The skill starts with no crit bonus until SkillUseSingle decides.
        PlusSkillStat.cri = 0;
    }
    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
        // A view is queued on every call to AttackEffectSingle.
        List<Skill> SkillList = new List<Skill>();

        for (int i = 0; i < BattleSystem.instance.AllyTeam.Skills_Deck.Count; i++)
        {
            if (i >= 3)
            {
                break;
            }
            SkillList.Add(BattleSystem.instance.AllyTeam.Skills_Deck[i]);
        }

        // Del has an empty body, so a pick in this view changes nothing.
        BattleSystem.DelayInput(BattleSystem.I_OtherSkillSelect(SkillList, Del, I2.Loc.ScriptLocalization.System_SkillSelect.Next3Skillview, true, true, true));
    }

    void Del(SkillButton Mybutton)
    {
     
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        bool used = false;
        List<Skill> SkillList = new List<Skill>();

        // Only indices 0 to 2 are checked. An empty deck gives a bonus of 0.
        for (int i = 0; i < BattleSystem.instance.AllyTeam.Skills_Deck.Count; i++)
        {
            if (i >= 3)
            {
                break;
            }
            // Example: deck AP values 1, 4, 2 give cri 100, and 1, 2, 2 give 0. A 3-AP skill at
            // index 3 does not count.
            if (BattleSystem.instance.AllyTeam.Skills_Deck[i].AP >= 3)
            {
                used = true;
            }
        }

        if (used)
        {
            PlusSkillStat.cri = 100;
        }
        else
        {
            PlusSkillStat.cri = 0;

        }
    }
}
