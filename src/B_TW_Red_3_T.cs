/*
 * Stacking buff that damages its own holder, BChar, when other buffs are added. A
 * Buff_B_TW_Blue_2_T addition triggers 0.75 times Usestate_F's atk per stack, and a non-debuff
 * buff on an ally triggers 0.2 times atk per stack. Each hit runs as a delayed coroutine that
 * spawns an effect object and damages BChar. Max limits these reactions within each fixed tick,
 * because FixedUpdate resets it to zero.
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

public class B_TW_Red_3_T : Buff, IP_BuffAdd
{
    /// <summary>
    /// This counts reactions since the last FixedUpdate. Values 0 and 1 pass the check, so two
    /// reactions are allowed per tick.
    /// </summary>
    int Max;

    public override string DescExtended()
    {
        // &a truncates after multiplying by StackNum, while &b truncates before. With atk 13 and 3
        // stacks, &a = 7 (from 7.8) and &b = 27 (9 * 3).
        return base.DescExtended().Replace("&a", ((int)(Usestate_F.GetStat.atk * 0.2f * this.StackNum)).ToString()).Replace("&b", ((int)(Usestate_F.GetStat.atk * 0.75f) * StackNum).ToString());
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();
        Max = 0;
    }

    public void Buffadded(BattleChar BuffUser, BattleChar BuffTaker, Buff addedbuff)
    {
        // Max is incremented before the key check, so an addition that matches neither case still
        // uses up one of the two slots.
        if (Max <= 1)
        {
            Max++;
            if (addedbuff.BuffData.Key == GameDataEditor.GDEItemKeys.Buff_B_TW_Blue_2_T)
            {
                BattleSystem.DelayInput(Damage((int)(Usestate_F.GetStat.atk * 0.75f)*StackNum));
            }
            else if (BuffTaker.Info.Ally && addedbuff.BuffData.Debuff == false)
            {
                // The value is truncated before multiplying. With atk 13 and 2 stacks this deals
                // (int)2.6 * 2 = 4.
                BattleSystem.DelayInput(Damage((int)(Usestate_F.GetStat.atk * 0.2f)*StackNum));
            }
        }




    }

    public IEnumerator Damage(int damage)
    {
        // This waits 0.1 real-time seconds before the effect and the damage. The wait is not
        // scaled by Unity's timeScale.
        yield return new WaitForSecondsRealtime(0.1f);
        GameObject SP = UnityEngine.Object.Instantiate(new GameDataEditor.GDEGameobjectDatasData(GameDataEditor.GDEItemKeys.GameobjectDatas_TW_Red_SunfireEffect).Gameobject);
        SP.transform.position = BChar.GetTopPos();
        // The attacker passed is the battle's DummyChar, not the buff's user.
        BChar.Damage(BattleSystem.instance.DummyChar, damage, false, true, false);
    }

}
