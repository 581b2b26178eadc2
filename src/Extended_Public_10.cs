/*
 * Each frame, looks for any damaging skill logged this turn that targeted the holder. If one
 * exists, this skill's crit chance becomes 100 and its particle shows; otherwise crit is 0 and the
 * particle hides.
 */
using UnityEngine;

public class Extended_Public_10 : Skill_Extended
{
    public override void Init()
    {
        base.Init();
        SkillParticleObject = new GameDataEditor.GDESkillExtendedData(GameDataEditor.GDEItemKeys.SkillExtended_Public_10_Ex).Particle;
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate(); 

        foreach (BattleLog BATTLE in BattleSystem.instance.BattleLogs)
        {
            if (BATTLE.Turn == BattleSystem.instance.TurnNum && BATTLE.UsedSkill.IsDamage)
            {
                foreach (BattleChar Ballt in BATTLE.Targets)
                {
                    if (Ballt == BChar)
                    {
                        MySkill.MySkill.Effect_Target.CRI = 100;
                        SkillParticleOn();
                        return;
                    }
                }

            }
        }

        // Reached only when no log matches, so the bonus falls away once a new turn begins.
        MySkill.MySkill.Effect_Target.CRI = 0;
        SkillParticleOff();

        return;

    }
}
