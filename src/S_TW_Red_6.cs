/*
 * Skill extension whose base damage is the AP of the first other skill in hand times half of
 * BChar's atk, and the preview tracks this on each tick. On use, that first other skill is removed
 * from the hand and added back through AllyTeam.Add after ActAfter.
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

public class S_TW_Red_6 : Skill_Extended
{
    public override void Init()
    {
        base.Init();

    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();
        if (BattleSystem.instance != null)
        {
            // The preview is reset to 0 first, so a hand with no other skill shows no bonus.
            SkillBasePlusPreview.Target_BaseDMG = 0;
            List<Skill> SkillList = new List<Skill>();
            SkillList.AddRange(BattleSystem.instance.AllyTeam.Skills);
            SkillList.Remove(MySkill);
            if (SkillList.Count != 0)
            {
                // Index 0 is the first other skill. With 2 AP and atk 15, the damage is (int)(2 *
                // 7.5) = 15.
                int AP = (SkillList[0].AP);
                SkillBasePlusPreview.Target_BaseDMG = (int)(AP * (BChar.GetStat.atk * 0.5f));
            }
        }
    }

    public override string DescExtended(string desc)
    {
        // This shows the per-AP amount; atk 15 gives 7.
        return base.DescExtended(desc).Replace("&a", ((int)(BChar.GetStat.atk * 0.5f)).ToString());
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        List<Skill> SkillList = new List<Skill>();
        SkillList.AddRange(BattleSystem.instance.AllyTeam.Skills);
        // MySkill is excluded, so the skill never measures its own AP.
        SkillList.Remove(MySkill);
        if (SkillList.Count != 0)
        {
            int AP = (SkillList[0].AP);
            SkillBasePlus.Target_BaseDMG = (int)(AP * (BChar.GetStat.atk * 0.5f));
            Skill Temp = SkillList[0];
            // The skill is captured now, and Insert removes it and re-adds it later.
            BattleSystem.DelayInput(Insert(Temp));
        }

    }

    public IEnumerator Insert(Skill Temp)
    {
        // Remove returns false when the skill has already left the hand, and then nothing is
        // re-added.
        if(BattleSystem.instance.AllyTeam.Skills.Remove(Temp))
        {
            // The skill is added back only after ActAfter completes.
            yield return BattleSystem.instance.ActAfter();
            BattleSystem.instance.AllyTeam.Add(Temp, true);
        }  
    }
}
