/*
 * Sets the skill's extra damage and heal percentages from its own DMG_Per and HEAL_Per through
 * Misc.PerToNum with 30.
 */
using GameDataEditor;

public class Extended_HolySwordKarsaga : Skill_Extended
{
    public override void Init()
    {
        base.Init();
        PlusSkillPerStat.Damage = (int)Misc.PerToNum(MySkill.MySkill.Effect_Target.DMG_Per, 30f);
        PlusSkillPerStat.Heal = (int)Misc.PerToNum(MySkill.MySkill.Effect_Target.HEAL_Per, 30f);
    }
    public override void FixedUpdate()
    {
        base.FixedUpdate();
    }
}
