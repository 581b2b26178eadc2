/*
 * Midas-scroll window. Start fills the inventory view and one equipment view per party member, and
 * shows the text as ????? until the Midas scroll is identified. ItemUse turns the chosen item into
 * gold worth its Price(), then closes the window, uses up one scroll and plays its use effect.
 */
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using GameDataEditor;
using TMPro;

public class UI_Midas : UI, ITEM_USE
{
	private void Start()
	{
		this.Inven.CreateInven(PlayData.TSavedata.Inventory);
		for (int i = 0; i < PlayData.TSavedata.Party.Count; i++)
		{
			this.Equip[i].CreateInven(PlayData.TSavedata.Party[i].Equip);
		}
		if (PlayData.TSavedata.IdentifyItems.Find((string a) => a == GDEItemKeys.Item_Scroll_Scroll_Midas) == null)
		{
			this.Text.text = "?????";
		}
	}

	private void Update()
	{
	}

	public void ItemUse(ItemObject select)
	{
		// The four Lucy's Necklace keys and the Midas scroll itself are excluded. Choosing one of
		// them still uses up the scroll but gives no gold.
		if (select.Item.itemkey != GDEItemKeys.Item_Active_LucysNecklace && select.Item.itemkey != GDEItemKeys.Item_Active_LucysNecklace2 && select.Item.itemkey != GDEItemKeys.Item_Active_LucysNecklace3 && select.Item.itemkey != GDEItemKeys.Item_Active_LucysNecklace4 && select.Item.itemkey != GDEItemKeys.Item_Scroll_Scroll_Midas)
		{
			select.Item.MyManager.DelItem(select.Item, 1);
			// Price() is read from the item after DelItem has removed it. For example, an item
			// whose Price() is 120 gives ItemBase.GetItem(gold key, 120).
			InventoryManager.Reward(ItemBase.GetItem(GDEItemKeys.Item_Misc_Gold, select.Item.Price()));
		}
		MasterAudio.PlaySound("Enchent", 1f, null, 0f, null, null, false, false);
		this.SelfDestroy();
		this.UseItem.MyManager.DelItem(this.UseItem, 1);
		((Item_Scroll)this.UseItem).Debug = true;
		Scrolls.Scroll_UseDefult.ScrollUseEffect(this.UseItem.GetName, this.UseItem.itemkey);
	}

	public override void SelfDestroy()
	{
		// Refreshes the party inventory before the base teardown, the same as in UI_Enchant.
		PartyInventory.InvenM.ItemUpdateFromInven();
		base.SelfDestroy();
	}

	public InventoryManager Inven;

	public List<InventoryManager> Equip = new List<InventoryManager>();

	public ItemBase UseItem;

	public TextMeshProUGUI Text;
}
