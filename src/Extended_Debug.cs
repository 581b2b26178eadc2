/*
 * Debug skill extension: after use, it queues a selection window listing the skills from
 * DebugScript.SkillCheck, and the picked skill is added to the ally team.
 */
using System.Collections.Generic;
using GameDataEditor;

public class Extended_Debug : Skill_Extended
{
	public override void SkillUseSingleAfter(Skill SkillD, List<BattleChar> Targets)
	{
		base.SkillUseSingleAfter(SkillD, Targets);
		List<Skill> list = DebugScript.SkillCheck();
		BattleSystem.instance.EffectDelays.Enqueue(BattleSystem.I_OtherSkillSelect(list, new SkillButton.SkillClickDel(this.Del), I2.Loc.ScriptLocalization.System_SkillSelect.CreateSkill, false, true, true));
	}

	public void Del(SkillButton Mybutton)
	{
		// A new temporary skill is made from the picked skill's key for this character, instead of
		// adding the listed skill object.
		BattleSystem.instance.AllyTeam.Add(Skill.TempSkill(Mybutton.Myskill.MySkill.KeyID, this.BChar, this.BChar.MyTeam), true);
	}
}
