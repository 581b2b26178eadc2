/*
 * Scroll window for enchanting. Start fills the inventory view and one equipment view per party
 * member, and shows the text as ????? until the enchant scroll is identified. ItemUse gives
 * equipment a new random enchant, then closes the window, uses up one scroll and plays the
 * scroll-use effect.
 */
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using GameDataEditor;
using TMPro;

public class UI_Enchant : UI, ITEM_USE
{
	private void Start()
	{
		this.Inven.CreateInven(PlayData.TSavedata.Inventory);
		for (int i = 0; i < PlayData.TSavedata.Party.Count; i++)
		{
			// Equip is indexed by party slot, so it needs at least as many entries as there are
			// party members.
			this.Equip[i].CreateInven(PlayData.TSavedata.Party[i].Equip);
		}
		if (PlayData.TSavedata.IdentifyItems.Find((string a) => a == GDEItemKeys.Item_Scroll_Scroll_Enchant) == null)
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
			// Equipment with a curse enchant keeps that enchant, but the scroll below is still
			// used up.
			if (((Item_Equip)select.Item).Enchant == null || !((Item_Equip)select.Item).Enchant.CurseEnchant)
			{
				ItemEnchant.RandomEnchant((Item_Equip)select.Item, ((Item_Equip)select.Item).Enchant.Key, false);
			}
		}
		MasterAudio.PlaySound("Enchent", 1f, null, 0f, null, null, false, false);
		// SelfDestroy refreshes the party inventory first and then runs the base teardown.
		this.SelfDestroy();
		this.UseItem.MyManager.DelItem(this.UseItem, 1);
		((Item_Scroll)this.UseItem).Debug = true;
		Scrolls.Scroll_UseDefult.ScrollUseEffect(this.UseItem.GetName, this.UseItem.itemkey);
	}

	public override void SelfDestroy()
	{
		PartyInventory.InvenM.ItemUpdateFromInven();
		base.SelfDestroy();
	}

	public InventoryManager Inven;

	public List<InventoryManager> Equip = new List<InventoryManager>();

	public ItemBase UseItem;

	public TextMeshProUGUI Text;
}
