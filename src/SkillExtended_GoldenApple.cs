/*
 * Consumable effects. Extended_GoldenApple heals, and each buff sets PlusStat values in Init,
 * including resistance tiers of 20, 30 and 40 for the immune potion, the greater immune potion and
 * the vaccine.
 */
using System.Collections.Generic;
using UnityEngine;

public class Extended_GoldenApple : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        // Heals only the first target, for 25, with BChar as the healer; Targets must not be
        // empty.
        Targets[0].Heal(BChar, 25, false, true);

    }

}

public class B_GoldenApple : Buff
{
    public override void Init()
    {
        base.Init();
        PlusStat.def = 10;
        PlusStat.hit = 10;
        PlusStat.cri = 10;
    }

}

public class B_AcidFlask : Buff
{
    public override void Init()
    {
        // Raises damage taken by 20 on the buffed character.
        PlusStat.DMGTaken = 20;
    }

}

public class B_ImmunePotion : Buff
{
    public override void Init()
    {
        PlusStat.RES_CC = 20;
        PlusStat.RES_DEBUFF = 20;
        PlusStat.RES_DOT = 20;

    }

}

public class B_GreatertImmunePotion : Buff
{
    public override void Init()
    {
        PlusStat.RES_CC = 30;
        PlusStat.RES_DEBUFF = 30;
        PlusStat.RES_DOT = 30;

    }
}

public class B_TheVaccine : Buff
{
    public override void Init()
    {
        PlusStat.RES_CC = 40;
        PlusStat.RES_DEBUFF = 40;
        PlusStat.RES_DOT = 40;

    }
}


public class B_SmokeGrande : Buff
{
    public override void Init()
    {
        // Lowers the buffed character's hit by 20.
        PlusStat.hit = -20;
    }

}
public class B_HolyWater : Buff
{
    public override void Init()
    {
        PlusStat.HEALTaken = 20;
    }

}
