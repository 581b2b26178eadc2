/*
 * Identify-scroll window. It lists a copy of the inventory list and each party member's equipment.
 * Choosing equipment marks that piece as identified; choosing any other item adds its key to the
 * save's identified list. In both cases one scroll is then used up and its effect plays.
 */
using System.Collections.Generic;
using GameDataEditor;
using TMPro;

public class UI_Identify : UI, ITEM_USE
{
	private void Start()
	{
		List<ItemBase> list = new List<ItemBase>();
		// A new list is filled from the inventory, so the view never holds the save's own list
		// object.
		list.AddRange(PlayData.TSavedata.Inventory);
		this.Inven.CreateInven(list);
		for (int i = 0; i < PlayData.TSavedata.Party.Count; i++)
		{
			this.Equip[i].CreateInven(PlayData.TSavedata.Party[i].Equip);
		}
		if (PlayData.TSavedata.IdentifyItems.Find((string a) => a == GDEItemKeys.Item_Scroll_Scroll_Identify) == null)
		{
			this.Text.text = "?????";
		}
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
		((Item_Scroll)this.UseItem).Debug = true;
		Scrolls.Scroll_UseDefult.ScrollUseEffect(this.UseItem.GetName, this.UseItem.itemkey);
		// The overridden Delete refreshes the party inventory after the base removal. Here it runs
		// before the scroll is removed from its manager.
		this.Delete();
		this.UseItem.MyManager.DelItem(this.UseItem, 1);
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

	public List<InventoryManager> Equip = new List<InventoryManager>();

	public ItemBase UseItem;

	public TextMeshProUGUI Text;
}
