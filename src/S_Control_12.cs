/*
 * After use, offers a choice between two follow-ups on the same target. One is a barrier buff
 * holding 70% of the user's max HP. The other clears the target's Overload and one random CC buff.
 */
using System.Collections.Generic;
using  GameDataEditor;
using UnityEngine;
using System;
using I2.Loc;
using DarkTonic.MasterAudio;

public class S_Control_12 : Skill_Extended
{
    /// <summary>
    /// The target is kept from use until Del runs, because the choice resolves later through
    /// EffectDelays.
    /// </summary>
    public BattleChar TargetTemp;
    public override string DescExtended(string desc)
    {
        return base.DescExtended(desc).Replace("&a", ((int)(BChar.GetStat.maxhp*0.7f)).ToString());
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        TargetTemp = Targets[0];
        List<Skill> skills = new List<Skill>();
        skills.Add(Skill.TempSkill(GDEItemKeys.Skill_S_Control_12_0, MySkill.Master, MySkill.Master.MyTeam));
        skills.Add(Skill.TempSkill(GDEItemKeys.Skill_S_Control_12_1, MySkill.Master, MySkill.Master.MyTeam));

        BattleSystem.instance.EffectDelays.Enqueue(BattleSystem.I_OtherSkillSelect(skills, Del, ScriptLocalization.System_SkillSelect.EffectSelect, false, false, true));
    }

    public void Del(SkillButton Mybutton)
    {
        if (Mybutton.Myskill.MySkill.KeyID == GDEItemKeys.Skill_S_Control_12_0)
        {
            // The barrier is 70% of the user's max HP, truncated, e.g. max HP 40 adds 28.
            TargetTemp.BuffAdd(GDEItemKeys.Buff_B_Control_12_0_T, BChar, false, 0, false, -1, false).BarrierHP += (int)(BChar.GetStat.maxhp*0.7f);
        }
        if (Mybutton.Myskill.MySkill.KeyID == GDEItemKeys.Skill_S_Control_12_1)
        {
            TargetTemp.Overload = 0;
            List<Buff> RemoveBuffs = TargetTemp.GetBuffs(BattleChar.GETBUFFTYPE.CC, true, false);
            if (RemoveBuffs.Count != 0)
            {
                RemoveBuffs.Random().SelfDestroy();
            }
        }
    }
}
