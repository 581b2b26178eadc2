/*
 * Skill extension that scans the battle log on each tick. Once allies have made at least two
 * non-free skill uses this turn, it adds a Buff_B_TW_Blue_2_T tag to TargetBuff and turns the
 * particle on. When the count falls below two, as it does once TurnNum moves past those logs, the
 * tag is cleared and the particle is turned off.
 */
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

public class S_TW_Blue_4 : Skill_Extended
{
    public override void Init()
    {
        base.Init();
        // The particle of SkillExtended_Public_1_Ex is used for the on and off calls below.
        SkillParticleObject = new GameDataEditor.GDESkillExtendedData(GameDataEditor.GDEItemKeys.SkillExtended_Public_1_Ex).Particle;
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();
        int A = 0;

        foreach(BattleLog log in BattleSystem.instance.BattleLogs)
        {
            if(log.Turn == BattleSystem.instance.TurnNum && log.WhoUse.Info.Ally && log.UsedSkill.FreeUse == false)
            {
                A++;
            }
            // Scanning stops at two, because only reaching the threshold matters.
            if (A >= 2)
                break;
        }

        // The TargetBuff.Count checks make each branch run once per change of state, so the tag is
        // never added twice.
        if(A >= 2 && TargetBuff.Count == 0)
        {
            BuffTag NewT = new BuffTag();
            NewT.User = BChar;
            NewT.BuffData = new GameDataEditor.GDEBuffData(GameDataEditor.GDEItemKeys.Buff_B_TW_Blue_2_T);
            TargetBuff.Add(NewT);
            SkillParticleOn();
        }
        else if (A < 2 && TargetBuff.Count != 0)
        {
            TargetBuff.Clear();
            SkillParticleOff();
        }
    }
}
