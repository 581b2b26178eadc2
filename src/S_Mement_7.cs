/*
 * Skill extension that grants 100 cri while at least five other skills are in the user's team
 * hand, and shows the Public_1_Ex particle while that holds. FixedUpdate keeps the bonus and
 * particle current, and SkillUseSingle recomputes the bonus at use time.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Com.LuisPedroFonseca.ProCamera2D;
using Spine.Unity;
using I2.Loc;
using GameDataEditor;

public class S_Mement_7 : Skill_Extended
{
	public override void Init()
	{
		base.Init ();
		this.SkillParticleObject = new GDESkillExtendedData (GDEItemKeys.SkillExtended_Public_1_Ex).Particle;
	}
	public override void FixedUpdate()
	{
		base.FixedUpdate ();
		int Num = 0;
		for (int i = 0; i < BChar.MyTeam.Skills.Count; i++) 
		{
			// This skill is excluded from the count.
			if (BChar.MyTeam.Skills [i] != MySkill) 
			{
				Num++;
			}
		}
		// For example, six skills in hand including this one give Num 5 and the bonus; five in
		// total give 4 and no bonus.
		if (Num >= 5) 
		{
			PlusSkillStat.cri = 100;
			SkillParticleOn ();
		}
		else 
		{
			PlusSkillStat.cri = 0;
			SkillParticleOff ();
		}
	}
	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		base.SkillUseSingle (SkillD, Targets);
		int Num = 0;
		for (int i = 0; i < BChar.MyTeam.Skills.Count; i++) 
		{
			if (BChar.MyTeam.Skills [i] != MySkill) 
			{
				Num++;
			}
		}
		if (Num >= 5) 
		{
			PlusSkillStat.cri = 100;
		}
		else 
		{
			PlusSkillStat.cri = 0;
		}
	}
}
