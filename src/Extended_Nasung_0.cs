/*
 * Every hit of the extended skill makes a separate 500-point Damage call on the struck character,
 * with the user as source.
 */
using GameDataEditor;

public class Extended_Nasung_0 : Skill_Extended
{
    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
        hit.Damage(BChar, 500, true, false, false);
    }
}
