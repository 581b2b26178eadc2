/*
 * Each frame, checks the battle logs for a non-free skill the holder used this turn. If one
 * exists, the skill gets 100 crit and its particle shows; otherwise crit is 0 and the particle
 * hides.
 */
using UnityEngine;

public class Extended_Public_1 : Skill_Extended
{
    public override void Init()
    {
        base.Init();
        SkillParticleObject = new GameDataEditor.GDESkillExtendedData(GameDataEditor.GDEItemKeys.SkillExtended_Public_10_Ex).Particle;
    }

    public override void FixedUpdate()
    {
        foreach (BattleLog BATTLE in BattleSystem.instance.BattleLogs)
        {
            if (BATTLE.Turn == BattleSystem.instance.TurnNum && BATTLE.UsedSkill.FreeUse == false && BATTLE.WhoUse == BChar)
            {
        
                    MySkill.MySkill.Effect_Target.CRI = 100;
                SkillParticleOn();
                return;

            }
        }

        MySkill.MySkill.Effect_Target.CRI = 0;
        SkillParticleOff();

        return;

    }
}
