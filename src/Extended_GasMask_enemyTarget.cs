/*
 * On init, registers Buff_B_Joey_T_2 in the skill's TargetBuff list, recording the owner as the
 * buff's user.
 */
using GameDataEditor;
using Map;
using UnityEngine;

public class Extended_GasMask_enemyTarget : Skill_Extended
{
    public override void Init()
    {
        base.Init();
        BuffTag buffTag = new BuffTag();
        buffTag.BuffData = new GDEBuffData(GDEItemKeys.Buff_B_Joey_T_2);
        buffTag.User = BChar;
        TargetBuff.Add(buffTag);
    }
}
