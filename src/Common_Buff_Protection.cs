/*
 * Protection buff linking its holder BChar to a protector Usestate_L. Attacks that target BChar
 * but not Usestate_L are redirected to Usestate_L. On Awake, the buff destroys other copies of
 * itself that share the same Usestate_L and removes the buff from Usestate_L. On each tick it
 * copies Usestate_L's Strength and def into the holder's stat bonus, and it destroys itself once
 * Usestate_L is dead.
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

public class Common_Buff_Protection : Buff, IP_Awake, IP_TargetedAlly
{
    public void Awake()
    {
        // Every global character is scanned, so a newer application with the same protector
        // replaces the older one.
        foreach (BattleChar item in BChar.BattleInfo.GetGlobalChar())
        {
            if (item.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_Common_Protection) || item.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_Common_Protection))
            {
                // The != this check keeps the new copy. Only copies whose Usestate_L matches this
                // one are destroyed.
                if ((item.BuffReturn(GameDataEditor.GDEItemKeys.Buff_B_Common_Protection) != this) && (item.BuffReturn(GameDataEditor.GDEItemKeys.Buff_B_Common_Protection).Usestate_L == Usestate_L))
                {
                    item.BuffReturn(GameDataEditor.GDEItemKeys.Buff_B_Common_Protection).SelfDestroy();
                }

            }
        }
        // This removes the buff from Usestate_L itself, so the protector does not hold this
        // protection.
        if (Usestate_L.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_Common_Protection))
        {
            Usestate_L.BuffRemove(GameDataEditor.GDEItemKeys.Buff_B_Common_Protection);
        }
    }
    public override void FixedUpdate()
    {
        base.FixedUpdate();
        // A null Usestate_L skips both the death check and the stat copy.
        if (Usestate_L != null)
        {
            if (Usestate_L.IsDead)
            {
                SelfDestroy();
            }
            else
            {
                // These are overwritten on every tick, so the holder follows the protector's
                // current values rather than a snapshot.
                PlusStat.Strength = Usestate_L.GetStat.Strength;
                PlusStat.def = Usestate_L.GetStat.def;
            }
        }
    }

    public override string DescExtended()
    {
        return base.DescExtended().Replace("&a", Usestate_L.Info.Name);
    }
    public IEnumerator Targeted(BattleChar Attacker, List<BattleChar> SaveTargets, Skill skill)
    {
        bool A = false;
        //대상 스캔 if
        for (int i2 = 0; i2 < SaveTargets.Count; i2++)
        {
            // If Usestate_L is already among the targets, the list is left unchanged.
            if (SaveTargets[i2] == Usestate_L)
            {
                A = true;
                break;
            }
        }
        //안찾아지면 대상 스캔
        if (A == false)
        {
            for (int i = 0; i < SaveTargets.Count; i++)
            {
                if (SaveTargets[i] == BChar)
                {
                    // Only the first occurrence of BChar is replaced, in place, and the buff name
                    // is shown as floating text.
                    SaveTargets[i] = Usestate_L;
                    EffectView.TextOutSimple(BChar, BuffData.Name);
                    return null;
                }
            }
        }
        return null;
    }
}
