/*
 * Skill extension that adds 2 to the skill's APChange on Init. When the skill is used, the
 * extension removes itself and queues a clone of the skill to be cast again through
 * SkillRandomUseIenum.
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

public class S_TW_Blue_3_Ex : Skill_Extended
{
    public override void Init()
    {
        base.Init();
        APChange += 2;
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        // The extension is removed before CloneSkill is called, so the copy is taken after
        // SelfDestroy has run. DelayInputAfter queues the recast instead of running it
        // immediately.
        SelfDestroy();
        BattleSystem.DelayInputAfter(BattleSystem.instance.SkillRandomUseIenum(SkillD.Master, SkillD.CloneSkill(false,SkillD.Master), false, false, false));

    }
}
