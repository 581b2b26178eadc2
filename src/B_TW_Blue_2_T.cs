/*
 * Barrier buff whose shield is capped at 1.75 times the reg stat of Usestate_F and grows by 0.35
 * times that stat whenever a debuff lands on a non-ally. The description fills &b and &a with
 * those same two amounts. Adding Buff_B_TW_Red_3_T to a non-ally also sets a crit-damage stat
 * change on this buff.
 */
using System;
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

public class B_TW_Blue_2_T : Buff, IP_BuffAdd
{
    public override string DescExtended()
    {
        return base.DescExtended().Replace("&b", ((int)(Usestate_F.GetStat.reg * 1.75f)).ToString()).Replace("&a", ((int)(Usestate_F.GetStat.reg * 0.35f)).ToString());
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();
        // The cap is applied on each fixed tick, but only while the buff is still live.
        if(DestroyBuff == false)
        {
            // This clamps rather than rejects. With reg 20 the cap is 35, so a BarrierHP of 42
            // drops to 35 on the next tick. The int cast truncates toward zero.
            if (BarrierHP >= Usestate_F.GetStat.reg * 1.75f)
            {
                BarrierHP = (int)(Usestate_F.GetStat.reg * 1.75f);
            }
        }
    }

    public void Buffadded(BattleChar BuffUser, BattleChar BuffTaker, Buff addedbuff)
    {
        // Only additions to a non-ally count. With reg 20, each such debuff adds 7 barrier, which
        // FixedUpdate later trims back to the cap.
        if (!BuffTaker.Info.Ally)
        {
            if (addedbuff.BuffData.Debuff == true)
                BarrierHP += (int)(Usestate_F.GetStat.reg * 0.35f);

            if(addedbuff.BuffData.Key == GameDataEditor.GDEItemKeys.Buff_B_TW_Red_3_T)
                PlusStat.CRIGetDMG = -35;

        }
    }
}
