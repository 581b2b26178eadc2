/*
 * Counterattack buff: when the holder is hit or dodges, it queues a counter against the user of
 * the incoming skill. On Awake it queues a 0.5-second wait and then a taunt line, chosen by which
 * boss half holds the buff.
 */
using I2.Loc;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//적 마지막 보스 첫 페이지 - 릴라
public class B_S2_MainBoss_1_0 : Buff, IP_Hit, IP_Dodge, IP_Awake
{
    public B_S2_MainBoss_1_0() : base()
    {
    }

    public void Dodge(BattleChar Char, SkillParticle SP)
    {
        Counter(SP);
    }

    public void Hit(SkillParticle SP, int Dmg, bool Cri)
    {
        Counter(SP);
    }

    public void Counter(SkillParticle SP)
    {
        // Only first strikes of skills that allow counters trigger this. The counter is itself
        // flagged PlusHit, so when it reaches this check it starts no further counter.
        if (!SP.SkillData.PlusHit&&SP.SkillData.CounterEnable)
        {
            CastingSkill cs = new CastingSkill();
            cs.skill = Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_S2_Mainboss_1_0, BChar, BChar.MyTeam);
            cs.Target = SP.UseStatus;
            cs.Usestate = BChar;
            cs.skill.PlusHit = true;
            BattleSystem.DelayInput(BattleSystem.instance.EnemyCounterAttack(cs));
        }
    }

    public IEnumerator Wait()
    {
        yield return new WaitForSeconds(0.5f);
    }

    public void Awake()
    {
        // Queued ahead of the text, so the line appears after the pause.
        BattleSystem.DelayInput(Wait());
        if (BChar.Info.KeyData== GameDataEditor.GDEItemKeys.Enemy_S2_MainBoss_1_0)
        {
            BattleSystem.DelayInput(BattleText.InstBattleText_Co(BChar, ScriptLocalization.CharText_Enemy_LubySp.Counter_L, true, 0, 0f));
        }
        else
        {
            BattleSystem.DelayInput(BattleText.InstBattleText_Co(BChar, ScriptLocalization.CharText_Enemy_LubySp.Counter_Sp, true, 0, 0f));
        }
    }
}
