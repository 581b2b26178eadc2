/*
 * A player-side battle character built on BattleChar. It loads its skills and portrait from
 * character data and then adds itself to the ally team. It keeps its HP bars, strength and
 * overload indicators and buff icons in step with its stats. Every skill use passes through
 * UseSkillAfter, which spends team AP, counts actions and raises overload before the base class
 * acts. Damage and death add shakes and time-scale effects, and death removes this character's
 * cards from the team. Left and right moves step through the ally list to the next valid target.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameDataEditor;
using I2.Loc;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class BattleAlly : BattleChar
{
	public Transform TopPos;

	public Animator WindowAni;

	public Skill BasicSkill;

	public Transform BuffEffectLayer_1;

	public Transform BuffEffectLayer_2;

	public Transform BuffEffectLayer_3;

	public Animator AniStrangth;

	public Image HPMin;

	public GameObject HPBarTooltip;

	public BasicSkill MyBasicSkill;

	public Animator[] OverloadAni;

	public int BeforeAggro;

	public int lateupdate;

	public bool DeadCheck;

	/// <summary>
	/// Dummy characters always hold 0. Other values are capped at 3, and unless IsLucy is set, the
	/// first _Overload of the three OverloadAni indicators are switched on. For example, setting 5
	/// stores 3 and lights all three, while a value below 1 lights none.
	/// </summary>
	public override int Overload
	{
		get
		{
			return base.Overload;
		}
		set
		{
			if (Dummy)
			{
				_Overload = 0;
				return;
			}
			_Overload = value;
			if (_Overload >= 3)
			{
				_Overload = 3;
			}
			if (IsLucy)
			{
				return;
			}
			for (int i = 0; i < 3; i++)
			{
				OverloadAni[i].SetBool("On", value: false);
			}
			for (int j = 0; j < _Overload; j++)
			{
				OverloadAni[j].SetBool("On", value: true);
			}
		}
	}

	/// <summary>
	/// Both init overloads finish in Init2. This one fills Info from the data, while the other
	/// takes an existing Character and rebuilds GDECharacterData from its KeyData.
	/// </summary>
	public void init(GDECharacterData Data, BattleSystem system)
	{
		base.Info.Set_AllyData(Data);
		Init2(Data, system);
	}

	public void init(Character Data, BattleSystem system)
	{
		base.Info = Data;
		GDECharacterData data = new GDECharacterData(Data.KeyData);
		Init2(data, system);
	}

	/// <summary>
	/// The character registers itself in the ally team only as the last step, after its skills,
	/// portrait, Recovery, starting aggro and UI are set.
	/// </summary>
	private void Init2(GDECharacterData Data, BattleSystem system)
	{
		base.Skills = Skill.CharToSkills(this, system.AllyTeam);
		Skill skill = new Skill();
		skill.Init(base.Info.BasicSkill, this, system.AllyTeam);
		BasicSkill = skill;
		base.BattleInfo = system;
		// The face without glasses is used only when that sprite exists and the DeleteGlasses
		// option is on.
		if (Data.Face_NoGlass != null && SaveManager.NowData.GameOptions.DeleteGlasses)
		{
			UI.CharImage.GetComponent<Image>().sprite = Data.Face_NoGlass;
		}
		else
		{
			UI.CharImage.GetComponent<Image>().sprite = Misc.CreatSprite(Data.face);
		}
		UI.Charshader.init();
		// Recovery starts at current Hp, and HPMin draws it as a second bar behind the main one.
		base.Recovery = base.Info.Hp;
		AwakeChar();
		// This is the baseline that BuffUIUpdate compares against to detect aggro jumps.
		BeforeAggro = base.GetStat.AggroPer;
		UIUpdate();
		base.BattleInfo.AllyTeam.Chars.Add(this);
	}

	public override Vector3 GetPos()
	{
		return base.transform.position;
	}

	public override void BattleUpdate()
	{
		base.BattleUpdate();
	}

	public override Vector3 GetTopPos()
	{
		return TopPos.position;
	}

	public override void UIUpdate()
	{
		base.UIUpdate();
		UI.HPText.text = (base.Info.Hp + base.BarrierHP).ToString() + "/" + base.GetStat.maxhp;
		// When HP exceeds max HP, both bars are scaled against HP instead of maxhp. Only in that
		// case is the main HP fill set here.
		int num = base.GetStat.maxhp;
		if (num < base.HP)
		{
			num = base.HP;
			UI.HP.GetComponent<Image>().fillAmount = Misc.NumToPer(num, base.Info.Hp) / 100f;
		}
		HPMin.fillAmount = Misc.NumToPer(num, base.Recovery) / 100f;
		if (base.IsDead)
		{
			UI.CharImage.GetComponent<Image>().color = Color.gray;
			AniStrangth.SetBool("On", value: false);
		}
		else if (base.GetStat.Strength)
		{
			AniStrangth.SetBool("On", value: true);
		}
		else
		{
			AniStrangth.SetBool("On", value: false);
		}
		UI.CharAni.SetBool("Dead", base.IsDead);
		// lateupdate counts UIUpdate calls. On every tenth call the tooltip is hidden while a
		// target is being selected, and BuffUIUpdate runs.
		lateupdate++;
		if (lateupdate >= 10)
		{
			lateupdate = 0;
			if (base.BattleInfo.TargetSelecting)
			{
				HPBarTooltip.SetActive(value: false);
			}
			else
			{
				HPBarTooltip.SetActive(value: true);
			}
			BuffUIUpdate();
		}
	}

	public void BuffUIUpdate()
	{
		if (BattleSystem.instance != null && BeforeAggro != base.GetStat.AggroPer)
		{
			// A taunt pass runs only when aggro moved more than 21 from the recorded value. For
			// example, 30 to 52 triggers it, since 51 is less than 52, but 30 to 51 does not. The
			// flag is true when aggro fell.
			if (BeforeAggro + 21 < base.GetStat.AggroPer || BeforeAggro - 21 > base.GetStat.AggroPer)
			{
				bool flag = false;
				if (BeforeAggro > base.GetStat.AggroPer)
				{
					flag = true;
				}
				foreach (BattleEnemy enemy in BattleSystem.instance.EnemyList)
				{
					Buff.TauntSkill(enemy, this, flag);
				}
			}
			// The baseline is updated on any change, so small drifts never add up to a trigger.
			BeforeAggro = base.GetStat.AggroPer;
		}
		// Icons whose buff is flagged DestroyBuff are first collected and then destroyed in a
		// separate loop.
		List<BuffObject> list = new List<BuffObject>();
		BuffObject[] componentsInChildren = UI.BuffLayOut.GetComponentsInChildren<BuffObject>();
		foreach (BuffObject buffObject in componentsInChildren)
		{
			if (buffObject.MyBuff.DestroyBuff)
			{
				list.Add(buffObject);
			}
		}
		foreach (BuffObject item in list)
		{
			UnityEngine.Object.Destroy(item.gameObject);
		}
		// Field buffs are matched to Buffs by reference. Each one is bound to this character, set
		// up and added only once.
		foreach (Buff item2 in base.Info.Buffs_Field)
		{
			bool flag2 = false;
			foreach (Buff buff in base.Buffs)
			{
				if (buff == item2)
				{
					flag2 = true;
					break;
				}
			}
			if (!flag2)
			{
				item2.BChar = this;
				item2.Set(null);
				base.Buffs.Add(item2);
			}
		}
	}

	public override int Damage(BattleChar User, int Dmg, bool Cri = false, bool NODEF = false, bool NOEFFECT = false, int PlusPenetration = 0, bool IgnorehealPro = false, bool HealingPro = false)
	{
		// Dummy and Lucy characters take no damage and get no hit effects.
		if (Dummy || IsLucy)
		{
			return 0;
		}
		Dmg = base.Damage(User, Dmg, Cri, NODEF, NOEFFECT, PlusPenetration, IgnorehealPro, HealingPro);
		int num = 0;
		// A critical hit adds 10 to each shake strength.
		if (Cri)
		{
			num = 10;
		}
		if (!NOEFFECT)
		{
			UI.CharShake.ShakeEndbled(10 + num, 10 + num, 15);
			Camera.main.GetComponent<Shake>().ShakeEndbled(15 + num, 10 + num, 10);
			UI.CharAni.Play("HitFlash");
			// The time-scale effect is chosen only when at least 1 damage got through. It is a
			// deadly hit with stronger shakes when Recovery is at or below 0, a plain deadly hit
			// on a crit or when Hp is at or below 0, and HitAlly otherwise.
			if (Dmg >= 1)
			{
				if (base.Recovery <= 0)
				{
					base.BattleInfo.timescale.DeadelyHit();
					UI.CharShake.ShakeEndbled(30f, 30f, 36);
					Camera.main.GetComponent<Shake>().ShakeEndbled(40f, 20f, 40);
				}
				else if (Cri || base.Info.Hp <= 0)
				{
					base.BattleInfo.timescale.DeadelyHit();
				}
				else
				{
					base.BattleInfo.timescale.HitAlly();
				}
			}
		}
		return Dmg;
	}

	public override void FixedUpdate()
	{
		base.FixedUpdate();
		// DeadCheck is cleared every physics step, so Dead does its work at most once per step.
		DeadCheck = false;
	}

	public override int Heal(BattleChar User, float Hel, bool Cri = false, bool force = false, BattleChar.ChineHeal chineHeal = null)
	{
		return base.Heal(User, Hel, Cri, force, chineHeal);
	}

	public override void CharShake()
	{
		UI.CharShake.ShakeEndbled(10f, 10f, 15);
	}

	public void SkillTurnOnes()
	{
		TurnFlag = true;
	}

	public override void UseSkill(Skill skill, List<BattleChar> Target)
	{
		// When the confusion curse is held and the roll passes, the target is swapped for a random
		// character that IsSelect accepts. After 100 failed tries the original Target is kept.
		if (base.Info.Curses.Find((EquipCurse a) => a is Curse.Curse_confusion) != null && Misc.RandomPer(100, 66))
		{
			int num = 0;
			BattleChar random;
			while (true)
			{
				num++;
				random = BattleSystem.instance.GetGlobalChar().Random();
				if (BattleSystem.IsSelect(random, skill))
				{
					Target = base.BattleInfo.SkillTargetReturn(skill, random, null);
					break;
				}
				if (num >= 100)
				{
					break;
				}
			}
			GameObject gameObject = Misc.UIInst(base.BattleInfo.EffectView);
			if (base.Info.Ally)
			{
				gameObject.transform.position = GetPos();
			}
			else
			{
				gameObject.transform.position = GetTopPos();
			}
			gameObject.GetComponent<EffectView>().TextOut(base.Info.Ally, " " + ScriptLocalization.System_Curse.Confu_Text);
		}
		// AP and action counts are spent here even when the Phoenix passive stops the skill from
		// acting.
		UseSkillAfter(skill);
		if (base.Info.Passive is P_Phoenix && (base.Info.Passive as P_Phoenix).PhoenixPassiveDontAct(skill))
		{
			BattleSystem.DelayInput((base.Info.Passive as P_Phoenix).PhoenixDontAct());
		}
		else
		{
			base.UseSkill(skill, Target);
			ParticleOut(skill, Target);
		}
	}

	public override void UseSkill(Skill skill, List<Skill> Target)
	{
		foreach (Skill_Extended allExtended in skill.AllExtendeds)
		{
			if (Target != null)
			{
				// An exception from one extension is caught, so the remaining extensions still
				// receive the targets.
				try
				{
					allExtended.SkillTargetSingle(Target);
				}
				catch
				{
				}
			}
		}
		UseSkillAfter(skill);
		base.UseSkill(skill);
		SelfEffect(skill);
	}

	/// <summary>
	/// UsedApNum is recorded even for free skills. A free skill that came from an
	/// OriginalSelectSkill charges that original instead, recursively, and passes BasicOption on to
	/// it.
	/// </summary>
	public void UseSkillAfter(Skill skill)
	{
		int ap = skill.AP;
		skill.UsedApNum = ap;
		if (!skill.FreeUse)
		{
			if (!skill.IsNowCasting)
			{
				MyTeam.AP -= ap;
			}
			// On difficulty 1, overload rises only for Lucy on non-casting uses. On other
			// difficulties, each counted non-casting use adds 1.
			if (SaveManager.NowData.GameOptions.Difficulty == 1 && IsLucy && !skill.IsNowCasting)
			{
				Overload++;
			}
			if (!skill.NotCount && !skill.IsNowCasting)
			{
				ActionCount--;
				MyTeam.TurnActionNum++;
				if (SaveManager.NowData.GameOptions.Difficulty != 1)
				{
					Overload++;
				}
			}
			if (skill.BasicSkill)
			{
				MyBasicSkill.ThisSkillUse = true;
				foreach (Skill_Extended allExtended in MyBasicSkill.buttonData.AllExtendeds)
				{
					if (allExtended.SkillParticleLive != null)
					{
						UnityEngine.Object.Destroy(allExtended.SkillParticleLive);
					}
				}
				// On Difficalty 2 the basic skill cooldown becomes 2, or 1 when it has
				// BasicOption.
				if (SaveManager.Difficalty == 2)
				{
					MyBasicSkill.CoolDownNum = 2;
					if (MyBasicSkill.buttonData.BasicOption)
					{
						MyBasicSkill.CoolDownNum--;
					}
				}
				// A BasicOption basic skill locks only its own button. Otherwise every living
				// ally's basic skill without BasicOption is locked.
				if (MyBasicSkill.buttonData.BasicOption)
				{
					MyBasicSkill.InActive = true;
				}
				else
				{
					for (int i = 0; i < MyTeam.Chars.Count; i++)
					{
						BattleAlly battleAlly = MyTeam.Chars[i] as BattleAlly;
						if (!battleAlly.IsDead && battleAlly.MyBasicSkill != null && !battleAlly.MyBasicSkill.buttonData.BasicOption)
						{
							battleAlly.MyBasicSkill.InActive = true;
						}
					}
				}
			}
			foreach (IP_SkillUse_Team item in IReturn<IP_SkillUse_Team>(null))
			{
				if (item != null)
				{
					item.SkillUseTeam(skill);
				}
			}
		}
		else if (skill.OriginalSelectSkill != null)
		{
			if (skill.BasicOption)
			{
				skill.OriginalSelectSkill.BasicOption = true;
			}
			UseSkillAfter(skill.OriginalSelectSkill);
		}
		// Dummy and Lucy characters are excluded from the window deselect animation.
		if (!Dummy && !IsLucy)
		{
			WindowAni.SetTrigger("Deselected");
		}
	}

	public override void ParticleOut(Skill skill, List<BattleChar> Target)
	{
		base.ParticleOut(skill, Target);
		Vector3 effectPos = Vector3.zero;
		// For all-enemy skills, the target list is replaced by every enemy. The effect is placed
		// at the monster position's x, the mean enemy y and the smallest z among the enemies and
		// the monster position. For example, enemies at y 1 and y 3 give y 2.
		if (skill.MySkill.Target.Key == GDEItemKeys.s_targettype_all_enemy)
		{
			effectPos = BattleInfo.MonsterPos.transform.position;
			Target.Clear();
			float num = 0f;
			float num2 = BattleInfo.MonsterPos.transform.position.z;
			foreach (BattleEnemy enemy in base.BattleInfo.EnemyList)
			{
				Target.Add(enemy);
				num += enemy.GetPos().y;
				if (num2 > enemy.GetPos().z)
				{
					num2 = enemy.GetPos().z;
				}
			}
			num /= base.BattleInfo.EnemyList.Count;
			effectPos = new Vector3(effectPos.x, num, num2);
		}
		else if (skill.MySkill.Target.Key == GDEItemKeys.s_targettype_all_ally)
		{
			effectPos = BattleSystem.instance.AllyAllHit.transform.position;
		}
		ParticleOutEnd(skill, Target, effectPos);
	}

	public override void BlurCancel()
	{
		if (bluring)
		{
			base.BlurCancel();
			// The local position is saved before reparenting to AlignAlly and restored after it.
			// Because it is held in a Vector2, the local z becomes 0.
			Vector2 localPosition = base.transform.localPosition;
			base.transform.SetParent(GameObject.Find("AlignAlly").transform);
			base.transform.localPosition = localPosition;
		}
	}

	public override void Dead(bool notdeadeffect = false)
	{
		if (DeadCheck)
		{
			return;
		}
		DeadCheck = true;
		// A successful DeadImmune roll leaves the character at 1 Recovery, shows the held-out
		// effect and skips dying.
		if (Misc.RandomPer(100, GetStat.DeadImmune))
		{
			base.Recovery = 1;
			GameObject gameObject = Misc.UIInst(base.BattleInfo.EffectView);
			gameObject.transform.position = GetPos();
			gameObject.GetComponent<EffectView>().HeldOut(true);
			return;
		}
		UI.CharAni.SetBool("NearDead", value: false);
		base.Dead();
		base.Info.Hp = Misc.AntiMinus(base.Info.Hp);
		UI.CharShake.ShakeEndbled(20f, 10f, 30);
		Camera.main.GetComponent<Shake>().ShakeEndbled(30f, 30f, 20);
		base.BattleInfo.timescale.DeadelyHit();
		// After death, every buff is destroyed.
		for (int i = 0; i < base.Buffs.Count; i++)
		{
			base.Buffs[i].SelfDestroy();
		}
		// Hand cards are removed for any ally that is dead. The j-- relies on Delete taking the
		// card out of Skills, so the next card is not skipped.
		for (int j = 0; j < MyTeam.Skills.Count; j++)
		{
			if (MyTeam.Skills[j].Master.IsDead)
			{
				MyTeam.Skills[j].Delete(No_Regen: true);
				j--;
			}
		}
		// Only this character's cards are pulled from the deck and the used deck, with the index
		// stepped back after each removal.
		for (int k = 0; k < MyTeam.Skills_Deck.Count; k++)
		{
			if (MyTeam.Skills_Deck[k].Master == this)
			{
				MyTeam.Skills_Deck.RemoveAt(k);
				k--;
			}
		}
		for (int l = 0; l < MyTeam.Skills_UsedDeck.Count; l++)
		{
			if (MyTeam.Skills_UsedDeck[l].Master == this)
			{
				MyTeam.Skills_UsedDeck.RemoveAt(l);
				l--;
			}
		}
	}

	public override void TargetLook()
	{
		Camera.main.GetComponent<SmoothMove>().Rotate(base.BattleInfo.CamInit);
	}

	/// <summary>
	/// The search starts from this ally's index, or 0 if it is not found. It wraps past the end and
	/// hovers the first ally that is valid for the selected skill, giving up after 10 steps. With 4
	/// allies, starting from index 3 checks 0, 1, 2, 3 and so on.
	/// </summary>
	public override void RightMove()
	{
		int num = 0;
		for (int i = 0; i < base.BattleInfo.AllyList.Count; i++)
		{
			if (base.BattleInfo.AllyList[i] == this)
			{
				num = i;
				break;
			}
		}
		int num2 = 0;
		while (true)
		{
			num2++;
			num++;
			if (num >= base.BattleInfo.AllyList.Count)
			{
				num = 0;
			}
			if (BattleSystem.IsSelect(base.BattleInfo.AllyList[num], BattleSystem.instance.SelectedSkill))
			{
				base.BattleInfo.AllyList[num].PointerEnter();
				break;
			}
			if (num2 >= 10)
			{
				break;
			}
		}
	}

	/// <summary>
	/// This mirrors RightMove, stepping down and wrapping from 0 to the last ally.
	/// </summary>
	public override void LeftMove()
	{
		int num = 0;
		for (int i = 0; i < base.BattleInfo.AllyList.Count; i++)
		{
			if (base.BattleInfo.AllyList[i] == this)
			{
				num = i;
				break;
			}
		}
		int num2 = 0;
		while (true)
		{
			num2++;
			num--;
			if (num < 0)
			{
				num = base.BattleInfo.AllyList.Count - 1;
			}
			if (BattleSystem.IsSelect(base.BattleInfo.AllyList[num], BattleSystem.instance.SelectedSkill))
			{
				base.BattleInfo.AllyList[num].PointerEnter();
				break;
			}
			if (num2 >= 10)
			{
				break;
			}
		}
	}
}
