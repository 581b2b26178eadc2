/*
 * On use, damages each living enemy that has Buff_B_TW_Red_3_T and heals each living ally that has
 * Buff_B_TW_Blue_2_T, each by half of the skill's TargetHeal. Both groups are collected first and
 * only then acted on.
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

public class S_TW_Blue_6 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        // This is integer division: a TargetHeal of 25 gives 12, and a TargetHeal of 1 gives 0.
        int damage = MySkill.TargetHeal / 2;

        // Collecting first keeps the loops below from iterating AliveChars while Damage and Heal
        // run.
        List<BattleChar> TempRed = new List<BattleChar>();
        List<BattleChar> TempBlue = new List<BattleChar>();

        foreach (BattleChar enemy in BattleSystem.instance.EnemyTeam.AliveChars)
        {
            if (enemy.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_TW_Red_3_T))
            {
                TempRed.Add(enemy);
            }
        }
        foreach (BattleChar ally in BattleSystem.instance.AllyTeam.AliveChars)
        {
            if (ally.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_TW_Blue_2_T))
            {
                TempBlue.Add(ally);
            }
        }

        foreach (BattleChar enemy in TempRed)
        {
            enemy.Damage(BChar, damage);
        }

        foreach (BattleChar ally in TempBlue)
        {
            ally.Heal(BChar, damage);
        }

    }
}
