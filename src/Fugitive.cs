/*
 * Fugitive enemy behaviour: a dodge penalty per stack, a buff that hurts its bearer on each
 * non-basic skill use, a skill that kills its own user after it resolves, and an AI that switches
 * to Skills[2] at low health.
 */
using System.Collections;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using GameDataEditor;
using UnityEngine;


public class B_Fugitive_0 : Buff
{
    public override void Init()
    {
        base.Init();
        PlusStat.dod = -10 * StackNum;
    }
}

public class B_Fugitive_1 : Buff, IP_SkillUse_User
{
    public override void FixedUpdate()
    {
        base.FixedUpdate();
    }

    public override string DescExtended()
    {
        // Uses the same formula as Damage(): atk 15 halves to 7.5 and truncates to 7, so 2 stacks
        // show 14 and the text matches the damage dealt.
        string Result = base.DescExtended().Replace("&a", (((int)(Usestate_L.GetStat.atk * 0.5f)) * StackNum).ToString());
        return Result.Replace("&name", BChar.Info.Name);
    }

    public void SkillUse(Skill SkillD, System.Collections.Generic.List<BattleChar> Targets)
    {
        if (SkillD.BasicSkill == false)
        {
            // The damage is queued to run after the current action, with Usestate_L as its source.
            BattleSystem.DelayInputAfter(Damage());
        }

    }



    public IEnumerator Damage()
    {
        MasterAudio.PlaySound("SE_AcidEffect",1);
        BChar.Damage(Usestate_L, ((int)(Usestate_L.GetStat.atk * 0.5f)) * StackNum, false, true, true);
        yield return new WaitForSecondsRealtime(0.3f);
    }

}



public class SkillExtended_Fugitive_2 : Skill_Extended
{
    public override void SkillUseSingleAfter(Skill SkillD, List<BattleChar> Targets)
    {
        BChar.Dead();
        base.SkillUseSingleAfter(SkillD, Targets);
    }
}

public class AI_Fugitive : AI
{
    
    public override Skill SkillSelect(int ActionCount)
    {

        // When Misc.NumToPer gives 20 or less the AI always takes Skills[2]. Otherwise it picks
        // Skills[0] or Skills[1] at random.
        if ( Misc.NumToPer(BChar.GetStat.maxhp,BChar.HP) <= 20 )
        {
            return BChar.Skills[2];
        }
        
                return new List<Skill>()
                {
                    BChar.Skills[0],
                    BChar.Skills[1]
                }.Random();
    }
    
}
