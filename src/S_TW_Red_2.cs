/*
 * On use, shows up to the first three skills of Skills_Deck and attaches a
 * SkillExtended_TW_Red_2_Ex extension to the one picked.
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

public class S_TW_Red_2 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        List<Skill> SkillList = new List<Skill>();
        int Num = 0;
        // Num tracks i, so this takes deck indices 0 to 2. A deck of one or two skills gives that
        // many.
        for(int i = 0; i < BattleSystem.instance.AllyTeam.Skills_Deck.Count; i++)
        {
            if (Num >= 3)
            {
                break;
            }
            SkillList.Add(BattleSystem.instance.AllyTeam.Skills_Deck[i]);
            Num++;
        }
        BattleSystem.DelayInput(BattleSystem.I_OtherSkillSelect(SkillList, Del, I2.Loc.ScriptLocalization.System_SkillSelect.TW_Red_0, false, true, true));

    }

    void Del(SkillButton Mybutton)
    {
        // DataToExtended builds a new extension from data for each pick, and ExtendedAdd_Battle
        // attaches it to the chosen skill.
        Mybutton.Myskill.ExtendedAdd_Battle(Skill_Extended.DataToExtended(GameDataEditor.GDEItemKeys.SkillExtended_TW_Red_2_Ex));

    }
}
