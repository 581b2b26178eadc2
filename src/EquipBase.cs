using System.Xml.Serialization;

/// <summary>
/// Base of the scripts of equipment, enchantments and curses. MyChar is the character wearing the
/// item (set by Character when it sums its stats); MyItem is the item and is set again after a
/// save is loaded, so it is not written to the save.
/// </summary>
public class EquipBase : Passive_Char
{
	[XmlIgnore]
	public Item_Equip MyItem;

	public static ItemBase GetItem(string key)
	{
		return ItemBase.GetItem(key);
	}
}
