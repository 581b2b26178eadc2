/*
 * Skill extension that fires when this skill sits next to a Skill_S_TW_Blue_R0 in the ally hand.
 * After 0.2 real-time seconds, both skills are excepted and one temporary Skill_S_TW_Red_R0_0 is
 * added for each living ally. flag2 stops the check from firing again until Init or SkillUseHand
 * clears it.
 */
using System.Collections;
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

public class S_TW_Red_R0 : Skill_Extended
{
    /// <summary>
    /// This is set once the pairing is found, so the effect is queued once instead of on every
    /// tick.
    /// </summary>
    public bool flag2;

    public override void Init()
    {
        base.Init();
        flag2 = false;
    }

    public override void SkillUseHand()
    {
        base.SkillUseHand();
        flag2 = false;
    }

    public override void FixedUpdate()
    {
        if(flag2 == false)
        {
            bool Used = false;
            // The value -9 means not found. With myNum at -9, no index can equal myNum - 1 or
            // myNum + 1, so a skill that is not in hand never triggers.
            int myNum = -9;
            for(int i = 0; i < BattleSystem.instance.AllyTeam.Skills.Count; i++)
            {
                if(BattleSystem.instance.AllyTeam.Skills[i] == MySkill)
                {
                    myNum = i;
                }
            }
            int youNum = -9;
            for(int i = 0; i < BattleSystem.instance.AllyTeam.Skills.Count; i++)
            {
                if(BattleSystem.instance.AllyTeam.Skills[i].MySkill.KeyID == GameDataEditor.GDEItemKeys.Skill_S_TW_Blue_R0)
                {
                    // Example: this skill at index 2 matches a Blue_R0 at index 1 or 3, while at
                    // index 0 only index 1 is checked.
                    if(i == myNum - 1 || i == myNum + 1)
                    {
                        youNum = i;
                        Used = true;
                        break;
                    }
                }
            }

            if (Used)
            {
                flag2 = true;

                // Indices are passed rather than the skills, so Effect reads whatever sits at
                // those positions after the wait.
                BattleSystem.DelayInput(Effect(myNum, youNum));
            }
        }
    }

    public IEnumerator Effect(int Mynum, int Mynum2)
    {
        yield return new WaitForSecondsRealtime(0.2f);

        Skill Temp1 = BattleSystem.instance.AllyTeam.Skills[Mynum];
        Skill Temp2 = BattleSystem.instance.AllyTeam.Skills[Mynum2];

        // Both skills are read before either Except runs, so the second lookup is not shifted by
        // the first.
        Temp1.Except();
        Temp2.Except();

        foreach (BattleChar ally in BattleSystem.instance.AllyTeam.AliveChars)
        {
            // Each temporary skill takes that ally as its user, but all of them go into BChar's
            // team.
            BattleSystem.instance.AllyTeam.Add(Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_TW_Red_R0_0, ally, BChar.MyTeam),true);
        }
    }
}
