/*
 * Debuff that damages its holder each time they use a non-basic skill. The damage comes from the
 * buff's user and equals half that user's attack, rounded down, times the stack count. The same
 * number fills "&a" in the description.
 */
using I2.Loc;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//적 마지막 보스 첫 페이지 - 토마스
public class P_S2_MainBoss_1_LeftDebuff : Buff, IP_SkillUse_User
{
    public P_S2_MainBoss_1_LeftDebuff() : base()
    {
    }

    public override string DescExtended()
    {
        // Example: attack 25 and 3 stacks gives 25/2 = 12, then 12 × 3 = 36.
        string result = base.DescExtended().Replace("&a", (((int)(Usestate_L.GetStat.atk/2)) * StackNum).ToString());
        return result.Replace("&name", BChar.Info.Name);
    }


    public override void BuffStat()
    {
        base.BuffStat();
    }

    public void SkillUse(Skill SkillD, List<BattleChar> Targets)
    {
        if (!SkillD.BasicSkill)
        {
            // Queued with DelayInputAfter rather than applied inside SkillUse.
            BattleSystem.DelayInputAfter(this.Damage());
        }
    }

    public IEnumerator Damage()
    {
        DarkTonic.MasterAudio.MasterAudio.PlaySound("SE_AcidEffect");
        BChar.Damage(Usestate_L, (((int)(Usestate_L.GetStat.atk / 2)) * StackNum), false, true);
        yield return new WaitForSecondsRealtime(0.3f);
    }
}
