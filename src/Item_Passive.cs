/*
 * Passive item whose behaviour object is created by name from the PItem namespace. Its tier is
 * always 3, its Unchangeable flag comes from its record, and its tooltip offers only the discard
 * hint.
 */
using System;
using System.Xml.Serialization;
using GameDataEditor;
using I2.Loc;
using UnityEngine;

[Serializable]
public class Item_Passive : ItemBase
{
	/// <summary>
	/// Copied from the record; ItemBase.UnChangeable honours it only inside an ArkPartsInven.
	/// </summary>
	public bool Unchangeable;

	[XmlIgnore]
	public PassiveBase ItemScript = new PassiveBase();

	public override void InputInfo(string key)
	{
		GDEItem_PassiveData gDEItem_PassiveData = new GDEItem_PassiveData(key);
		Type type = Type.GetType("PItem." + gDEItem_PassiveData.passive_script);
		if (type != null)
		{
			ItemScript = (PassiveBase)Activator.CreateInstance(type);
			ItemScript.Init();
		}
		ItemClassNum = 3;
		if (gDEItem_PassiveData.Unchangeable)
		{
			Unchangeable = true;
		}
	}

	public override string ToolTip()
	{
		string text = base.ToolTip() + "\n" + I2.Loc.ScriptLocalization.System_ItemCategory.Passive + "\n";
		if (Unchangeable)
		{
			text = text + I2.Loc.ScriptLocalization.UI_Tooltip.PassiveItem_Unchangeable + "\n";
		}
		text = text + GetDescription + UseRemoveString(true, string.Empty);
		return text;
	}

	public override int Price()
	{
		return 1000;
	}
}
