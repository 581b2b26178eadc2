/*
 * When used, copies the battle-log skills used by living allies other than the dummy and Lucy,
 * skipping basic and FreeUse skills. It takes candidates.Random(8) into TeamSkill, and schedules
 * each picked skill to be used by its own Master.
 */
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;

public class SkillExtended_MBoss2_1_0 : Skill_Extended
{
    /// <summary>
    /// Shared with SkillExtended_MBoss2_1_1 through MyMainEx, which removes each skill from this
    /// list once it is used.
    /// </summary>
    public List<Skill> TeamSkill = new List<Skill>();
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        // Cleared on each use, so picks from an earlier cast do not carry over.
        TeamSkill.Clear();
        List<Skill> candidates = new List<Skill>();
        foreach (var item in BattleSystem.instance.BattleLogs)
        {
            //아군&&럭키가 아님&&기본스킬이 아님&&죽지않음
            if (item.WhoUse.Info.Ally && item.WhoUse != BattleSystem.instance.DummyChar && !item.WhoUse.IsLucy && !item.UsedSkill.BasicSkill && !item.WhoUse.IsDead && !item.UsedSkill.FreeUse)
            {
                // Each copy is tied to its original user, so item.Master below is that ally.
                candidates.Add(item.UsedSkill.CloneSkill(true, item.WhoUse));
            }
        }
        TeamSkill.AddRange(candidates.Random(8));
        foreach (var item in TeamSkill)
        {
            BattleSystem.DelayInputAfter(BattleSystem.instance.SkillRandomUseIenum(item.Master, item, false, false, false));
        }
    }    
}
