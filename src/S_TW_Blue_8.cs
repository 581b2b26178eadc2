/*
 * Skill extension whose base damage equals the AP of the last other skill in hand times 0.75 of
 * BChar's reg. FixedUpdate keeps the preview value current on each tick, SkillUseSingle sets the
 * real value at use, and the description shows the per-AP amount.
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

public class S_TW_Blue_8 : Skill_Extended
{
    public override void Init()
    {
        base.Init();
        // The preview starts at zero, so it shows no bonus until FixedUpdate runs in battle.
        SkillBasePlusPreview.Target_BaseDMG = 0;
    }

    public override string DescExtended(string desc)
    {
        // With reg 21, &a is (int)15.75 = 15.
        return base.DescExtended(desc).Replace("&a", ((int)(BChar.GetStat.reg * 0.75)).ToString());
    }
    public override void FixedUpdate()
    {
        base.FixedUpdate();
        // Outside battle, the preview is left as it was.
        if (BattleSystem.instance != null)
        {
            SkillBasePlusPreview.Target_BaseDMG = 0;
            List<Skill> SkillList = new List<Skill>();
            SkillList.AddRange(BattleSystem.instance.AllyTeam.Skills);
            // The skill itself is excluded. If it is the only card in hand, the bonus stays 0.
            SkillList.Remove(MySkill);
            if (SkillList.Count != 0)
            {
                int AP = (SkillList[SkillList.Count - 1].AP);
                // Example: with a 3-AP last skill and reg 20, the damage is 3 * 15.0 = 45.
                SkillBasePlusPreview.Target_BaseDMG = (int)(AP * (BChar.GetStat.reg * 0.75));
            }
        }
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        List<Skill> SkillList = new List<Skill>();
        SkillList.AddRange(BattleSystem.instance.AllyTeam.Skills);
        // SkillD is removed here, rather than MySkill as in the preview. When nothing else is in
        // hand, SkillBasePlus is left untouched.
        SkillList.Remove(SkillD);
        if (SkillList.Count != 0)
        {
            int AP = (SkillList[SkillList.Count - 1].AP);
            SkillBasePlus.Target_BaseDMG = (int)(AP * (BChar.GetStat.reg * 0.75));
        }

    }

    void Del(SkillButton Myskill)
    {
        
    }
}
