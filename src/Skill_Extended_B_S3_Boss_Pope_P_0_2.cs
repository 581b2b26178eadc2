using UnityEngine;

public class Skill_Extended_B_S3_Boss_Pope_P_0_2 : Skill_Extended
{
	public override void Init()
	{
		base.Init();
		// This is the same retargeting as Skill_Extended_B_S3_Boss_Pope_P_0. It stores no original
		// target and does not restore it on removal.
		MySkill.TeamAttack = true;
		//A skill aimed at a single enemy will be aimed at a single ally instead.
		if (MySkill.MySkill.Target.Key == GameDataEditor.GDEItemKeys.s_targettype_enemy)
		{
			MySkill.MySkill.Target = new GameDataEditor.GDEs_targettypeData(GameDataEditor.GDEItemKeys.s_targettype_ally);
		}
		//A skill aimed at all enemies will be aimed at all allies instead.
		if (MySkill.MySkill.Target.Key == GameDataEditor.GDEItemKeys.s_targettype_all_enemy)
		{
			MySkill.MySkill.Target = new GameDataEditor.GDEs_targettypeData(GameDataEditor.GDEItemKeys.s_targettype_all_ally);
		}
		// A random enemy target becomes a single chosen ally, not a random one.
		if (MySkill.MySkill.Target.Key == GameDataEditor.GDEItemKeys.s_targettype_random_enemy)
		{
			MySkill.MySkill.Target = new GameDataEditor.GDEs_targettypeData(GameDataEditor.GDEItemKeys.s_targettype_ally);
		}
	}

	public override void SelfDestroy()
	{
		
		base.SelfDestroy();
	}

	public override void FixedUpdate()
	{
		base.FixedUpdate();
	}
}
