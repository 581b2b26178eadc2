/*
 * Buff that raises the holder's RES_CC by 10 per stack, recomputed in BuffStat before the base
 * call.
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

public class Common_Buff_CCRsis : Buff
{
    public override void Init()
    {
        base.Init();
    }

    public override void BuffStat()
    {
        // The value is assigned, not added. Three stacks give 30, and a lower StackNum lowers it
        // again on the next BuffStat.
        PlusStat.RES_CC = 10*StackNum;

        base.BuffStat();
    }
}
