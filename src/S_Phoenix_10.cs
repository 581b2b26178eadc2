/*
 * At battle start, if the owner's passive is P_Phoenix, adds Skill_S_Phoenix_10_0 and
 * Skill_S_Phoenix_10_1 to its choice list. Each copy of this skill adds one more pair, and each
 * copy also raises P_Phoenix's PlusHeal count.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;

public class S_Phoenix_10 : Skill_Extended, IP_BattleStart_Ones
{
    public S_Phoenix_10() : base() {}

    public void BattleStart(BattleSystem Ins)
    {
        if (BChar.Info.Passive is P_Phoenix)
        {
            (BChar.Info.Passive as P_Phoenix).ChoiceListBattle.Add(GDEItemKeys.Skill_S_Phoenix_10_0);
            (BChar.Info.Passive as P_Phoenix).ChoiceListBattle.Add(GDEItemKeys.Skill_S_Phoenix_10_1);
        }
    }
}
