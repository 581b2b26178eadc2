/*
 * Skill extension that overrides Terms to return false on every call, whatever the skill or battle
 * state. What a false Terms blocks is decided by the code in Skill_Extended and elsewhere that
 * consults it.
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

public class Extended_Disabled : Skill_Extended
{
    public override bool Terms()
    {
        return false;
    }
}
