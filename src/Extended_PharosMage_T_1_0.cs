using UnityEngine;

/// <summary>
/// On Init, marks the skill NotChuck and raises its Counting by 2.
/// </summary>
public class Extended_PharosMage_T_1_0 : Skill_Extended
{
    public override void Init()
    {
        MySkill.NotChuck = true;
        MySkill.Counting += 2;
    }
}
