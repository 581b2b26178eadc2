/*
 * Skill extension whose description fills &name with Target's name and &myname with the owner's
 * name.
 */
using System.Collections.Generic;
using GameDataEditor;
using Map;

public class Extended_BodyGuard : Skill_Extended
{
    public BattleChar Target;
    public List<BattleChar> SaveTargets;
    public override string DescExtended(string desc)//디스크립션 변수 작동
    {
        // Target must be set before the description is built.
        return base.DescExtended(desc).Replace("&name", Target.Info.Name)
            .Replace("&myname", BChar.Info.Name);
    }
}
