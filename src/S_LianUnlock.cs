/*
 * Skill extension that redirects an attacker's incoming skill onto its holder when this skill
 * appears in CastSkills or SaveSkill with that attacker as its target. On a match, Targeted buffs
 * the holder and gives the incoming skill a Lian_Ex_CounterEnemy extension, which a queued WeakEnd
 * later destroys. It also sets flag2 and puts the holder into the target list if the holder is not
 * there yet. SkillUseHand clears flag2 again.
 */
using GameDataEditor;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class S_LianUnlock : Skill_Extended, IP_TargetedAlly
{
	/// <summary>
	/// While true, Targeted skips both searches, until SkillUseHand resets it.
	/// </summary>
	private bool flag2;

	public override void Init()
	{
		this.CountingExtedned = true;
	}

	public override void SkillUseHand()
	{
		base.SkillUseHand();
		this.flag2 = false;
	}

	public IEnumerator WeakEnd(Skill Tempskill)
	{
		// Runs from DelayInputAfter, after the queued steps, and destroys the counter extension
		// added in Targeted.
		Tempskill.ExtendedFind("Lian_Ex_CounterEnemy", false).SelfDestroy();
		yield return null;
	}

	public IEnumerator Targeted(BattleChar Attacker, List<BattleChar> SaveTargets, Skill skill)
	{
		if (!flag2)
		{
			// Each entry matches only if it holds this very skill aimed at the attacking
			// character.
			foreach (var castingSkill in BattleSystem.instance.CastSkills)
			{
				if (this.MySkill == castingSkill.skill && castingSkill.Target == Attacker)
				{
					BChar.BuffAdd(GDEItemKeys.Buff_B_Lian_P_0, this.BChar, true, 0, false, -1, false);
					skill.ExtendedAdd(new Lian_Ex_CounterEnemy());
					BattleSystem.DelayInputAfter(WeakEnd(skill));
					bool targetsSelf = false;
					this.flag2 = true;
					foreach (BattleChar battleChar in SaveTargets)
					{
						if (battleChar == this.BChar)
						{
							targetsSelf = true;
							break;
						}
					}
					// With the holder absent, every entry differs from it, so the first target is
					// replaced and targets [A, B] become [holder, B]; an empty list stays empty.
					if (!targetsSelf)
					{
						for (int i = 0; i < SaveTargets.Count; i++)
						{
							if (SaveTargets[i] != this.BChar)
							{
								SaveTargets[i] = this.BChar;
								// Returning here skips the SaveSkill search, but when the holder
								// was already a target the loops go on to later entries.
								return null;
							}
						}
					}
				}
			}
			// The same matching and redirect are repeated for skills held in SaveSkill.
			using (List<CastingSkill>.Enumerator enumerator = BattleSystem.instance.SaveSkill.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					CastingSkill savedSkill = enumerator.Current;
					if (this.MySkill == savedSkill.skill && savedSkill.Target == Attacker)
					{
						this.BChar.BuffAdd(GDEItemKeys.Buff_B_Lian_P_0, this.BChar, true, 0, false, -1, false);
						skill.ExtendedAdd(new Lian_Ex_CounterEnemy());
						BattleSystem.DelayInputAfter(WeakEnd(skill));
						bool savedTargetsSelf = false;
						this.flag2 = true;
						using (List<BattleChar>.Enumerator targetEnumerator = SaveTargets.GetEnumerator())
						{
							while (targetEnumerator.MoveNext())
							{
								if (targetEnumerator.Current == this.BChar)
								{
									savedTargetsSelf = true;
									break;
								}
							}
						}
						if (!savedTargetsSelf)
						{
							for (int j = 0; j < SaveTargets.Count; j++)
							{
								if (SaveTargets[j] != this.BChar)
								{
									SaveTargets[j] = this.BChar;
									return null;
								}
							}
						}
					}
				}
			}
		}
		// The method contains no yield, so it hands back null rather than an enumerator.
		return null;
	}
}
