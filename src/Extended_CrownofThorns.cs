/*
 * Forces the skill to heal its target, and drops itself once the owner has at least 1 HP.
 */
using GameDataEditor;

public class Extended_CrownofThorns : Skill_Extended
{
    public override void Init()
    {
        base.Init();
        SkillBasePlus.TargetForceHeal = true;
    }
    public override void FixedUpdate()
    {
        base.FixedUpdate();

        if (BChar != null && BChar.HP >= 1)
        {
            SelfDestroy();
        }
    }
}
