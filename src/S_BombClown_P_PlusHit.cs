/*
 * Extension of the bomb hit fired by S_BombClown_P. Any kill plays one of two kill sounds at even
 * odds. A target left at 0 HP or below plays the crowd cheer, at most once per turn through the
 * shared CrowdSound flag.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class S_BombClown_P_PlusHit : Skill_Extended
{
    public S_BombClown_P_PlusHit()
    {

    }

    public override void SkillKill(SkillParticle SP)
    {
        base.SkillKill(SP);
        if (Misc.RandomPer(100,50))
        {
            MasterAudio.PlaySound("BombClown_Kill1", 1, null, 0, null, null, false, false);
        }
        else
        {
            MasterAudio.PlaySound("BombClown_Kill0", 1, null, 0, null, null, false, false);
        }
    }

    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
        if (hit.HP <= 0 && BattleSystem.instance.GetBattleValue<BV_S2_BombClownBombNum>().CrowdSound == false)
        {
            MasterAudio.PlaySound("BombClown_1", 1, null, 0, null, null, false, false);
            BattleSystem.instance.GetBattleValue<BV_S2_BombClownBombNum>().CrowdSound = true;
        }
    }
}
