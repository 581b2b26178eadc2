/*
 * Restores AP to the hit character's team, one for the basic potion and two for the greater one,
 * and lowers that character's Overload by one.
 */
using UnityEngine;
using I2.Loc;
using GameDataEditor;

public class Extended_ManaPotion : Skill_Extended
{
    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
        hit.MyTeam.AP++;
        hit.Overload--;
    }
}

public class Extended_GreaterManaPotion : Skill_Extended
{
    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
        hit.MyTeam.AP+=2;
        hit.Overload--;
    }
}
