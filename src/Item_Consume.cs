/*
 * Stackable consumable. InputInfo marks it consumed and reads its record for scene flags, the
 * battle skill, stack limit and class tier. Use builds a fresh handler from the UseItem namespace
 * on each call and dispatches it by target type, as active items do. ToolTip notes where the item
 * can be used.
 */
using System;
using GameDataEditor;

[Serializable]
public class Item_Consume : Item_SkillBase
{
	public GDEItem_ConsumeData Data;

	public override void InputInfo(string key)
	{
		consume = true;
		Data = new GDEItem_ConsumeData(key);
		active_battle = Data.active_battle;
		active_field = Data.active_field;
		SkillData = Data.BattleUse;
		maxstack = Data.Stack;
		if (Data.itemClass.Key == GameDataEditor.GDEItemKeys.ItemClass_UnCommon)
		{
			ItemClassNum = 1;
		}
		if (Data.itemClass.Key == GameDataEditor.GDEItemKeys.ItemClass_Rare)
		{
			ItemClassNum = 2;
		}
		if (Data.itemClass.Key == GameDataEditor.GDEItemKeys.ItemClass_Unique)
		{
			ItemClassNum = 3;
		}
		if (Data.itemClass.Key == GameDataEditor.GDEItemKeys.ItemClass_Legendary)
		{
			ItemClassNum = 4;
		}
	}

	public override string ToolTip()
	{
		string text = string.Empty;
		bool flag = true;
		// Same scene rule as active items: a single-scene item shown outside its scene has its
		// line coloured and keeps only the discard hint.
		if (active_battle && active_field)
		{
		}
		else if (active_battle)
		{
			text = "\n" + I2.Loc.ScriptLocalization.System_Item.UseBattle;
			if (BattleSystem.instance == null)
			{
				text = Misc.InputColor(text, "FF0000FF");
				flag = false;
			}
		}
		else if (active_field)
		{
			text = "\n" + I2.Loc.ScriptLocalization.System_Item.UseField;
			if (BattleSystem.instance != null)
			{
				text = Misc.InputColor(text, "FF0000FF");
				flag = false;
			}
		}
		return base.ToolTip() + "\n" + I2.Loc.ScriptLocalization.System_ItemCategory.Consume + text + "\n" + GetDescription + base.UseRemoveString(!flag, I2.Loc.ScriptLocalization.System_Item.UseItem);
	}

	public override bool Use()
	{
		UseitemBase useitemBase = new UseitemBase();
		// An empty FieldUse returns true without doing anything.
		if (Data.FieldUse != string.Empty)
		{
			// If no type matches the name, the plain UseitemBase is still dispatched below.
			Type type = Type.GetType("UseItem." + Data.FieldUse);
			if (type != null)
			{
				useitemBase = (UseitemBase)Activator.CreateInstance(type);
				useitemBase.MyItem = this;
			}
			// Target handling: none uses at once and returns true; ally, dead-ally and teleport
			// targets defer to FieldSystem and return false.
			if (Data.Target.Key == "null" || Data.Target == null)
			{
				useitemBase.Use();
				return true;
			}
			if (Data.Target.Key == GameDataEditor.GDEItemKeys.s_targettype_ally || Data.Target.Key == GameDataEditor.GDEItemKeys.s_targettype_deathally)
			{
				FieldSystem.instance.UseItem(useitemBase);
				return false;
			}
			if (Data.Target.Key == GameDataEditor.GDEItemKeys.s_targettype_teleport)
			{
				FieldSystem.instance.UseItemfieldTarget(useitemBase);
				return false;
			}
		}
		return true;
	}

	public override int Price()
	{
		return 200;
	}
}
