/*
 * Marks the extended skill with isExcept as soon as it initializes.
 */
using GameDataEditor;

public class Extended_SacredNecklace : Skill_Extended
{
    public override void Init()
    {
        base.Init();
        MySkill.isExcept = true;
    }
}
