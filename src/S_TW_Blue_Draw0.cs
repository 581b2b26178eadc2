/*
 * Skill extension that draws two skills on use. Its description names the skill at index 2 of
 * Skills_Deck, or shows a localized placeholder when no battle is running or the deck holds fewer
 * than three skills.
 */
using System;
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

public class S_TW_Blue_Draw0 : Skill_Extended
{
    public override string DescExtended(string desc)
    {
        // The null check lets the description build outside battle, and the count check keeps the
        // index 2 read in range.
        if (BattleSystem.instance != null && BattleSystem.instance.AllyTeam.Skills_Deck.Count >= 3)
        {
            // The name is wrapped in bold rich-text tags.
            return base.DescExtended(desc).Replace("&a", "<b>" + BattleSystem.instance.AllyTeam.Skills_Deck[2].MySkill.Name + "</b>");
        }
        else
        {
            return base.DescExtended(desc).Replace("&a",I2.Loc.ScriptLocalization.CharText_TW_Blue.Draw_Null);
        }
    }

    public override void Init()
    {
        base.Init();
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();

    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        BattleSystem.instance.AllyTeam.Draw(2);
    }
}
