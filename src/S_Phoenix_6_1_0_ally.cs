/*
 * On Init, lowers base damage by 67% of the skill's TargetDamage, truncated, so a TargetDamage of
 * 30 gives -20.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;

public class S_Phoenix_6_1_0_ally : Skill_Extended
{
    public S_Phoenix_6_1_0_ally() : base() {}
    public override void Init()
    {
        base.Init();
        this.SkillBasePlus.Target_BaseDMG = -(int)(this.MySkill.TargetDamage * 0.67f);
    }
}
