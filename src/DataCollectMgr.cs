/*
 * Sends an end-of-run analytics event through Unity Analytics. GameEnd returns at once in casual
 * mode. Otherwise it collects keys from the current save: party member keys, every member's skill
 * KeyIDs followed by Lucy's skills, non-null equipment item keys and non-null relic item keys.
 * Each list is joined with commas. The event records the win flag and, on a loss, the battle from
 * PlayData.BattleQueue, and it logs the value returned by Analytics.CustomEvent.
 */
using GameDataEditor;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

// Unity에서 Data를 모으기 위한 스크립트
public class DataCollectMgr : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// 게임 종료 시의 데이터를 측정합니다.
    /// </summary>
    /// <param name="Win">승리여부</param>
    public static void GameEnd(bool Win)
    {
        if (SaveManager.NowData.GameOptions.CasualMode == true)
            return;
        List<string> partystrings = new List<string>();
        List<string> skillstring = new List<string>();
        List<string> equipstrings = new List<string>();
        List<string> relicstrings = new List<string>();
        // Stays "NULL" on a win, so only losses record which battle ended the run.
        string battleName = "NULL";

        if (!Win)
            battleName = PlayData.BattleQueue;

        foreach (var party in PlayData.TSavedata.Party)
        {
            partystrings.Add(party.KeyData);
        }

        foreach (var party in PlayData.TSavedata.Party)
        {
            foreach (var skill in party.Skills)
            {
                skillstring.Add(skill.KeyID);
            }

            foreach (var equip in party.Equip)
            {
                if (equip != null)
                    equipstrings.Add(equip.itemkey);
            }
        }

        foreach (var intut in PlayData.TSavedata.LucySkills)
        {
            skillstring.Add(intut);
        }

        foreach (var relic in PlayData.TSavedata.Passive_Itembase)
        {
            if (relic != null)
                relicstrings.Add(relic.itemkey);
        }

        // The last entry packs six values into one comma-separated string, in the order given by
        // its key: stage, try count, difficulty, AP upgrade, draw upgrade and application version.
        Dictionary<string, object> customData = new Dictionary<string, object>() {
            {"Win", Win},
            {"PartyMember", String.Join(",", partystrings.ToArray())},
            {"Skills", String.Join(",", skillstring.ToArray())},
            {"Equips", String.Join(",", equipstrings.ToArray())},
            {"LoseBattle", battleName},
            {"Relics", String.Join(",", relicstrings.ToArray())},
            {"StageNum,Try,Difficulty,ManaUp,DrawUp,Version", PlayData.TSavedata.StageNum + "," +  SaveManager.NowData.TryNum + "," +
            SaveManager.NowData.GameOptions.Difficulty + "," + PlayData.TSavedata.SoulUpgrade.AP + "," +  PlayData.TSavedata.SoulUpgrade.SkillDraw + "," +  Application.version},
        };

        Debug.Log(Analytics.CustomEvent("GameEnd", customData));
    }
}
