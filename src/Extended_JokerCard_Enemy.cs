/*
 * Just before the joker effect's particle fires, its base damage is set from the first target's
 * buffs. Each kind the target carries adds 15: crowd-control, debuff, damage-over-time. A target
 * with two kinds takes a base of 30, and one with all three takes 45. On a kill, one of two laugh
 * sounds plays at even odds.
 */
using System.Collections.Generic;

using DarkTonic.MasterAudio;

public class Extended_JokerCard_Enemy : Skill_Extended, IP_ParticleOut_Before
{

    private int Dmg;

    public override void SkillKill(SkillParticle SP)
    {
        if (Misc.RandomPer(100, 50))
        {
            MasterAudio.PlaySound("Laugh_02");
        }
        else
        {
            MasterAudio.PlaySound("Laugh_04");
        }
    }

    public void ParticleOut_Before(Skill SkillD, List<BattleChar> Targets)
    {
        // The total is reset on every call, so a value from an earlier target never carries over.
        this.Dmg = 0;
        if (Targets[0].GetBuffs(BattleChar.GETBUFFTYPE.CC, false, false).Count != 0)
        {
            this.Dmg += 15;
        }
        if (Targets[0].GetBuffs(BattleChar.GETBUFFTYPE.DEBUFF, false, false).Count != 0)
        {
            this.Dmg += 15;
        }
        if (Targets[0].GetBuffs(BattleChar.GETBUFFTYPE.DOT, false, false).Count != 0)
        {
            this.Dmg += 15;
        }
        SkillBasePlus.Target_BaseDMG = this.Dmg;
        // With no such buff the total stays 0 and IsDamage is not turned on.
        if (this.Dmg != 0)
        {
            base.IsDamage = true;
        }
    }

}
