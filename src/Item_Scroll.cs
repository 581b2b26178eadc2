/*
 * Stackable scroll with the same identification rule as potions: hidden name and description until
 * its key is identified or Debug is set. Scrolls are field-only, stack to 9 and use tier 1. Use
 * runs a class from the Scrolls namespace named after the item key.
 */
using System;
using System.Xml.Serialization;
using GameDataEditor;
using Scrolls;
using UnityEngine;

[Serializable]
public class Item_Scroll : ItemBase
{
	[XmlIgnore]
	public GDEItem_ScrollData Data;

	/// <summary>
	/// Debug forces the scroll to count as identified regardless of the save data.
	/// </summary>
	public bool Debug;

	public override bool IsIdentify
	{
		get
		{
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

	public override int Price()
	{
		return 180;
	}

	public override void InputInfo(string key)
	{
		consume = true;
		Data = new GDEItem_ScrollData(key);
		active_battle = false;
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
			return I2.Loc.ScriptLocalization.System.Item_UnknownItemNotice;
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
			return I2.Loc.ScriptLocalization.System_Item.UnknownScroll;
		}
	}

	public override string ToolTip()
	{
		return base.ToolTip() + "\n" + I2.Loc.ScriptLocalization.System_ItemCategory.Scroll + "\n" + GetDescription + UseRemoveString(false, I2.Loc.ScriptLocalization.System_Item.UseItem);
	}

	/// <summary>
	/// If a class matches the key, the character stat window is closed when open and ScrollUse's
	/// result is returned. A key with no matching class returns true without any effect.
	/// </summary>
	public override bool Use()
	{
		Scroll_UseDefult scroll_UseDefult = new Scroll_UseDefult();
		Type type = Type.GetType("Scrolls." + Data.Key);
		if (type != null)
		{
			scroll_UseDefult = (Scroll_UseDefult)Activator.CreateInstance(type);
			scroll_UseDefult.MyItem = this;
			if (UIManager.inst.CharstatUI.activeInHierarchy)
			{
				UIManager.CharstatClose();
			}
			return scroll_UseDefult.ScrollUse();
		}
		return true;
	}
}
