/*
 * Implements a parry-and-counter kit for one character, plus its skill extensions and buffs.
 * P_Lian keeps the parry buff B_Lian_P_0 while a qualifying skill is in hand, and answers hits and
 * dodges by wasting or force-using that skill; P_LianV2 instead grants B_Lian_P_0 every player
 * turn. That buff searches CastSkills, then SaveSkill, for this character's queued skill aimed at
 * the attacker or at all enemies and fires it early. When an enemy targets allies, it pulls the
 * attack onto this character and weakens it. Lian_Ex_Counter tags counter skills so B_Lian_11_T
 * can make them crit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DarkTonic.MasterAudio;
using DG.Tweening;
using GameDataEditor;
using I2.Loc;
using TMPro;
using UI2D;
//using UI.CharactorInfo;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns hits and dodges into counters using the first skill in hand that passes ParrySkill, and
/// keeps the parry buff in step with the hand.
/// </summary>
public class P_Lian : Passive_Char, IP_Hit, IP_Dodge
{
	public override void Init()
	{
		base.Init();
		this.OnePassive = true;
		this.CounterAttack = false;
		this.DodgeBuff = false;
	}

	/// <summary>
	/// Recomputes the bonuses on each call. Cri forces crit to 100. DodgeBuff grants 33 dodge and
	/// drops the parry buff. Otherwise the parry buff is present exactly while the hand holds a
	/// skill passing ParrySkill.
	/// </summary>
	public override void FixedUpdate()
	{
		if (this.Cri)
		{
			this.PlusStat.cri = 100f;
		}
		else
		{
			this.PlusStat.cri = 0f;
		}
		if (this.DodgeBuff)
		{
			this.PlusStat.dod = 33f;
			if (this.BChar.BuffFind(GDEItemKeys.Buff_B_Lian_P_0, false))
			{
				this.BChar.BuffRemove(GDEItemKeys.Buff_B_Lian_P_0, false);
			}
			// Returning here skips the hand check, so while DodgeBuff is set the parry buff is
			// never re-added.
			return;
		}
		this.PlusStat.dod = 0f;
		if (BattleSystem.instance.AllyTeam.Skills.Find((Skill skill) => this.ParrySkill(skill)) != null)
		{
			if (!this.BChar.BuffFind(GDEItemKeys.Buff_B_Lian_P_0, false))
			{
				this.BChar.BuffAdd(GDEItemKeys.Buff_B_Lian_P_0, this.BChar, false, 0, false, -1, false);
			}
		}
		else if (this.BChar.BuffFind(GDEItemKeys.Buff_B_Lian_P_0, false))
		{
			this.BChar.BuffReturn(GDEItemKeys.Buff_B_Lian_P_0, false).SelfDestroy();
		}
	}

	/// <summary>
	/// True only for a damaging skill owned by this character that targets one enemy, all enemies,
	/// a random enemy or enemy-plus-random. Ally-targeted and non-damage skills never qualify.
	/// </summary>
	public bool ParrySkill(Skill skill)
	{
		return (skill.MySkill.Target.Key == GDEItemKeys.s_targettype_all_enemy || skill.MySkill.Target.Key == GDEItemKeys.s_targettype_enemy || skill.MySkill.Target.Key == GDEItemKeys.s_targettype_enemy_PlusRandom || skill.MySkill.Target.Key == GDEItemKeys.s_targettype_random_enemy) && skill.IsDamage && skill.Master == this.BChar;
	}

	public void Dodge(BattleChar Char, SkillParticle SP)
	{
		this.Counter(SP.UseStatus, SP);
	}

	public void Hit(SkillParticle SP, int Dmg, bool Cri)
	{
		// Zero-damage hits and any hit while DodgeBuff is set start no counter, but a dodge always
		// reaches Counter.
		if (!this.DodgeBuff && Dmg >= 1)
		{
			this.Counter(SP.UseStatus, SP);
		}
	}

	public void Counter(BattleChar target, SkillParticle SP)
	{
		// Without the parry buff nothing happens. Both branches below use only the first
		// qualifying skill in hand order.
		if (!this.BChar.BuffFind(GDEItemKeys.Buff_B_Lian_P_0, false))
		{
			return;
		}
		// When the attacker is on the ally side, the skill is wasted instead of being fired back.
		if (target.Info.Ally)
		{
			List<Skill> list = new List<Skill>();
			foreach (Skill item in BattleSystem.instance.AllyTeam.Skills)
			{
				if (this.ParrySkill(item))
				{
					list.Add(item);
				}
			}
			if (list.Count == 0)
			{
				return;
			}
			list[0].MyButton.Waste();
			return;
		}
		else
		{
			if (!target.Info.Ally && !target.IsDead)
			{
				List<Skill> list2 = new List<Skill>();
				foreach (Skill item2 in BattleSystem.instance.AllyTeam.Skills)
				{
					if (this.ParrySkill(item2))
					{
						list2.Add(item2);
					}
				}
				if (list2.Count == 0)
				{
					return;
				}
				this.CounterAttack = true;
				Skill skill = list2[0];
				int dmgPer = skill.MySkill.Effect_Target.DMG_Per;
				int cri = skill.MySkill.Effect_Target.CRI;
				// S_Lian_1 keeps its damage, clears CounterAttack and gets CRI 100. Any other
				// skill has DMG_Per reduced through PerToNum with 60 and CRI set to 15.
				if (skill.MySkill.KeyID == GDEItemKeys.Skill_S_Lian_1)
				{
					this.CounterAttack = false;
					skill.MySkill.Effect_Target.CRI = 100;
				}
				else
				{
					// This writes into the skill's data; the original value is put back once the
					// counter has resolved.
					skill.MySkill.Effect_Target.DMG_Per = (int)Misc.PerToNum((float)skill.MySkill.Effect_Target.DMG_Per, 60f);
					skill.MySkill.Effect_Target.CRI = 15;
				}
				skill.PlusHit = true;
				// Queued in this order: a half-second pause, the forced use against the attacker,
				// the restore of DMG_Per and CRI, then the flag reset. Restoring earlier would
				// fire the counter with its unmodified values.
				BattleSystem.DelayInput(this.Wait());
				BattleSystem.DelayInput(BattleSystem.instance.ForceAction(skill, target, true, false, true, null));
				BattleSystem.DelayInput(this.RestoreDmgPer(skill, dmgPer, cri));
				BattleSystem.DelayInput(this.CounterAfter());
			}
			return;
		}
	}

	public IEnumerator Wait()
	{
		yield return new WaitForSeconds(0.5f);
		yield break;
	}

	public IEnumerator CounterAfter()
	{
		// Clears both flags once the counter sequence has run.
		this.CounterAttack = false;
		this.Cri = false;
		yield return null;
	}

	private IEnumerator RestoreDmgPer(Skill skill, int dmgPer, int cri)
	{
		skill.MySkill.Effect_Target.DMG_Per = dmgPer;
		skill.MySkill.Effect_Target.CRI = cri;
		yield return null;
	}

	/// <summary>
	/// Set when a counter is started and cleared by CounterAfter. The S_Lian_1 branch clears it
	/// straight away.
	/// </summary>
	public bool CounterAttack;

	/// <summary>
	/// Set on the target's passive by Extended_Lian_5. While true, FixedUpdate grants dodge and
	/// removes the parry buff.
	/// </summary>
	public bool DodgeBuff;

	/// <summary>
	/// While true, FixedUpdate sets crit to 100. CounterAfter clears it.
	/// </summary>
	public bool Cri;
}

public class B_Lian_6_T : Buff
{
	public override void Init()
	{
		base.Init();
		// Minus 7 dodge per stack, so 3 stacks give -21.
		this.PlusStat.dod = -7 * this.StackNum;
	}
}

public class B_Lian_Taunt : Buff
{
	public override void Init()
	{
		base.Init();
		// 33 aggro per stack, so 2 stacks give 66.
		this.PlusStat.AggroPer = 33 * this.StackNum;
	}
}

public class S_Lian_4 : Skill_Extended
{
	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		base.SkillUseSingle(SkillD, Targets);
		int num = 5;
		List<Skill> list = new List<Skill>();
		list.AddRange(BattleSystem.instance.AllyTeam.Skills);
		// Taking the used skill out of the list keeps it from filling one of the five slots.
		list.Remove(this.MySkill);
		// With fewer than five other skills in hand, every one of them gets the extension.
		if (list.Count < 5)
		{
			num = list.Count;
		}
		for (int i = 0; i < num; i++)
		{
			Extended_Cri100 extended_Cri = new Extended_Cri100();
			list[i].ExtendedAdd(extended_Cri);
			list[i].SkillExtendedImage = Misc.CreatSprite(new GDESEImageData(GDEItemKeys.SkillExtended_Joey_Ex_0).Image);
		}
	}
}

public class Extended_Lian_5 : Skill_Extended
{
	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		// Acts only when the first target's passive is P_Lian, and then switches that passive into
		// its dodge mode.
		if (Targets[0].Info.Passive is P_Lian)
		{
			(Targets[0].Info.Passive as P_Lian).DodgeBuff = true;
		}
	}
}

public class P_LianV2 : Passive_Char, IP_PlayerTurn
{
	public override void Init()
	{
		base.Init();
		this.OnePassive = true;
	}

	/// <summary>
	/// Adds the parry buff at each player turn; B_Lian_P_0 does all the counter work.
	/// </summary>
	public void Turn()
	{
		this.BChar.BuffAdd(GDEItemKeys.Buff_B_Lian_P_0, this.BChar, false, 0, false, -1, false);
	}
}

/// <summary>
/// The parry buff. It reacts to hits, dodges and targeting by the opposing side by looking for this
/// character's queued casting skill aimed at the attacker or at all enemies.
/// </summary>
public class B_Lian_P_0 : Buff, IP_Hit, IP_TargetedAlly, IP_TurnEnd, IP_Dodge
{
	public bool ParrySkill(Skill skill)
	{
		return (skill.MySkill.Target.Key == GDEItemKeys.s_targettype_all_enemy || skill.MySkill.Target.Key == GDEItemKeys.s_targettype_enemy || skill.MySkill.Target.Key == GDEItemKeys.s_targettype_enemy_PlusRandom || skill.MySkill.Target.Key == GDEItemKeys.s_targettype_random_enemy) && skill.IsDamage && skill.Master == this.BChar;
	}

	public void Hit(SkillParticle SP, int Dmg, bool Cri)
	{
        // Hits from the same side are ignored. Only the first matching queued skill counters, and
        // the buff then removes itself, so a hit uses up the parry.
        if (SP.UseStatus.Info.Ally != this.BChar.Info.Ally)
        {
			foreach (CastingSkill dastingSkill in BattleSystem.instance.CastSkills)
			{
				if (dastingSkill.Usestate == this.BChar && (dastingSkill.Target == SP.UseStatus || dastingSkill.skill.MySkill.Target.Key == GDEItemKeys.s_targettype_all_enemy))
				{
					MasterAudio.PlaySound("SC_Impact_04", 1f, null, 0f, null, null, false, false);
					this.Counter(SP.UseStatus, SP, dastingSkill);
                    SelfDestroy();
                    return;
				}
			}
			foreach (CastingSkill savedCastingSkill in BattleSystem.instance.SaveSkill)
			{
				if (savedCastingSkill.Usestate == this.BChar && (savedCastingSkill.Target == SP.UseStatus || savedCastingSkill.skill.MySkill.Target.Key == GDEItemKeys.s_targettype_all_enemy))
				{
					MasterAudio.PlaySound("SC_Impact_04", 1f, null, 0f, null, null, false, false);
					this.Counter(SP.UseStatus, SP, savedCastingSkill);
                    SelfDestroy();
                    return;
                }
			}
		}
	}

	/// <summary>
	/// Marks the turn as parried and grants B_Lian_P_2 for one AP next turn. It shows the parry
	/// text, counts S_LianUnlock parries toward an unlock, and then either wastes the casting skill
	/// or fires it.
	/// </summary>
	public void Counter(BattleChar target, SkillParticle SP, CastingSkill CastingSkill)
	{
        this.TurnParry = true;
        this.BChar.BuffAdd(GDEItemKeys.Buff_B_Lian_P_2, this.BChar, false, 0, false, -1, false);
        GameObject gameObject;
        // Ally text appears at the character's position, enemy text above the character's top.
        if (this.BChar.Info.Ally)
        {
            gameObject = Misc.UIInst(this.BChar.BattleInfo.EffectView);
            gameObject.transform.position = this.BChar.GetPos();
        }
        else
        {
            gameObject = Misc.UIInst(this.BChar.BattleInfo.EffectView);
            gameObject.transform.position = this.BChar.GetTopPos();
        }
        gameObject.GetComponent<EffectView>().TextOut(this.BChar.Info.Ally, ScriptLocalization.CharText_Lian.Parrying);
        if (CastingSkill.skill.MySkill.KeyID == GDEItemKeys.Skill_S_LianUnlock)
        {
            SaveManager.NowData.LianUnlockNum++;
            // From the tenth such parry on, the unlock call is made again on each one.
            if (SaveManager.NowData.LianUnlockNum >= 10)
            {
                UnlockWindow.Unlock(GDEItemKeys.UnlockWindow_Unlock_IronHeart, SaveManager.NowData.unlockList.UnlockCharacter, GDEItemKeys.Character_Lian, true, false);
            }
        }
        // An attacker on the ally side gets the queued skill removed through CastingWaste instead
        // of hit back.
        if (target.Info.Ally)
		{
			BattleSystem.instance.ActWindow.CastingWaste(CastingSkill.skill);
			return;
		}
		else
		{
			if (!target.Info.Ally && !target.IsDead)
			{
                // S_Lian_1 and S_Lian_9 counters get CRI 100. S_Lian_9 also sets Parry so its
                // splash hits carry Extended_Cri100.
                if (CastingSkill.skill.MySkill.KeyID == GDEItemKeys.Skill_S_Lian_1)
                {
                    CastingSkill.skill.MySkill.Effect_Target.CRI = 100;
                }
                if (CastingSkill.skill.MySkill.KeyID == GDEItemKeys.Skill_S_Lian_9)
                {
                    CastingSkill.skill.MySkill.Effect_Target.CRI = 100;
                    (CastingSkill.skill.ExtendedFind("S_Lian_9", false) as S_Lian_9).Parry = true;
                }
                // Lian_Ex_Counter has no body; it is a marker that B_Lian_11_T finds by name to
                // force a crit.
                CastingSkill.skill.ExtendedAdd(new Lian_Ex_Counter());
				BattleSystem.DelayInput(this.Counter(CastingSkill));
                // StrengthOff, queued through DelayInputAfter, clears this buff's Strength flag
                // and def bonus after the counter.
                BattleSystem.DelayInputAfter(this.StrengthOff());
            }
			return;
		}
	}

    public IEnumerator StrengthOff()
    {
        this.PlusStat.Strength = false;
        this.PlusStat.def = 0;
        yield return null;
    }

    /// <summary>
    /// Waits for the whole use of the casting skill, then removes it from both queues so it no
    /// longer waits for its normal turn.
    /// </summary>
    public IEnumerator Counter(CastingSkill CastingSkill)
	{
		yield return BattleSystem.instance.StartCoroutine(BattleSystem.instance.AllyCastingSkillUse(CastingSkill, false));
		BattleSystem.instance.CastSkills.Remove(CastingSkill);
		BattleSystem.instance.SaveSkill.Remove(CastingSkill);
        this.PlusStat.Strength = false;
        yield return null;
	}

	/// <summary>
	/// While this character has a queued skill aimed at the attacker or at all enemies, the
	/// incoming skill gets Lian_Ex_CounterEnemy, which WeakEnd removes later. If this character is
	/// not already a target, slot 0 is overwritten with it, so targets [A, B] become [Lian, B].
	/// </summary>
	public IEnumerator Targeted(BattleChar Attacker, List<BattleChar> SaveTargets, Skill skill)
	{
		foreach (CastingSkill castingSkill in BattleSystem.instance.CastSkills)
		{
			if (castingSkill.Usestate == this.BChar && (castingSkill.Target == Attacker || castingSkill.skill.MySkill.Target.Key == GDEItemKeys.s_targettype_all_enemy))
			{
				skill.ExtendedAdd(new Lian_Ex_CounterEnemy());
				BattleSystem.DelayInputAfter(this.WeakEnd(skill));
				bool flag = false;
				for (int i = 0; i < SaveTargets.Count; i++)
				{
					if (SaveTargets[i] == this.BChar)
					{
						flag = true;
					}
				}
				// When this character is already a target, no slot is rewritten and the search
				// continues. Each further matching queued skill adds another weakening extension.
				if (!flag)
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
		foreach (CastingSkill castingSkill2 in BattleSystem.instance.SaveSkill)
		{
			if (castingSkill2.Usestate == this.BChar && (castingSkill2.Target == Attacker || castingSkill2.skill.MySkill.Target.Key == GDEItemKeys.s_targettype_all_enemy))
			{
				skill.ExtendedAdd(new Lian_Ex_CounterEnemy());
				BattleSystem.DelayInputAfter(this.WeakEnd(skill));
				bool flag2 = false;
				for (int k = 0; k < SaveTargets.Count; k++)
				{
					if (SaveTargets[k] == this.BChar)
					{
						flag2 = true;
					}
				}
				if (!flag2)
				{
					for (int l = 0; l < SaveTargets.Count; l++)
					{
						if (SaveTargets[l] != this.BChar)
						{
							SaveTargets[l] = this.BChar;
							return null;
						}
					}
				}
			}
		}
		return null;
	}

	public IEnumerator WeakEnd(Skill Tempskill)
	{
		Tempskill.ExtendedFind("Lian_Ex_CounterEnemy", false).SelfDestroy();
		yield return null;
	}

	public void TurnEnd()
	{
		// A turn with no parry grants B_Lian_P_1. The flag is reset at every turn end either way.
		if (!this.TurnParry)
		{
			this.BChar.BuffAdd(GDEItemKeys.Buff_B_Lian_P_1, this.BChar, false, 0, false, -1, false);
		}
		this.TurnParry = false;
	}

	public void Dodge(BattleChar Char, SkillParticle SP)
	{
		// Unlike Hit, a dodge keeps the buff when the character's KeyData is Character_Lian, so
		// that character can parry again after dodging. Anyone else loses it.
		if (SP.UseStatus.Info.Ally != this.BChar.Info.Ally)
		{
			foreach (CastingSkill castingSkill in BattleSystem.instance.CastSkills)
			{
				if (castingSkill.Usestate == this.BChar && (castingSkill.Target == SP.UseStatus || castingSkill.skill.MySkill.Target.Key == GDEItemKeys.s_targettype_all_enemy))
				{
					if (this.BChar.Info.KeyData != GDEItemKeys.Character_Lian)
					{
						this.SelfDestroy();
					}
					this.Counter(SP.UseStatus, SP, castingSkill);
					return;
				}
			}
			foreach (CastingSkill castingSkill2 in BattleSystem.instance.SaveSkill)
			{
				if (castingSkill2.Usestate == this.BChar && (castingSkill2.Target == SP.UseStatus || castingSkill2.skill.MySkill.Target.Key == GDEItemKeys.s_targettype_all_enemy))
				{
					if (this.BChar.Info.KeyData != GDEItemKeys.Character_Lian)
					{
						this.SelfDestroy();
					}
					this.Counter(SP.UseStatus, SP, castingSkill2);
					return;
				}
			}
		}
	}

	public bool DodgeBuff;

	public bool Parred;

	/// <summary>
	/// Set by Counter, then read and cleared by TurnEnd.
	/// </summary>
	public bool TurnParry;
}

public class Lian_Ex_CounterEnemy : Skill_Extended
{
	public override void Init()
	{
		base.Init();
		// Lowers the attacking skill's base damage by PerToNum of its TargetDamage at 35, and
		// marks it Weak.
		this.SkillBasePlus.Target_BaseDMG = -(int)Misc.PerToNum((float)this.MySkill.TargetDamage, 35f);
        this.PlusSkillStat.Weak = true;
    }
}

public class Lian_Ex_Counter : Skill_Extended
{
}

public class S_Lian_0 : Skill_Extended
{
	public override void Init()
	{
		base.Init();
		this.PlusSkillStat.Penetration = 100f;
	}
}

public class B_Lian_P_1 : Buff, IP_DamageTake
{
	public void DamageTake(BattleChar User, int Dmg, bool Cri, ref bool resist, bool NODEF = false, bool NOEFFECT = false)
	{
		// The first damage that isn't NODEF queues removal after 0.1 s of real time. des stops
		// further hits in that window from queueing it again.
		if (!this.des && !NODEF)
		{
			BattleSystem.DelayInput(this.Destroy());
			this.des = true;
		}
	}

	public override void Init()
	{
		// 25 defense plus Strength, held until that first qualifying damage.
		this.PlusStat.def = 25f;
		this.PlusStat.Strength = true;
	}

	public IEnumerator Destroy()
	{
		yield return new WaitForSecondsRealtime(0.1f);
		this.SelfDestroy();
		yield return null;
	}

    private bool des;
}

public class B_Lian_P_2 : Buff, IP_PlayerTurn
{
	public void Turn()
	{
		// One-shot: at the next player turn it adds one AP and removes itself.
		BattleSystem.instance.AllyTeam.AP++;
		this.SelfDestroy();
	}
}

public class Lian_Ex_3 : Skill_Extended
{
	public override void Init()
	{
		base.Init();
		// Lowers the cost by one AP, sets Counting to 2 and marks the skill isExcept.
		this.APChange = -1;
		this.MySkill.Counting = 2;
		this.MySkill.isExcept = true;
	}
}

public class S_Lian_6 : Skill_Extended, IP_DamageTake
{
	/// <summary>
	/// Each TurnUpdate resets the cost change to 0.
	/// </summary>
	public override void TurnUpdate()
	{
		this.APChange = 0;
	}

	public void DamageTake(BattleChar User, int Dmg, bool Cri, ref bool resist, bool NODEF = false, bool NOEFFECT = false)
	{
		// Any NODEF damage reported to this extension cuts the cost by one AP until the next
		// TurnUpdate.
		if (NODEF)
		{
			this.APChange = -1;
		}
	}

	public override void Init()
	{
		this.APChange = 0;
		base.Init();
	}
}

public class S_Lian_7 : Skill_Extended
{
	public override void SkillKill(SkillParticle SP)
	{
		// The alive-count check keeps Random from picking from an empty team after the last kill.
		if (BattleSystem.instance.EnemyTeam.AliveChar_GetInstance().Count != 0)
		{
			BattleSystem.instance.EnemyTeam.AliveChars.Random<BattleChar>().BuffAdd(GDEItemKeys.Buff_B_Common_Rest, this.BChar, false, 110, false, -1, false);
		}
	}
}

public class S_Lian_8 : Skill_Extended
{
	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		List<Skill> list = new List<Skill>();
		List<GDESkillData> list2 = new List<GDESkillData>();
		foreach (GDESkillData gdeskillData in PlayData.ALLSKILLLIST)
		{
			// Pools damaging, non-disposable skills belonging to the first target's character or
			// to the public category. The target's own skills go in twice, so one own skill
			// against one public skill gives 2-to-1 odds.
			if ((gdeskillData.User == Targets[0].Info.KeyData || gdeskillData.Category.Key == GDEItemKeys.SkillCategory_PublicSkill) && !gdeskillData.Disposable && (gdeskillData.Effect_Target.DMG_Base >= 1 || gdeskillData.Effect_Target.DMG_Per >= 1))
			{
                list2.Add(gdeskillData);
                if (gdeskillData.User == Targets[0].Info.KeyData)
                {
                    list2.Add(gdeskillData);
                }
            }
		}
		// The drawn skill is created as a temporary isExcept skill and added to the ally hand.
		Skill skill = Skill.TempSkill(list2.Random<GDESkillData>().KeyID, this.BChar, this.BChar.MyTeam, false, false);
		skill.isExcept = true;
		BattleSystem.instance.AllyTeam.Add(skill, true);
		List<Buff> buffs = Targets[0].GetBuffs(BattleChar.GETBUFFTYPE.ALLDEBUFF, true, false);
		// With no debuffs on the target, the new skill gets no extra tags.
		if (buffs.Count != 0)
		{
			buffs = BattleTeam.Shuffle<Buff>(buffs);
			Buff buff = buffs.Random<Buff>();
			Skill_Extended skill_Extended = new Skill_Extended();
			skill_Extended.TargetBuff = new List<BuffTag>();
			BuffTag buffTag = new BuffTag();
			buffTag.User = this.BChar;
			buffTag.PlusTagPer = 300;
			buffTag.BuffData = buff.BuffData;
			skill.ExtendedAdd(skill_Extended);
			// One tag per stack moves the debuff onto the new skill's targets at PlusTagPer 300,
			// so a 3-stack debuff gives three tags. The debuff itself is then removed from the
			// target.
			for (int i = 0; i < buff.StackNum; i++)
			{
				skill_Extended.TargetBuff.Add(buffTag.Clone());
			}
			buff.SelfDestroy();
		}
	}
}

public class S_Lian_9 : Skill_Extended
{
	public override void ButtonInit()
	{
		base.ButtonInit();
		// Parry starts false for each new button. B_Lian_P_0 sets it when this skill is fired as a
		// counter.
		this.Parry = false;
	}

	public override void FixedUpdate()
	{
		base.FixedUpdate();
	}

	public override string DescExtended(string desc)
	{
		// Integer half of TargetDamage, so 25 shows as 12, matching the splash damage set in
		// After.
		return base.DescExtended(desc).Replace("&a", (this.MySkill.TargetDamage / 2).ToString());
	}

	public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
	{
		base.AttackEffectSingle(hit, SP, DMG, Heal);
	}

	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		BattleSystem.DelayInput(this.After(SkillD, Targets));
	}

	public IEnumerator After(Skill SkillD, List<BattleChar> Targets)
	{
		// Other living members of the first target's team are collected before the 0.1 s wait. A
		// single enemy gets no splash.
		List<BattleChar> Temp = new List<BattleChar>();
		foreach (BattleChar battleChar in Targets[0].MyTeam.AliveChars)
		{
			if (battleChar != Targets[0])
			{
				Temp.Add(battleChar);
			}
		}
		yield return new WaitForSecondsRealtime(0.1f);
		if (Temp.Count != 0)
		{
			foreach (BattleChar battleChar2 in Temp)
			{
				Skill skill = Skill.TempSkill(GDEItemKeys.Skill_S_Lian_9_0, this.BChar, this.BChar.MyTeam, false, false);
				skill.PlusHit = true;
				skill.FreeUse = true;
				Skill_Extended skill_Extended = new Skill_Extended();
				skill.ExtendedAdd(skill_Extended);
				// Each splash hit is a free PlusHit temporary skill with base damage half this
				// skill's TargetDamage.
				skill_Extended.SkillBasePlus.Target_BaseDMG = this.MySkill.TargetDamage / 2;
				if (this.Parry)
				{
					Extended_Cri100 extended_Cri = new Extended_Cri100();
					skill.ExtendedAdd(extended_Cri);
					this.BChar.ParticleOut(skill, battleChar2);
				}
				else
				{
					this.BChar.ParticleOut(skill, battleChar2);
				}
			}
		}
		yield return null;
	}

	public bool Parry;
}

public class B_Lian_10_S : Buff, IP_TargetedAlly
{
	public override string DescExtended()
	{
		// Shows the counter damage as PerToNum of the holder's atk with the DMG_Per of S_Lian_3_0.
		return base.DescExtended().Replace("&a", ((int)Misc.PerToNum((float)this.BChar.GetStat.atk, new GDESkillData(GDEItemKeys.Skill_S_Lian_3_0).Effect_Target.DMG_Per)).ToString());
	}

	public override void Init()
	{
		base.Init();
		this.PlusStat.Strength = true;
	}

	public IEnumerator Targeted(BattleChar Attacker, List<BattleChar> SaveTargets, Skill skill)
	{
		// Fires S_Lian_3_0 at the attacker only once, when the first ally among the targets is
		// found, and spends one stack. The skill is built for Usestate_L but launched from BChar.
		foreach (BattleChar battleChar in SaveTargets)
		{
			if (battleChar.Info.Ally)
			{
				Skill Tempskill = Skill.TempSkill(GDEItemKeys.Skill_S_Lian_3_0, this.Usestate_L, this.Usestate_L.MyTeam, false, false);
				Tempskill.PlusHit = true;
				Tempskill.FreeUse = true;
				this.BChar.ParticleOut(Tempskill, Attacker);
				this.SelfStackDestroy();
				yield return new WaitForSeconds(0.2f);
				break;
			}
		}
		yield break;
	}
}

public class S_Lian_2 : Buff
{
	public override void Init()
	{
		base.Init();
		this.PlusStat.Strength = true;
	}
}

public class S_Lian_3 : Skill_Extended
{
	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		base.SkillUseSingle(SkillD, Targets);
		List<Skill> list = new List<Skill>();
		List<GDESkillData> list2 = new List<GDESkillData>();
		foreach (GDESkillData gdeskillData in PlayData.ALLSKILLLIST)
		{
			// Pools damaging, non-Rare skills whose user is in the current party. Those of the
			// first target's character are added twice for double weight.
			if (!(PlayData.TSavedata.Party.Find((Character a) => a.KeyData == gdeskillData.User) == null) && !gdeskillData.Rare && (gdeskillData.Effect_Target.DMG_Base >= 1 || gdeskillData.Effect_Target.DMG_Per >= 1))
			{
				list2.Add(gdeskillData);
				if (gdeskillData.User == Targets[0].Info.KeyData)
				{
					list2.Add(gdeskillData);
				}
			}
		}
		List<GDESkillData> list3 = new List<GDESkillData>();
		for (int i = 0; i < 2; i++)
		{
			GDESkillData item = list2.Random<GDESkillData>();
			// Removing the pick up to three times also drops its weighted duplicate, so the second
			// pick is a different skill.
			list2.Remove(item);
			list2.Remove(item);
			list2.Remove(item);
			list3.Add(item);
		}
		for (int j = 0; j < 2; j++)
		{
			Skill skill = Skill.TempSkill(list3[j].KeyID, this.BChar, this.BChar.MyTeam, false, false);
			skill.isExcept = true;
			// Both picks get Lian_3_Ex and enter the hand as temporary isExcept skills.
			skill.ExtendedAdd(Skill_Extended.DataToExtended(GDEItemKeys.SkillExtended_Lian_3_Ex));
			BattleSystem.instance.AllyTeam.Add(skill, true);
		}
	}
}

public class Lian_3_Ex : Skill_Extended, IP_Hit, IP_Dodge
{
	public override void Init()
	{
		base.Init();
		// Halves the damage through a negative bonus, so TargetDamage 30 gets -15.
		this.SkillBasePlus.Target_BaseDMG = -(this.MySkill.TargetDamage / 2);
        this.flag = false;
    }

	public IEnumerator Counter(BattleChar Enemy)
	{
		// Counters only enemies, and only once per skill instance; flag is reset in Init.
		if (!Enemy.Info.Ally && !this.flag)
		{
            flag = true;
			yield return new WaitForSecondsRealtime(0.4f);
			this.MySkill.PlusHit = true;
			this.MySkill.FreeUse = true;
			// Waits for the forced, free, PlusHit use of this skill against the enemy.
			yield return BattleSystem.instance.StartCoroutine(BattleSystem.instance.ForceAction(this.MySkill, Enemy, true, false, true, null));
		}
		yield break;
	}

	public void Dodge(BattleChar Char, SkillParticle SP)
	{
		// Scans the hand in order and stops at the first skill holding Lian_3_Ex. With two such
		// skills in hand, only the earlier one counters.
		foreach (Skill skill in this.BChar.MyTeam.Skills)
		{
			if (skill.ExtendedFind_DataName(GDEItemKeys.SkillExtended_Lian_3_Ex) != null && skill != this.MySkill)
			{
				break;
			}
			if (skill.ExtendedFind_DataName(GDEItemKeys.SkillExtended_Lian_3_Ex) != null && skill == this.MySkill)
			{
				BattleSystem.DelayInput(this.Counter(SP.UseStatus));
				break;
			}
		}
	}

	public void Hit(SkillParticle SP, int Dmg, bool Cri)
	{
		// Same rule as Dodge: only the first Lian_3_Ex skill in hand reacts to a hit.
		foreach (Skill skill in this.BChar.MyTeam.Skills)
		{
			if (skill.ExtendedFind_DataName(GDEItemKeys.SkillExtended_Lian_3_Ex) != null && skill != this.MySkill)
			{
				break;
			}
			if (skill.ExtendedFind_DataName(GDEItemKeys.SkillExtended_Lian_3_Ex) != null && skill == this.MySkill)
			{
				BattleSystem.DelayInput(this.Counter(SP.UseStatus));
				break;
			}
		}
	}

	private bool flag;
}

public class B_Lian_2_S : Buff
{
	public override void Init()
	{
		base.Init();
		this.PlusStat.def = 10f;
		this.PlusStat.Strength = true;
	}
}

public class B_Lian_11_T : Buff, IP_DamageChange
{
	public int DamageChange(Skill SkillD, BattleChar Target, int Damage, ref bool Cri)
	{
		// Forces a crit for extra hits and marked counter skills while leaving the damage
		// unchanged.
		if (SkillD.PlusHit || SkillD.ExtendedFind("Lian_Ex_Counter", false) != null)
		{
			Cri = true;
		}
		return Damage;
	}

	public override void Init()
	{
		base.Init();
		// 20 defense plus Strength for the holder.
		this.PlusStat.def = 20f;
		this.PlusStat.Strength = true;
	}
}
