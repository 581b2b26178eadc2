/*
 * Holds a skill queued for casting with its caster, targets and button. The CastSpeed getter works
 * out the remaining delay from the ally team's action count, and Use picks one of three casting
 * paths by the skill's target type.
 */
using System.Collections.Generic;
using UnityEngine;

public class CastingSkill
{
	public Skill skill;

	public BattleChar Usestate;

	public BattleChar Target;

	public BattleChar TargetPlus;

	public Skill SkillTarget;

	public SkillButton CastButton;

	public int _CastSpeed;

	public int CastSpeed
	{
		get
		{
			if (Usestate == null)
			{
				return this._CastSpeed;
			}
			// Below one Counting the stored speed is used, so _CastSpeed 3 with TurnActionNum 1
			// gives 2; otherwise the button's CountingLeft replaces it.
			if (this.skill.Counting < 1)
			{
				return this._CastSpeed - BattleSystem.instance.AllyTeam.TurnActionNum;
			}
			return this.skill.MyButton.CountingLeft - BattleSystem.instance.AllyTeam.TurnActionNum;
		}
		set
		{
			this._CastSpeed = value;
		}
	}

	public void Use()
	{
		try
		{
			if (this.skill.MySkill.Target.Key == GameDataEditor.GDEItemKeys.s_targettype_Misc)
			{
				this.Usestate.UseSkill(this.skill);
			}
			else if (this.skill.MySkill.Target.Key == GameDataEditor.GDEItemKeys.s_targettype_skill)
			{
				List<Skill> skills = new List<Skill>();
				skills.Add(this.SkillTarget);
				this.Usestate.UseSkill(this.skill, skills);
			}
			else
			{
				List<BattleChar> list = this.TargetReturn();
				// If the target list is empty, nothing is cast.
				if (list.Count != 0)
				{
					this.Usestate.UseSkillCast(this, list);
					// The attack scene runs only when the main Target is not an ally.
					if (!this.Target.Info.Ally)
					{
						BattleSystem.instance.StartCoroutine(BattleSystem.instance.AttackScene(list));
					}
				}
			}
		}
		catch
		{
		}
	}

	public List<BattleChar> TargetReturn()
	{
		return BattleSystem.instance.SkillTargetReturn(this.skill, this.Target, this.TargetPlus);
	}
}
