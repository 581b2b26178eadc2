/*
 * S_TW_Blue_5 targets a skill in hand and builds a temporary S_TW_Blue_5_0 skill that remembers
 * the targeted skill's owner. It then moves the targeted skill to index 0 of Skills_Deck and adds
 * the temporary skill to the hand. If the targeted skill costs 2 AP or more, the temporary skill
 * also carries a Buff_B_TW_Blue_2_T tag. S_TW_Blue_5_0 heals according to the remembered owner and
 * names that owner in its description.
 */
using System;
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

public class S_TW_Blue_5 : Skill_Extended
{
    public override void SkillTargetSingle(List<Skill> Targets)
    {
        base.SkillTargetSingle(Targets);

        Skill Temp = Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_TW_Blue_5_0, BChar, BChar.MyTeam);

        // Only the first targeted skill is read. A 1-AP skill yields a temporary skill without the
        // buff tag.
        if(Targets[0].AP >= 2)
        {
            BuffTag NewT = new BuffTag();
            NewT.BuffData = new GameDataEditor.GDEBuffData(GameDataEditor.GDEItemKeys.Buff_B_TW_Blue_2_T);
            NewT.User = BChar;
            (Temp.ExtendedFind("S_TW_Blue_5_0",false) as S_TW_Blue_5_0).TargetBuff.Add(NewT);
        }

        (Temp.ExtendedFind("S_TW_Blue_5_0", false) as S_TW_Blue_5_0).SelectedTarget = Targets[0].Master;

        // The skill moves from hand to deck only after its AP and owner have been read above.
        BattleSystem.instance.AllyTeam.Skills.Remove(Targets[0]);
        BattleSystem.instance.AllyTeam.Skills_Deck.Insert(0,Targets[0]);
        // Temp is built with BChar as its user, so its reg-based description and heals use this
        // caster's stats.
        BattleSystem.instance.AllyTeam.Add(Temp,true);
    }
}

public class S_TW_Blue_5_0 : Skill_Extended
{
    /// <summary>
    /// S_TW_Blue_5 sets this before the skill reaches the hand. The description and the heal both
    /// read it.
    /// </summary>
    public BattleChar SelectedTarget;

    public string GetCharname
    {
        get
        {
            // While no target is set, the getter returns a fixed placeholder text, so the
            // description can still be built.
            if(SelectedTarget == null)
            {
                return "없음";
            }

            return SelectedTarget.Info.Name;
        }
    }

    public override string DescExtended(string desc)
    {
        // Example: reg 20 gives &a = 18 and &b = 8. The heal calls below pass 90 and 40 as percents
        // of reg.
        return base.DescExtended(desc).Replace("&a", ((int)(BChar.GetStat.reg * 0.9f)).ToString()).Replace("&b", ((int)(BChar.GetStat.reg * 0.4f)).ToString()).Replace("&c", GetCharname);
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);

        // When the target is Lucy, every living ally is healed by 40% of reg instead of the target
        // being healed by 90%.
        if(SelectedTarget.IsLucy == false)
        {
            SelectedTarget.Heal(BChar, 90,0,0);
        }
        else
        {
            foreach(BattleChar ally in BattleSystem.instance.AllyTeam.AliveChars)
            {
                ally.Heal(BChar, 40, 0, 0);
            }

        }
    }
}
