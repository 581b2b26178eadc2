/*
 * Chargeable active item. InputInfo reads the active record for scene flags, the battle skill,
 * charges and class tier, and creates a field-use handler by name from the AItem namespace. Use
 * dispatches that handler by target type, and ToolTip combines usage context, remaining charges
 * and use hints.
 */
using System;
using GameDataEditor;

[Serializable]
public class Item_Active : Item_SkillBase
{
	public GDEItem_ActiveData Data;

	public int ChargeMax;

	public int _ChargeNow;

	public bool IsCharge;

	/// <summary>
	/// Default handler that InputInfo replaces when the named handler type exists.
	/// </summary>
	private UseitemBase UseClass = new UseitemBase();

	public int ChargeNow
	{
		get
		{
			return _ChargeNow;
		}
		set
		{
			// Only the upper bound is clamped: with ChargeMax 3, setting 5 stores 3, while values
			// below zero are stored unchanged.
			if (ChargeMax < value)
			{
				_ChargeNow = ChargeMax;
			}
			else
			{
				_ChargeNow = value;
			}
		}
	}

	public override void InputInfo(string key)
	{
		Data = new GDEItem_ActiveData(key);
		active_battle = Data.active_battle;
		active_field = Data.active_field;
		SkillData = Data.BattleUse;
		// A Charge of 0 means the item is not chargeable; IsCharge stays false and ChargeMax stays
		// 0.
		if (Data.Charge != 0)
		{
			IsCharge = true;
			ChargeMax = Data.Charge;
			ChargeNow = ChargeMax;
		}
		if (Data.Itemclass.Key == GameDataEditor.GDEItemKeys.ItemClass_UnCommon)
		{
			ItemClassNum = 1;
		}
		if (Data.Itemclass.Key == GameDataEditor.GDEItemKeys.ItemClass_Rare)
		{
			ItemClassNum = 2;
		}
		if (Data.Itemclass.Key == GameDataEditor.GDEItemKeys.ItemClass_Unique)
		{
			ItemClassNum = 3;
		}
		if (Data.Itemclass.Key == GameDataEditor.GDEItemKeys.ItemClass_Legendary)
		{
			ItemClassNum = 4;
		}
		if (Data.FieldUse != string.Empty)
		{
			// If no type matches "AItem." plus FieldUse, the default handler stays in place.
			Type type = Type.GetType("AItem." + Data.FieldUse);
			if (type != null)
			{
				UseClass = (UseitemBase)Activator.CreateInstance(type);
				UseClass.MyItem = this;
			}
		}
	}

	/// <summary>
	/// With no target, the item is used at once and returns true. Ally, dead-ally and teleport
	/// targets go to FieldSystem for selection and return false. Any other target key returns true
	/// without using the item.
	/// </summary>
	public override bool Use()
	{
		if (UseClass != null)
		{
			if (Data.Target.Key == "null" || Data.Target == null)
			{
				UseClass.Use();
				return true;
			}
			if (Data.Target.Key == GameDataEditor.GDEItemKeys.s_targettype_ally || Data.Target.Key == GameDataEditor.GDEItemKeys.s_targettype_deathally)
			{
				FieldSystem.instance.UseItem(UseClass);
				return false;
			}
			if (Data.Target.Key == GameDataEditor.GDEItemKeys.s_targettype_teleport)
			{
				FieldSystem.instance.UseItemfieldTarget(UseClass);
				return false;
			}
		}
		return true;
	}

	public override string ToolTip()
	{
		string text = "\n";
		bool flag = true;
		// Items usable in both scenes get no usage line; a single-scene item shown in the wrong
		// scene gets its line coloured and loses the use hint.
		if (active_battle && active_field)
		{
		}
		else if (active_battle)
		{
			text = "\n" + I2.Loc.ScriptLocalization.System_Item.UseBattle + "\n";
			if (BattleSystem.instance == null)
			{
				text = Misc.InputColor(text, "FF0000FF");
				flag = false;
			}
		}
		else if (active_field)
		{
			text = "\n" + I2.Loc.ScriptLocalization.System_Item.UseField + "\n";
			if (BattleSystem.instance != null)
			{
				text = Misc.InputColor(text, "FF0000FF");
				flag = false;
			}
		}
		string text2 = string.Empty;
		if (IsCharge)
		{
			text2 = "\n " + string.Format(I2.Loc.ScriptLocalization.System_Item.Charge, ChargeNow);
			text2 = Misc.InputColor(text2, "97D8FFFF");
			// No charges left also reduces the hints to the discard line only.
			if (ChargeNow == 0)
			{
				flag = false;
			}
		}
		return base.ToolTip() + "\n" + I2.Loc.ScriptLocalization.System_ItemCategory.Active + text + GetDescription + text2 + UseRemoveString(!flag, I2.Loc.ScriptLocalization.System_Item.UseItem);
	}

	public override string GetDescription
	{
		get
		{
			// The handler may extend the record's description text.
			if (UseClass != null)
			{
				return UseClass.DescExtended(base.GetDescription);
			}
			return base.GetDescription;
		}
	}
}
