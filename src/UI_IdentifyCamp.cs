/*
 * Camp version of identify. It uses the same rules for choosing an item but shows only the
 * inventory, uses up no scroll, and sets the camp's Identify flag when an item is chosen.
 */
using System.Collections.Generic;

public class UI_IdentifyCamp : UI, ITEM_USE
{
	private void Start()
	{
		List<ItemBase> list = new List<ItemBase>();
		list.AddRange(PlayData.TSavedata.Inventory);
		this.Inven.CreateInven(list);
	}

	private void Update()
	{
	}

	public void ItemUse(ItemObject select)
	{
		if (select.Item is Item_Equip)
		{
			((Item_Equip)select.Item)._Isidentify = true;
		}
		else
		{
			PlayData.TSavedata.IdentifyItems.Add(select.Item.itemkey);
		}
		this.Delete();
		// MainCamp must be assigned before any selection, because the flag is set on it after the
		// window closes.
		this.MainCamp.Identify = true;
	}

	public override void Delete()
	{
		base.Delete();
		PartyInventory.InvenM.ItemUpdateFromInven();
	}

	public override void SelfDestroy()
	{
		base.SelfDestroy();
	}

	public InventoryManager Inven = new InventoryManager();

	public ItemBase UseItem;

	public Camp MainCamp;
}
