using System.Collections.Generic;
using UnityEngine;

public class Skill_Extended_B_S3_Boss_Pope_P_0 : Skill_Extended
{
	//Added by B_S3_Boss_Pope_P_0 to damaging skills in the player's hand.
	//The skill is turned against the player's own team: enemy targeting is changed to ally targeting.
	//When removed, the original targeting is restored.

	public B_S3_Boss_Pope_P_0 MainBuff;
	private GameDataEditor.GDEs_targettypeData Origin;//Original target type.


	public override void Init()
	{
		base.Init();
		MySkill.TeamAttack = true;
		// The target is saved before any change so SelfDestroy can restore it. Target types other
		// than the three enemy kinds are left as they are.
		Origin = MySkill.MySkill.Target;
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
		if (MySkill.MySkill.Target.Key == GameDataEditor.GDEItemKeys.s_targettype_random_enemy)
		{
			MySkill.MySkill.Target = new GameDataEditor.GDEs_targettypeData(GameDataEditor.GDEItemKeys.s_targettype_ally);
		}
	}

	//When removed, the original target type is restored.
	public override void SelfDestroy()
	{
		if (Origin != null)
		{
			MySkill.MySkill.Target = Origin;
		}
		base.SelfDestroy();
	}

	//Removes itself when the source buff is gone or its owner is dead.
	public override void FixedUpdate()
	{
		base.FixedUpdate();
		// MainBuff is set right after ExtendedAdd. It is null when Pope_Ex_0 is added from
		// elsewhere, so on the next update the extension removes itself.
		if (MainBuff == null || MainBuff.BChar.IsDead)
		{
			SelfDestroy();
		}
	}

	//Draws as many cards as the AP used.
    public override void SkillUseSingleAfter(Skill SkillD, List<BattleChar> Targets)
    {
        // Draws cards equal to the AP spent. Example: a card that cost 2 AP draws 2.
        BattleSystem.instance.AllyTeam.Draw(SkillD.UsedApNum);
		// Clearing Flag stops the turn-end forced action and removes the extension from the other
		// cards on the next update.
		MainBuff.Flag = false;//No further forced use this turn.
	}
}
