/*
 * When used, gives Lucy Buff_B_MBoss2_1_2. That buff keeps skill Counting at 0 until a non-Lucy
 * skill is used.
 */
using System.Collections.Generic;

public class SkillExtended_MBoss2_1_5 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        BattleSystem.instance.AllyTeam.LucyAlly.BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_MBoss2_1_2, BChar);
    }
}
