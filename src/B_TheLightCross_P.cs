using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Cross passive: mirrors hit damage back at the attacker, and when the cross dies each ally is
/// offered a pass skill.
/// </summary>
public class B_TheLightCross_P : Buff, IP_Dead, IP_DamageTake
{

    /// <summary>
    /// Declared through IP_DamageTake, so the system calls it on each hit. When it does run,
    /// the damage sent back is capped at the cross's current HP.
    /// </summary>
    public void DamageTake(BattleChar User, int Dmg, bool Cri, ref bool resist, bool NODEF = false, bool NOEFFECT = false)
    {
        if (Dmg >= 1 && User.Info.Ally != BChar.Info.Ally)
        {
            int DMG = Dmg;
            // E.g. a 30-damage hit on a cross with 12 HP sends back 12.
            if ( DMG >= BChar.HP)
            {
                DMG = BChar.HP;
            }
            User.Damage(BChar, DMG, false, true, false, 0, false, false);

        }

    }

    public void Dead()
    {
        List<Skill> temp = new List<Skill>();

        foreach (BattleAlly Ballt in BattleSystem.instance.AllyList)
        {
            // One choice per ally in AllyList, each owned by that ally.
            temp.Add(Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_S_TheLight_P_1, Ballt, Ballt.MyTeam));

        }

       BattleSystem.DelayInput( BattleSystem.I_OtherSkillSelect(temp,Del,I2.Loc.ScriptLocalization.System_SkillSelect.CreateSkill,false,true,true));

    }

    public void Del(SkillButton Mybutton)
    {
        // The chosen skill is added to the ally team with the same flag used elsewhere for added
        // skills.
        BattleSystem.instance.AllyTeam.Add(Mybutton.Myskill, true);
    }


}
