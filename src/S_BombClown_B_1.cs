/*
 * Extension of the skill forced when a bomb card reaches the front of the hand. After use it waits
 * 0.2 s of real time, has the allies draw, and tops the bombs back up through
 * P_BombClown_0.BombAdd. Its hit hook plays the shared once-per-turn cheer, and a dummy kill plays
 * one of two kill sounds.
 */
using I2.Loc;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

public class S_BombClown_B_1 : Skill_Extended
{
    public S_BombClown_B_1 ()
    {

    }
    
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        BattleSystem.DelayInputAfter(Draw());
    }

    public IEnumerator Draw()
    {
        yield return new WaitForSecondsRealtime(0.2f);
        BattleSystem.instance.AllyTeam.Draw();
        P_BombClown_0.BombAdd();
    }

    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
        if (hit.HP <= 0 && BattleSystem.instance.GetBattleValue<BV_S2_BombClownBombNum>().CrowdSound == false)
        {
            MasterAudio.PlaySound("BombClown_1", 1, null, 0, null, null, false, false);
            BattleSystem.instance.GetBattleValue<BV_S2_BombClownBombNum>().CrowdSound = true;
        }
    }

    public override void SkillKillDummy(SkillParticle SP)
    {
        // RandomPer(100, 50) gives each of the two sounds a 50% chance.
        if (Misc.RandomPer(100, 50))
        {
            MasterAudio.PlaySound("BombClown_Kill1", 1, null, 0, null, null, false, false);
        }
        else
        {
            MasterAudio.PlaySound("BombClown_Kill0", 1, null, 0, null, null, false, false);
        }
    }
}
