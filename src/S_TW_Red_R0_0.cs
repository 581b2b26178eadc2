/*
 * Skill extension that sets APChange to -8 while its skill is at index 0 of the ally hand and to 0
 * anywhere else. The value is recomputed on every tick, so moving the skill changes its cost.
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

public class S_TW_Red_R0_0 : Skill_Extended
{
    public override void FixedUpdate()
    {
        base.FixedUpdate();

        // The count check keeps the index 0 read valid when the hand is empty.
        if (BattleSystem.instance.AllyTeam.Skills.Count >= 1 && BattleSystem.instance.AllyTeam.Skills[0] == MySkill)
        {
            APChange = -8;
        }
        else
        {
            APChange = 0;
        }
    }
}
