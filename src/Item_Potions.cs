/*
 * Stackable potion whose name and description stay hidden until its key is in the save's
 * identified list or Debug is set. InputInfo fixes field use, a stack of 9 and tier 1, and enables
 * battle use only when the record has a battle skill.
 */
using System;
using System.Xml.Serialization;
using GameDataEditor;
using UnityEngine;

[Serializable]
public class Item_Potions : Item_SkillBase
{
	[XmlIgnore]
	public GDEItem_PotionsData Data;

	public bool Debug;

	public override bool IsIdentify
	{
		get
		{
			// Debug forces the potion to count as identified regardless of the save data.
			if (Debug)
			{
				return true;
			}
			if (PlayData.TSavedata.IdentifyItems.Find((string a) => a == Data.Key) != null)
			{
				return true;
			}
			return false;
		}
	}

	public override void InputInfo(string key)
	{
		consume = true;
		Data = new GDEItem_PotionsData(key);
		if (Data.BattleUse != null)
		{
			active_battle = true;
			SkillData = Data.BattleUse;
		}
		active_field = true;
		maxstack = 9;
		ItemClassNum = 1;
	}

	public override string GetDescription
	{
		get
		{
			if (IsIdentify)
			{
				return base.GetDescription;
			}
			return I2.Loc.ScriptLocalization.System_Item.UnknownPotionNotice;
		}
	}

	public override string GetName
	{
		get
		{
			if (IsIdentify)
			{
				return base.GetName;
			}
			return I2.Loc.ScriptLocalization.System_Item.UnknownPotion;
		}
	}

	public override string ToolTip()
	{
		return base.ToolTip() + "\n" + I2.Loc.ScriptLocalization.System_ItemCategory.Potion + "\n" + GetDescription + UseRemoveString(false, I2.Loc.ScriptLocalization.System_Item.UseItem);
	}

	/// <summary>
	/// The handler is a class in the Potions namespace named after the key, falling back to the
	/// identify handler. It is always passed to FieldSystem for targeting, so the method returns
	/// false.
	/// </summary>
	public override bool Use()
	{
		UseitemBase useitemBase = new Potions.Potion_Idenfify();
		Type type = Type.GetType("Potions." + Data.Key);
		if (type != null)
		{
			useitemBase = (UseitemBase)Activator.CreateInstance(type);
		}
		useitemBase.MyItem = this;
		FieldSystem.instance.UseItem(useitemBase);
		return false;
	}

	public override int Price()
	{
		return 300;
	}
}
