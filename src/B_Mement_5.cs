/*
 * Buff that lives only while a Mement_5 skill is still pending in the battle's CastSkills or
 * SaveSkill lists. While such a cast exists, it keeps a B_Mement_5_Cri extension on its
 * battle-ally holder's basic skill. Once no such cast is found, it strips that extension and
 * destroys itself.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Com.LuisPedroFonseca.ProCamera2D;
using Spine.Unity;
using I2.Loc;
using GameDataEditor;

public class B_Mement_5 : Buff
{
	public override void Init()
	{
		base.Init();
	}
	public override void FixedUpdate()
	{
		base.FixedUpdate();
		bool CastFind = false;
		foreach (CastingSkill C in BattleSystem.instance.CastSkills) 
		{
			if (C.skill.MySkill.KeyID == GDEItemKeys.Skill_S_Mement_5) 
			{
				CastFind = true;
			}
		}
		foreach (CastingSkill C in BattleSystem.instance.SaveSkill) 
		{
			if (C.skill.MySkill.KeyID == GDEItemKeys.Skill_S_Mement_5) 
			{
				CastFind = true;
			}
		}
		if (CastFind == false) 
		{
			if (BChar as BattleAlly) 
			{
				Skill_Extended TempHasSkill = (BChar as BattleAlly).MyBasicSkill.buttonData.ExtendedFind ("B_Mement_5_Cri", true);
				if (TempHasSkill != null) 
				{
					TempHasSkill.SelfDestroy ();
				}
			}
			this.SelfDestroy ();
			// Returning here stops the add branch below from re-attaching the extension after this
			// buff has destroyed itself.
			return;
		}
		if (BChar as BattleAlly && (BChar as BattleAlly).MyBasicSkill.buttonData.ExtendedFind ("B_Mement_5_Cri", true) == null) 
		{
			(BChar as BattleAlly).MyBasicSkill.buttonData.ExtendedAdd (new B_Mement_5_Cri());
		}
	}
}
