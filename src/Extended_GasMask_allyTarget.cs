/*
 * On init, registers Buff_B_Joey_T_1 in the skill's TargetBuff list with the owner recorded as its
 * user.
 */
using GameDataEditor;
using Map;
using UnityEngine;

public class Extended_GasMask_allyTarget : Skill_Extended
{
    public override void Init()
    {
        base.Init();
        BuffTag buffTag = new BuffTag();
        buffTag.BuffData = new GDEBuffData(GDEItemKeys.Buff_B_Joey_T_1);
        buffTag.User = BChar;
        TargetBuff.Add(buffTag);
    }
}
