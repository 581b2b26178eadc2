/*
 * Skill extension that depends on Buff_B_TW_Blue_2_T being on the ally side. While any living ally
 * has that buff, the particle is shown, and on use the skill adds a Buff_B_TW_Red_3_T tag to
 * TargetBuff. The same scan runs in FixedUpdate for the display and in SkillUseSingle for the
 * effect.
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

public class S_TW_Red_7 : Skill_Extended
{
    public override void Init()
    {
        base.Init();
        // The particle of SkillExtended_Public_1_Ex is used for the on and off state.
        SkillParticleObject = new GameDataEditor.GDESkillExtendedData(GameDataEditor.GDEItemKeys.SkillExtended_Public_1_Ex).Particle;
    }


    public override void FixedUpdate()
    {
        base.FixedUpdate();

        bool A = false;

        // The scan stops at the first ally holding the buff.
        foreach(BattleChar ally in BattleSystem.instance.AllyTeam.AliveChars)
        {
            if(ally.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_TW_Blue_2_T))
            {
                A = true;
                break;
            }
        }

        if(A == true)
        {
            SkillParticleOn();
        }
        else
        {
            SkillParticleOff();
        }
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        // base.SkillUseSingle runs before the tag is added.
        base.SkillUseSingle(SkillD, Targets);

        bool A = false;

        foreach (BattleChar ally in BattleSystem.instance.AllyTeam.AliveChars)
        {
            if (ally.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_TW_Blue_2_T))
            {
                A = true;
                break;
            }
        }
        if (A == true)
        {
            BuffTag NewT = new BuffTag();
            NewT.BuffData = new GameDataEditor.GDEBuffData(GameDataEditor.GDEItemKeys.Buff_B_TW_Red_3_T);
            NewT.User = BChar;
            // Each qualifying use adds one more tag, and this method never clears TargetBuff.
            TargetBuff.Add(NewT);
        }
    }
}
