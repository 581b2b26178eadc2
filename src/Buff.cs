/*
 * Models battle buffs and debuffs as a list of stacks, each recording who applied it and how many
 * turns it has left. DataToBuff builds a Buff, or a subclass named in the data, from game data;
 * Set then creates its icon. Afterwards FixedUpdate reapplies BuffStat and TurnUpdate counts
 * stacks down and updates the timer fill. Removal goes through SelfDestroy or StackDestroy, which
 * mark DestroyBuff, and AfterCheck then takes the buff out of its lists and destroys the icon.
 * Tick, the view methods and DescInit compute damage and healing per stack from each applier's
 * stats, and TauntSkill retargets enemy cast skills.
 */
using System;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using GameDataEditor;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One application of a buff: the character who applied it and its remaining turns.
/// </summary>
public class StackBuff
{
	public BattleChar UseState;

	/// <summary>
	/// Decremented in TurnUpdate and removed when it reaches exactly 0; a stack created with 0 goes
	/// to -1 and never expires by time.
	/// </summary>
	public int RemainTime;
}

public class LucyBuff : Buff
{
	public bool AllBuff;
}

public class Buff : Passive_Char
{
	public virtual void BuffStat()
	{
	}

	public virtual void BuffOneAwake()
	{
	}

	/// <summary>
	/// For each enemy cast skill whose caster is Char, the AI target selection is run again. With
	/// AggroDown false the skill is retargeted only if AgrroChangeChar is in the new list, and with
	/// AggroDown true only if it is not. A mismatch returns from the whole method, so later skills
	/// are not examined.
	/// </summary>
	public static void TauntSkill(BattleChar Char, BattleChar AgrroChangeChar, bool AggroDown = false)
	{
		for (int i = 0; i < BattleSystem.instance.EnemyCastSkills.Count; i++)
		{
			if (BattleSystem.instance.EnemyCastSkills[i].Usestate == Char)
			{
				List<BattleChar> list = (BattleSystem.instance.EnemyCastSkills[i].Usestate as BattleEnemy).Ai.TargetSelect(BattleSystem.instance.EnemyCastSkills[i].skill);
				if (AggroDown)
				{
					bool flag = false;
					using (List<BattleChar>.Enumerator enumerator = list.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							if (AgrroChangeChar == enumerator.Current)
							{
								flag = true;
							}
						}
					}
					if (flag)
					{
						return;
					}
				}
				else
				{
					bool flag2 = false;
					using (List<BattleChar>.Enumerator enumerator = list.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							if (AgrroChangeChar == enumerator.Current)
							{
								flag2 = true;
							}
						}
					}
					if (!flag2)
					{
						return;
					}
				}
				// The first selected character becomes the target; for PlusRandom targeting with
				// two or more picks, the second becomes TargetPlus.
				BattleSystem.instance.EnemyCastSkills[i].Target = list[0];
				if (BattleSystem.instance.EnemyCastSkills[i].skill.MySkill.Target.Key == GDEItemKeys.s_targettype_enemy_PlusRandom && list.Count >= 2)
				{
					BattleSystem.instance.EnemyCastSkills[i].TargetPlus = list[1];
				}
				// The "target changed" popup only appears when Char has Buff_B_Control_P.
				if (Char.BuffFind(GDEItemKeys.Buff_B_Control_P, false))
				{
					EffectView.TextOutSimple(Char, ScriptLocalization.UI_Battle.TargetChanged);
				}
			}
		}
	}

	public BattleChar Usestate_F
	{
		get
		{
			// Applier of the oldest stack, or null when no stacks remain.
			if (this.StackInfo.Count == 0)
			{
				return null;
			}
			return this.StackInfo[0].UseState;
		}
	}

	public BattleChar Usestate_L
	{
		get
		{
			if (this.StackInfo.Count - 1 == -1)
			{
				return null;
			}
			return this.StackInfo[this.StackInfo.Count - 1].UseState;
		}
	}

	public int StackNum
	{
		get
		{
			return this.StackInfo.Count;
		}
	}

	/// <summary>
	/// Builds tags from SED.Buffs, pairing each with the BuffPlusTagPer at the same index, or 0
	/// when that list is shorter. Each PlusBuffs entry whose key matches a base entry is inserted
	/// before that entry and removed from PlusBuffs, and the rest are appended. For base [A,B] and
	/// plus [B',C] the result is [A,B',B,C]. PlusBuffs is changed by this call and must not be
	/// null.
	/// </summary>
	public static List<BuffTag> BuffsSort(GDESkillEffectData SED, List<BuffTag> PlusBuffs)
	{
		List<BuffTag> list = new List<BuffTag>();
		if (SED != null && SED.Buffs != null)
		{
			int num = 0;
			foreach (GDEBuffData gdebuffData in SED.Buffs)
			{
				int plusTagPer = 0;
				if (SED.BuffPlusTagPer != null && SED.BuffPlusTagPer.Count > num)
				{
					plusTagPer = SED.BuffPlusTagPer[num];
				}
				BuffTag item = new BuffTag
				{
					BuffData = gdebuffData,
					PlusTagPer = plusTagPer
				};
				list.Add(item);
				num++;
			}
		}
		for (int i = 0; i < list.Count; i++)
		{
			for (int j = 0; j < PlusBuffs.Count; j++)
			{
				if (list[i].BuffData.Key == PlusBuffs[j].BuffData.Key)
				{
					list.Insert(i, PlusBuffs[j]);
					PlusBuffs.Remove(PlusBuffs[j]);
					j--;
				}
			}
		}
		list.AddRange(PlusBuffs);
		return list;
	}

	/// <summary>
	/// Removes up to Num stacks from the front, the oldest ones; it stops removing once the list is
	/// empty or its first entry is null.
	/// </summary>
	private void StackRemove(int Num)
	{
		for (int i = 0; i < Num; i++)
		{
			if (this.StackInfo.Count >= 1 && this.StackInfo[0] != null)
			{
				this.StackInfo.RemoveAt(0);
			}
		}
	}

	public void SelfStackDestroy()
	{
		this.StackRemove(1);
		if (this.StackNum <= 0)
		{
			this.SelfDestroy();
		}
	}

	public virtual bool UseSkillBuff(Skill MySkill)
	{
		return true;
	}

	public virtual void SelfdestroyPlus()
	{
	}

	/// <summary>
	/// With isStackDestroy set, each call drops one stack and goes no further until none remain. In
	/// that case StackDestroy itself sets DestroyBuff, so the check below returns and the detaching
	/// is left to AfterCheck.
	/// </summary>
	public void SelfDestroy()
	{
		if (!this.StackDestroy())
		{
			return;
		}
		if (this.DestroyBuff)
		{
			return;
		}
		if (this.BE != null)
		{
			// When a BuffEffect exists, the delete delay is queued on the owner's EffectDelays to
			// play in order with other effects.
			this.BChar.BattleInfo.EffectDelays.Enqueue(BattleSystem.instance.BuffDeleteDelay(this, false));
		}
		this.SelfdestroyPlus();
		this.DestroyBuff = true;
		UnityEngine.Object.Destroy(this.BuffIcon);
	}

	public bool StackDestroy()
	{
		if (this.isStackDestroy)
		{
			this.StackRemove(1);
			if (this.StackNum == 0)
			{
				this.DestroyBuff = true;
				return true;
			}
			return false;
		}
		return true;
	}

	/// <summary>
	/// The class comes from ClassName by reflection, with a plain Buff as the fallback. A null Char
	/// makes Use the owner. A LifeTime argument overrides only the first stack's RemainTime, and
	/// buff.LifeTime keeps the data value as the full timer span. A data LifeTime of 0 marks the
	/// buff TimeUseless.
	/// </summary>
	public static Buff DataToBuff(GDEBuffData _BuffData, BattleChar Char, BattleChar Use, int LifeTime = -1, bool view = false)
	{
		Buff buff = new Buff();
		Type type = Type.GetType(_BuffData.ClassName);
		if (type != null)
		{
			buff = (Buff)Activator.CreateInstance(type);
		}
		buff.BuffData = _BuffData;
		buff.BChar = Char;
		StackBuff stackBuff = new StackBuff();
		if (Char != null)
		{
			buff.MyChar = Char.Info;
		}
		else
		{
			buff.BChar = Use;
			buff.MyChar = Use.Info;
		}
		if (buff.BuffData.LifeTime != 0f)
		{
			if (LifeTime != -1)
			{
				stackBuff.RemainTime = LifeTime;
				buff.LifeTime = (int)buff.BuffData.LifeTime;
			}
			else
			{
				stackBuff.RemainTime = (int)buff.BuffData.LifeTime;
				buff.LifeTime = (int)buff.BuffData.LifeTime;
			}
		}
		else
		{
			buff.TimeUseless = true;
		}
		buff.SkillCautionView = _BuffData.UseSkillDebuff;
		if (_BuffData.Barrier >= 1)
		{
			buff.BarrierHP = _BuffData.Barrier;
		}
		stackBuff.UseState = Use;
		buff.StackInfo.Add(stackBuff);
		buff.CantDisable = buff.BuffData.Cantdisable;
		buff.View = view;
		// Init applies BuffStat before the base initialization.
		buff.Init();
		return buff;
	}

	/// <summary>
	/// In battle the icon goes into the owner's BuffLayOut. In the field it goes into the Lucy or
	/// ally-window align and is flagged fieldobject for tooltips. Exceptions in the field branch
	/// are swallowed, leaving the icon unparented.
	/// </summary>
	public Buff Set(Transform Parent = null)
	{
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(new GDEGameobjectDatasData(GDEItemKeys.GameobjectDatas_GUI_BuffIcon).Gameobject);
		this.BuffIcon = gameObject;
		this.BuffIconScript = this.BuffIcon.GetComponent<BuffObject>();
		this.BuffIconScript.Icon.sprite = Misc.CreatSprite(this.BuffData.Icon);
		if (Parent == null)
		{
			if (BattleSystem.instance != null)
			{
				this.BuffIcon.transform.SetParent(this.BChar.UI.BuffLayOut.transform);
			}
			else
			{
				try
				{
					if (this.BChar.IsLucy)
					{
						this.BuffIcon.transform.SetParent(FieldSystem.instance.LucyM.Align.transform);
					}
					else
					{
						this.BuffIcon.transform.SetParent(this.BChar.Info.GetAllyWindow.BuffAlign.transform);
					}
					this.BuffIconScript.fieldobject = true;
				}
				catch
				{
				}
			}
		}
		else
		{
			this.BuffIcon.transform.SetParent(Parent);
		}
		this.Sprite = this.BuffIconScript.Icon;
		this.Timer = this.BuffIconScript.IconTimer;
		if (this.BuffData.Debuff)
		{
			if (this.BuffData.BuffTag.Key == GDEItemKeys.BuffTag_CrowdControl)
			{
				this.BuffIconScript.Border.sprite = this.BuffIconScript.BorderCC;
			}
			else if (this.BuffData.BuffTag.Key == GDEItemKeys.BuffTag_DOT)
			{
				this.BuffIconScript.Border.sprite = this.BuffIconScript.BorderDot;
			}
			else
			{
				this.BuffIconScript.Border.sprite = this.BuffIconScript.BorderRed;
			}
		}
		else
		{
			// Non-debuff icons move to the front of the layout, so buffs are listed before
			// debuffs.
			this.BuffIcon.transform.SetAsFirstSibling();
		}
		this.Timer.sprite = this.Sprite.sprite;
		if (this.TimeUseless)
		{
			// Timeless buffs show no countdown overlay.
			this.Timer.gameObject.SetActive(false);
		}
		Misc.UIInit(this.BuffIcon);
		if (this.IsHide)
		{
			this.BuffIcon.SetActive(false);
		}
		// The back-link lets BuffObject show the stack count and the tooltip.
		gameObject.GetComponent<BuffObject>().MyBuff = this;
		return this;
	}

	/// <summary>
	/// Text after "&lt;Hard&gt;" is cut off unless Difficalty is 2; at 2 the marker becomes red
	/// colour plus sprite 4. For example, "Deal 10.&lt;Hard&gt;Stun" shows "Deal 10." on other
	/// difficulties.
	/// </summary>
	public virtual string DescExtended()
	{
		string text = this.BuffData.Description;
		if (SaveManager.Difficalty != 2 && text.Contains("<Hard>"))
		{
			text = text.Substring(0, text.IndexOf("<Hard>"));
		}
		else if (SaveManager.Difficalty == 2 && text.Contains("<Hard>"))
		{
			text = text.Replace("<Hard>", "<color=#FF0000><sprite=4>");
		}
		return text;
	}

	public override string DescExtended(string desc)
	{
		return base.DescExtended(desc);
	}

	public static string BuffDes(Buff buff, int viewtarget = 0)
	{
		string str = string.Empty;
		string text = string.Empty;
		if (viewtarget == 1)
		{
			text = text + ScriptLocalization.UI_Battle_Buff.Target_Target + " : ";
		}
		if (viewtarget == 2)
		{
			text = text + ScriptLocalization.UI_Battle_Buff.Target_Self + " : ";
		}
		// The tag icon is drawn here only when View is false; DescInit draws it only when View is
		// true, so it appears once either way.
		if (!buff.View)
		{
			if (buff.BuffData.BuffTag.Key == GDEItemKeys.BuffTag_CrowdControl)
			{
				text += "<sprite name=\"CC\">";
			}
			if (buff.BuffData.BuffTag.Key == GDEItemKeys.BuffTag_Debuff)
			{
				text += "<sprite name=\"Debuff\">";
			}
			if (buff.BuffData.BuffTag.Key == GDEItemKeys.BuffTag_DOT)
			{
				text += "<sprite name=\"DOT\">";
			}
		}
		// MaxStack of 2 or more shows the count, such as " (2/3)".
		if (buff.BuffData.MaxStack >= 2)
		{
			text = text + buff.BuffData.Name + Misc.InputColor(string.Concat(new object[]
			{
				" (",
				buff.StackNum,
				"/",
				buff.BuffData.MaxStack,
				")"
			}), "FFC045");
		}
		else
		{
			text += buff.BuffData.Name;
		}
		str += SkillToolTip.ColorChange("FFF4BF", text);
		return str + buff.DescInit();
	}

	public override string DescInit()
	{
		string text = string.Empty;
		if (this.View && this.BuffData.BuffTag != null && this.BuffData.BuffTag.Key != string.Empty && this.BuffData.BuffTag.Key != "null" && this.BuffData.Debuff)
		{
			// Shown chance = TagPer + PlusTagPer + the first applier's matching HIT stat; for
			// example 50 + 10 + 15 reads "65%". This needs at least one stack.
			int num = this.PlusTagPer;
			if (this.BuffData.BuffTag.Key == GDEItemKeys.BuffTag_CrowdControl)
			{
				text += "\n<sprite name=\"CC\">";
				num += (int)this.Usestate_F.GetStat.HIT_CC;
			}
			if (this.BuffData.BuffTag.Key == GDEItemKeys.BuffTag_Debuff)
			{
				text += "\n<sprite name=\"Debuff\">";
				num += (int)this.Usestate_F.GetStat.HIT_DEBUFF;
			}
			if (this.BuffData.BuffTag.Key == GDEItemKeys.BuffTag_DOT)
			{
				text += "\n<sprite name=\"DOT\">";
				num += (int)this.Usestate_F.GetStat.HIT_DOT;
			}
			text = text + ScriptLocalization.UI_Battle_Buff.DebuffSR + " : " + Misc.InputColor((this.BuffData.TagPer + num).ToString() + "%", "FFC045");
		}
		if (this.CantDisable)
		{
			text += SkillToolTip.ColorChange("FFC045", Misc.InputLine(30) + ScriptLocalization.UI_Battle_Buff.CantDisable);
		}
		if (this.BuffData.IsFieldBuff)
		{
			text = text + "\n" + ScriptLocalization.UI_Battle_Buff.FieldBuff;
		}
		text += base.DescInit();
		int num2 = 0;
		// In battle each stack uses its own applier's atk; outside battle the first applier's
		// result is multiplied by the stack count.
		if (BattleSystem.instance != null)
		{
			foreach (StackBuff stackBuff in this.StackInfo)
			{
				num2 += BattleChar.CalculationResult(stackBuff.UseState.GetStat.atk, this.BuffData.Tick.DMG_Per, this.BuffData.Tick.DMG_Base + this.PlusDamageTick);
			}
		}
		else
		{
			num2 = BattleChar.CalculationResult(this.Usestate_F.GetStat.atk, this.BuffData.Tick.DMG_Per, this.BuffData.Tick.DMG_Base + this.PlusDamageTick) * this.StackNum;
		}
		if (num2 >= 1)
		{
			text = text + "\n" + string.Format(ScriptLocalization.UI_Battle_Buff.TickDamage, num2);
		}
		int num3 = 0;
		if (BattleSystem.instance != null)
		{
			foreach (StackBuff stackBuff2 in this.StackInfo)
			{
				num3 += BattleChar.CalculationResult(stackBuff2.UseState.GetStat.reg, this.BuffData.Tick.HEAL_Per, this.BuffData.Tick.HEAL_Base + this.PlusHealTick);
			}
		}
		else
		{
			num3 = BattleChar.CalculationResult(this.Usestate_F.GetStat.reg, this.BuffData.Tick.HEAL_Per, this.BuffData.Tick.HEAL_Base + this.PlusHealTick) * this.StackNum;
		}
		if (num3 >= 1)
		{
			text = text + "\n" + string.Format(ScriptLocalization.UI_Battle_Buff.TickHeal, num3);
		}
		if (this.BuffData.Tick.HEAL_MaxHpPer >= 1)
		{
			text = text + "\n" + string.Format(ScriptLocalization.UI_Battle_Buff.TickPerHeal, this.BuffData.Tick.HEAL_MaxHpPer * this.StackNum);
		}
		if (this.BarrierHP >= 1)
		{
			string str = text;
			text = string.Concat(new object[]
			{
				str,
				"\n",
				this.BarrierHP,
				ScriptLocalization.UI_Battle_Buff.Barrier
			});
		}
		string text2 = this.DescExtended();
		// The separator is added only for non-empty extended text, while the coloured block is
		// appended in both cases.
		if (text2 != string.Empty)
		{
			text += Misc.InputLine(30);
		}
		text += SkillToolTip.ColorChange("BAB6EC", text2);
		return text;
	}

	public override void Init()
	{
		this.BuffStat();
		base.Init();
	}

	public override void FixedUpdate()
	{
		// Once marked destroyed, the buff stops reapplying BuffStat.
		if (this.DestroyBuff)
		{
			return;
		}
		this.BuffStat();
		base.FixedUpdate();
	}

	public override void TurnUpdate()
	{
		// Buffs with a missing or inactive icon never tick down; IsHide deactivates the icon in
		// Set, so hidden buffs never tick down either.
		if (this.BuffIcon == null)
		{
			return;
		}
		if (!this.BuffIcon.activeInHierarchy)
		{
			return;
		}
		if (this.BChar == null)
		{
			// A null owner triggers SelfDestroy, but the countdown below still runs.
			this.SelfDestroy();
		}
		for (int i = 0; i < this.StackInfo.Count; i++)
		{
			this.StackInfo[i].RemainTime--;
			if (this.StackInfo[i].RemainTime == 0)
			{
				// DestroyByTurn runs once for every stack that expires, before that stack is
				// removed; i-- keeps the loop on the next stack.
				this.DestroyByTurn();
				this.StackInfo.RemoveAt(i);
				i--;
			}
		}
		if (this.StackNum == 0)
		{
			this.SelfDestroy();
			return;
		}
		int num = 0;
		foreach (StackBuff stackBuff in this.StackInfo)
		{
			if (num <= stackBuff.RemainTime)
			{
				num = stackBuff.RemainTime;
			}
		}
		// The fill tracks the stack with the most turns left, measured against LifeTime.
		this.Timer.fillAmount = -(Misc.NumToPer((float)this.LifeTime, (float)num) / 100f) + 1f;
	}

	public virtual void DestroyByTurn()
	{
	}

	public void RemoveBuffList()
	{
		// Field buffs are also kept in the owner's Info.Buffs_Field and must leave both lists.
		if (this.BuffData.IsFieldBuff)
		{
			this.BChar.Info.Buffs_Field.Remove(this);
			this.BChar.Buffs.Remove(this);
			return;
		}
		this.BChar.Buffs.Remove(this);
	}

	/// <summary>
	/// Does the actual detaching for marked buffs and returns true when it did.
	/// </summary>
	public bool AfterCheck()
	{
		if (this.DestroyBuff)
		{
			this.RemoveBuffList();
			UnityEngine.Object.Destroy(this.BuffIcon);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Net HP change per turn: damage counts as positive and healing as negative. The max-HP
	/// percentage heal is subtracted once per stack, and the result is 0 when the Tick key is
	/// "null".
	/// </summary>
	public int Tick()
	{
		int num = 0;
		if (this.BuffData.Tick.Key != "null")
		{
			foreach (StackBuff stackBuff in this.StackInfo)
			{
				num += BattleChar.CalculationResult(stackBuff.UseState.GetStat.atk, this.BuffData.Tick.DMG_Per, this.BuffData.Tick.DMG_Base + this.PlusDamageTick);
				num -= BattleChar.CalculationResult(stackBuff.UseState.GetStat.reg, this.BuffData.Tick.HEAL_Per, this.BuffData.Tick.HEAL_Base + this.PlusHealTick);
				num -= (int)Misc.PerToNum(this.BChar.GetStat.maxhp, this.BuffData.Tick.HEAL_MaxHpPer);
			}
		}
		return num;
	}

	public int DotDMGView()
	{
		int num = 0;
		foreach (StackBuff stackBuff in this.StackInfo)
		{
			num += BattleChar.CalculationResult(stackBuff.UseState.GetStat.atk, this.BuffData.Tick.DMG_Per, this.BuffData.Tick.DMG_Base + this.PlusDamageTick);
		}
		return num;
	}

	public int DotHealView()
	{
		int num = 0;
		foreach (StackBuff stackBuff in this.StackInfo)
		{
			num += BattleChar.CalculationResult(stackBuff.UseState.GetStat.reg, this.BuffData.Tick.HEAL_Per, this.BuffData.Tick.HEAL_Base + this.PlusHealTick);
		}
		// The max-HP percentage heal is added once here, not once per stack.
		num += (int)Misc.PerToNum(this.BChar.GetStat.maxhp, this.BuffData.Tick.HEAL_MaxHpPer);
		return num;
	}

	/// <summary>
	/// Full duration from data, used as the denominator of the timer fill.
	/// </summary>
	public int LifeTime;

	public int BarrierHP;

	public bool TimeUseless;

	public bool PartyBarrier;

	public GameObject BuffIcon;

	public BuffObject BuffIconScript;

	public Image Timer;

	public Image Sprite;

	public bool FirstTurn;

	public bool CantDisable;

	public bool IsHide;

	public GDEBuffData BuffData;

	public bool DontHit;

	public bool DestroyBuff;

	public bool View;

	public BuffEffect BE;

	public bool EffectOut;

	public BattleChar BChar;

	public List<StackBuff> StackInfo = new List<StackBuff>();

	/// <summary>
	/// When set, destroy requests remove one stack at a time instead of the whole buff.
	/// </summary>
	public bool isStackDestroy;

	public bool CautionView;

	public bool SkillCautionView;

	public bool LucyAllAlly;

	/// <summary>
	/// Added to the data TagPer in the chance shown by DescInit.
	/// </summary>
	public int PlusTagPer;

	/// <summary>
	/// Added to the base tick heal and damage values in every per-stack calculation.
	/// </summary>
	public int PlusHealTick;

	public int PlusDamageTick;

	public List<global::ItemBase> Itemviews = new List<global::ItemBase>();
}
