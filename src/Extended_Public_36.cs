/*
 * Damage grows with a battle-wide use count. A BV_Public_36 battle value holds UseNum, and each
 * use raises it through a delayed coroutine. Base damage is then UseNum times 4; for example,
 * three uses give 12.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GameDataEditor;

public class BV_Public_36
{
	/// <summary>
	/// One counter per battle, found by type and shared by every skill with this extension.
	/// </summary>
	public int UseNum;
}

public class Extended_Public_36 : Skill_Extended
{
	public int UseNum;

	private int PlusAtk = 4;

	public override string DescExtended(string desc)
	{
		return base.DescExtended(desc).Replace("&a", this.PlusAtk.ToString());
	}

	public override void FixedUpdate()
	{
		base.FixedUpdate();
		// The first update only creates the counter, so the bonus starts on the next update.
		if (BattleSystem.instance.GetBattleValue<BV_Public_36>() == null)
		{
			BattleSystem.instance.BattleValues.Add(new BV_Public_36());
		}
		else
		{
			this.SkillBasePlus.Target_BaseDMG = BattleSystem.instance.GetBattleValue<BV_Public_36>().UseNum * this.PlusAtk;
		}
	}

	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		BattleSystem.DelayInput(this.UseNumPlus());
	}

	public IEnumerator UseNumPlus()
	{
		BattleSystem.instance.GetBattleValue<BV_Public_36>().UseNum++;
		yield return null;
		yield break;
	}
}
