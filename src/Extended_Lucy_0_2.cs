/*
 * Extension that sets NotCount on the skill it is attached to.
 */
using GameDataEditor;
using I2.Loc;
using UnityEngine;

public class Extended_Lucy_0_2 : Skill_Extended
{
    public override void Init()
    {
        base.Init();
        NotCount = true;
    }
}
