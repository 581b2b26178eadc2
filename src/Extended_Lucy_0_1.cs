/*
 * Extension that lowers the attached skill's AP cost by one.
 */
using GameDataEditor;
using I2.Loc;
using UnityEngine;

public class Extended_Lucy_0_1 : Skill_Extended
{
    public override void Init()
    {
        base.Init();
        APChange = -1;
    }
}
