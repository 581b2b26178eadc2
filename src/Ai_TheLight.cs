/*
 * Boss AI that normally picks a random skill from slots 1 to 3. The first time its HP falls to
 * half, it queues a line of text, casts a special skill aimed at the ally carrying the
 * TheLight_P_0 buff, and then gives up its next action.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Ai_TheLight : AI
{
    /// <summary>
    /// Set when the half-HP special fires, so it fires only once.
    /// </summary>
    public bool flag = false;
    /// <summary>
    /// Checked before the HP test, so the call right after the special returns null and clears it.
    /// </summary>
    public bool NowTurnZero;
    public override List<BattleChar> TargetSelect(Skill SelectedSkill)
    {
        if (SelectedSkill.MySkill.KeyID == GameDataEditor.GDEItemKeys.Skill_S_TheLight_4)
        {
            List<BattleChar> list = new List<BattleChar>();
            // Takes the first ally found with the buff; with none, default targeting is used.
            BattleAlly found = BattleSystem.instance.AllyList.Find((BattleAlly a) => a.BuffFind(GameDataEditor.GDEItemKeys.Buff_TheLight_P_0));
            if (found != null)
            {
                list.Add(found);
            }
            if (list.Count != 0)
            {
                return list;
            }
        }
        return base.TargetSelect(SelectedSkill);
    }

    public IEnumerator HalfHP()
    {
        yield return BattleText.InstBattleText_Co(BChar, new GameDataEditor.GDESpecialKeyData(GameDataEditor.GDEItemKeys.SpecialKey_SPK_TheLight_2).Name);
        yield break;
    }

    public override Skill SkillSelect(int ActionCount)
    {
        List<Skill> list = new List<Skill>();
        list.Add(BChar.Skills[1]);
        list.Add(BChar.Skills[2]);
        list.Add(BChar.Skills[3]);

        if(NowTurnZero == true)
        {
            NowTurnZero = false;
            return null;
        }

        // Example: max HP 400 at HP 200 is 50%, which triggers the special.
        if(Misc.NumToPer(BChar.GetStat.maxhp, BChar.HP) <= 50f && flag == false)
        {
            BattleSystem.DelayInput(HalfHP());
            NowTurnZero = true;
            flag = true;
            return Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_TheLight_4, BChar, BChar.MyTeam);
        }

        return SkillRandomSelect(list);
    }

}
