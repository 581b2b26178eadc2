/*
 * Attached by MagicThread to heal skills; gives them an APChange of -1.
 */
using GameDataEditor;
using UnityEngine;

public class Extended_MagicThread : Skill_Extended
{
    public override void Init()
    {
        base.Init();
        APChange = -1;
    }
}
