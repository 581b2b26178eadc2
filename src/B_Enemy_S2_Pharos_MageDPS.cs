/*
 * Buffs and a skill extension for the mage enemy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameDataEditor;
using DG.Tweening;

public class B_PharosDPS_T_0 : Buff
{
    public B_PharosDPS_T_0()
    {

    }

    /// <summary>
    /// Adds 3 hit. Adds 40 damage on difficulty 2 and 20 on any other setting.
    /// </summary>
    public override void Init()
    {
        base.Init();
        PlusStat.hit = 3;

        if (SaveManager.Difficalty == 2)
            PlusPerStat.Damage = 40;
        else
            PlusPerStat.Damage = 20;
    }
}

public class B_PharosDPS_T_1 : Buff
{
    public B_PharosDPS_T_1()
    {

    }

    public override void Init()
    {
        base.Init();
        // Defence falls by 10 per stack, for example -30 at 3 stacks. The value is read from
        // StackNum when Init runs.
        PlusStat.def = -10 * StackNum;
    }
}

/// <summary>
/// The skill first targets the ally with the lowest HP. After its first hit, it fires once more at
/// the highest-HP ally half a real-time second later. The preview marks both targets.
/// </summary>
public class Extended_PharosDPS_T_2 : Skill_Extended, IP_TargetAI, IP_TargetAIPreview
{
    public Extended_PharosDPS_T_2()
    {

    }

    /// <summary>
    /// Set by the first hit of a use and cleared in SkillUseSingle. This limits each use to one
    /// follow-up, and the follow-up's own hit does not start another.
    /// </summary>
    private bool flag;

    public IEnumerator Attack()
    {
        yield return new WaitForSecondsRealtime(0.5f);

        BChar.ParticleOut(MySkill, BattleSystem.instance.AllyTeam.FindChar_HighHP());
    }

    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
        if (!flag)
        {
            BattleSystem.instance.StartCoroutine(Attack());
            flag = true;
        }
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        flag = false;
    }

    public List<BattleChar> TargetAI(BattleEnemy MyBchar)
    {
        return new List<BattleChar>() { BattleSystem.instance.AllyTeam.FindChar_LowHP() };
    }

    public void TargetAIPreview(BattleEnemy MyBchar)
    {
        TargetSelects.MultyTarget(new List<BattleChar> { BattleSystem.instance.AllyTeam.FindChar_LowHP(), BattleSystem.instance.AllyTeam.FindChar_HighHP() });
    }

    public override void TurnUpdate()
    {
        base.TurnUpdate();
    }
}
