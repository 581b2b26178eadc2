using System;
using System.Collections.Generic;
using GameDataEditor;
using I2.Loc;

/// <summary>
/// A skill book: the Item_Skill entry of the Item_Misc schema carrying one skill, set by Init
/// (ItemBase.GetItem(GDESkillData)). LucySkill marks a skill of Lucy's own category.
/// </summary>
[Serializable]
public class Item_Skill : Item_SkillBase
{
	public bool LucySkill;

	public void Init(GDESkillData skilldata)
	{
		SkillData = skilldata;
		LucySkill = skilldata.Category.Key == GDEItemKeys.SkillCategory_LucySkill;
		maxstack = 1;
		if (skilldata.Rare)
		{
			ItemClassNum = 3;
		}
	}

	public override string GetName => SkillData.Name;

	/// <summary>
	/// A book of the same skill (the base rebuilds an item from its key alone, which holds no skill).
	/// </summary>
	public override ItemBase Clone()
	{
		return GetItem(SkillData);
	}

	public override string GetDescription => SkillData.Description;

	public override string ToolTip()
	{
		return base.ToolTip() + "\n" + ScriptLocalization.System_ItemCategory.SkillBook + "\n" + GetDescription + UseRemoveString(true, string.Empty);
	}

	/// <summary>
	/// Shows the skill's card in the skill preview window.
	/// </summary>
	public void SkillView()
	{
		List<Skill> list = new List<Skill>();
		list.Add(Skill.TempSkill(SkillData.Key, PlayData.BattleDummy, PlayData.TempBattleTeam));
		SelectSkillList.NewSelectSkillList(true, ScriptLocalization.System_SkillSelect.SkillPreView, list, null, true, true);
	}

	/// <summary>
	/// Offers the book to each member (System/Item/Learn : name): the member picked learns the skill and the book is spent.
	/// </summary>
	public void RightClick()
	{
		List<ButtonData> list = new List<ButtonData>();
		foreach (Character character in PlayData.TSavedata.Party)
		{
			list.Add(new ButtonData
			{
				Text = ScriptLocalization.System_Item.Learn + " : " + character.Name,
				call = delegate
				{
					character.SkillAdd(SkillData);
					MyManager.DelItem(this, 1);
				}
			});
		}
		list.Add(new ButtonData
		{
			Text = ScriptLocalization.UI.Cancel
		});
		UIManager.InstantiateActive(UIManager.inst.SelectButtons).GetComponent<SelectButtons>().Init(list);
	}
}
