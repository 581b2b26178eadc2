/*
 * On each hit, a Misc.RandomPer(100, 90) roll plays the Clap sound and sets a non-boss target's HP
 * straight to 0.
 */
using GameDataEditor;
using UnityEngine;
using DarkTonic.MasterAudio;

public class Extended_Execution : Skill_Extended
{
    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
        if (Misc.RandomPer(100, 90))
        {
            MasterAudio.PlaySound("Clap");
            BattleEnemy BE = hit as BattleEnemy;
            if (!BE.Boss)
            {
                hit.HP = 0;
            }
        }
    }
}
