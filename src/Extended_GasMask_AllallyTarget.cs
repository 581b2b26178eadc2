/*
 * Puts Buff_B_Joey_T_3, with the owner as user, into the skill's TargetBuff list on init.
 */
using GameDataEditor;
using Map;

public class Extended_GasMask_AllallyTarget : Skill_Extended
{
    public override void Init()
    {
        base.Init();
        BuffTag buffTag = new BuffTag();
        buffTag.BuffData = new GDEBuffData(GDEItemKeys.Buff_B_Joey_T_3);
        buffTag.User = BChar;
        TargetBuff.Add(buffTag);
    }
}
