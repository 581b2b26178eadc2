using System;
using System.Xml.Serialization;
using GameDataEditor;

/// <summary>
/// Gold, souls, keys, journal records and other plain items of the Item_Misc schema. Stacking,
/// whether it stays outside the inventory and the price come from the data.
/// </summary>
[Serializable]
public class Item_Misc : ItemBase
{
	[XmlIgnore]
	public GDEItem_MiscData Data;

	public override void InputInfo(string key)
	{
		Data = new GDEItem_MiscData(key);
		outInventory = Data.outinventory;
		maxstack = Data.stack ? Data.MaxStack : 1;
	}

	public override string ToolTip()
	{
		return base.ToolTip() + "\n" + GetDescription + UseRemoveString(true, string.Empty);
	}

	public override int Price()
	{
		return Data.Price;
	}
}
