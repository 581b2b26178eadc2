/*
 * The mark that the Reaper passive places on one ally skill, and that Skill_S_Boss_Reaper_0 aims
 * at. It shows its particle without a tooltip and subtracts 1 from APChange on each TurnUpdate.
 */
using UnityEngine;
public class SkillExtended_Reaper_Ex_0 : Skill_Extended
{
    public override void Init()
    {
        base.Init();
        SkillParticleNoTooltip = true;
        SkillParticleObject = new GameDataEditor.GDESkillExtendedData(GameDataEditor.GDEItemKeys.SkillExtended_Reaper_Ex_0).Particle;
    }
    public override void TurnUpdate()
    {
        base.TurnUpdate();
        APChange -= 1;
    }
    public override void FixedUpdate()
    {
        foreach (var item in BChar.MyTeam.Skills)
        {
            // The scan runs in list order, so the earliest marked skill keeps its mark and any
            // later duplicates destroy themselves. That leaves a single mark for the boss AI to
            // find.
            if(item.ExtendedFind("SkillExtended_Reaper_Ex_0", true) != null)
            {
                if(item == MySkill)
                {
                    return;
                }
                else
                {
                    SelfDestroy();
                    return;
                }
            }
        }
        base.FixedUpdate();
    }
}
