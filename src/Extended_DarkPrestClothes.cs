/*
 * Widens ally and all_other target types to all_onetarget. When the first target is an enemy, it
 * sets base damage to 130 percent of TargetHeal and pushes healing down by 99999 percent.
 */
using DarkTonic.MasterAudio;
using GameDataEditor;
using Map;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Extended_DarkPrestClothes : Skill_Extended
{
    public override void Init()
    {
        base.Init();
        if (MySkill.MySkill.Target.Key == GDEItemKeys.s_targettype_ally)
        {
            MySkill.MySkill.Target = new GDEs_targettypeData(GDEItemKeys.s_targettype_all_onetarget);
        }
        if (MySkill.MySkill.Target.Key == GDEItemKeys.s_targettype_all_other)
        {
            MySkill.MySkill.Target = new GDEs_targettypeData(GDEItemKeys.s_targettype_all_onetarget);
        }
    }
    public override void HandInit()
    {
        base.HandInit();
        SkillBasePlus.Target_BaseDMG = 0;
        PlusSkillPerStat.Heal = 0;
        IsDamage = true;
        // The preview shows the damage figure; for example, TargetHeal 20 gives 26.
        SkillBasePlusPreview.Target_BaseDMG = (int)(MySkill.TargetHeal * 1.3f);

    }
    public override void SkillUseSingleAfter(Skill SkillD, List<BattleChar> Targets)
    {
        // Every use first resets to no damage and no heal change, so an ally target clears an
        // earlier enemy setup.
        IsDamage = false;
        SkillBasePlus.Target_BaseDMG = 0;
        PlusSkillPerStat.Heal = 0;
        if (!Targets[0].Info.Ally)
        {
            IsDamage = true;
            SkillBasePlus.Target_BaseDMG = (int)(SkillD.TargetHeal * 1.3f);
            PlusSkillPerStat.Heal = -99999;
        }
    }
}
