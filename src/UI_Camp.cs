/*
 * Camp screen that lists a copy of the saved inventory and applies an item's camp effect to every
 * party member. An effect can be a heal by a share of maxhp, a field buff, or a sweet potato
 * upgrade. When any effect applies, the screen closes and one unit of the item is removed. The
 * camp button handler then runs and a fire sound plays. Tab closes the screen without using
 * anything. Every close refreshes the party inventory.
 */
using System;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
public class UI_Camp : UI, ITEM_USE
{
	private void Start()
	{
		// Gives CreateInven a new list object holding the saved items, not the save's own list.
		List<ItemBase> inventory = new List<ItemBase>();
		inventory.AddRange(PlayData.TSavedata.Inventory);
		this.Inven.CreateInven(inventory);
	}
	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Tab))
		{
			this.Delete();
		}
	}
	public void ItemUse(ItemObject select)
	{
		// The checks are separate ifs, not else-ifs, so an item matching more than one branch
		// applies each matching effect. Any match sets flag.
		bool flag = false;
		if (select.Item.itemkey == GDEItemKeys.Item_Consume_Bread)
		{
			foreach (Character character in PlayData.TSavedata.Party)
			{
				if (character.Passive is P_Phoenix)
				{
					(character.Passive as P_Phoenix).Eat();
				}
				else
				{
					// 50 / Count is integer division. With 3 members each heals 16, with 4 each
					// heals 12. An empty party never reaches this line.
					character.HealHP((int)Misc.PerToNum(character.get_stat.maxhp, 50 / PlayData.TSavedata.Party.Count), true);
				}
			}
			flag = true;
		}
		if (select.Item.itemkey == GDEItemKeys.Item_Misc_Item_Skill)
		{
			foreach (Character character2 in PlayData.TSavedata.Party)
			{
				character2.HealHP((int)Misc.PerToNum(character2.get_stat.maxhp, 14f), true);
			}
			flag = true;
		}
		if (select.Item is Item_Scroll)
		{
			foreach (Character character3 in PlayData.TSavedata.Party)
			{
				character3.HealHP((int)Misc.PerToNum(character3.get_stat.maxhp, 8f), true);
			}
			flag = true;
		}
		if (select.Item.itemkey == GDEItemKeys.Item_Consume_Herb)
		{
			foreach (Character character4 in PlayData.TSavedata.Party)
			{
				character4.Buff_FieldAdd(GDEItemKeys.Buff_B_HerbBuff);
			}
			flag = true;
		}
		if (select.Item.itemkey == GDEItemKeys.Item_Consume_GoldenApple)
		{
			foreach (Character character5 in PlayData.TSavedata.Party)
			{
				if (character5.Passive is P_Phoenix)
				{
					(character5.Passive as P_Phoenix).Eat();
					// A phoenix both eats and gets the buff. Other characters only get the buff.
					character5.Buff_FieldAdd(GDEItemKeys.Buff_B_GoldenApple);
				}
				else
				{
					character5.Buff_FieldAdd(GDEItemKeys.Buff_B_GoldenApple);
				}
			}
			flag = true;
		}
		// Either upgrade sets SweetPotato, so this camp allows only one upgrade.
		if (!this.Main.MainCampScript.SweetPotato)
		{
			if (select.Item.itemkey == GDEItemKeys.Item_Equip_SweetPotato)
			{
				foreach (Character character6 in PlayData.TSavedata.Party)
				{
					if (character6.Passive is P_Phoenix)
					{
						(character6.Passive as P_Phoenix).Eat();
					}
					character6.HealHP((int)Misc.PerToNum(character6.get_stat.maxhp, 10f), true);
				}
				Item_Equip item_Equip = ItemBase.GetItem(GDEItemKeys.Item_Equip_SweetPotato_0) as Item_Equip;
				// The upgraded item inherits Enchant and Curse from the used one and is marked
				// identified before it is handed to Reward.
				item_Equip.Enchant = (select.Item as Item_Equip).Enchant;
				item_Equip.Curse = (select.Item as Item_Equip).Curse;
				item_Equip._Isidentify = true;
				InventoryManager.Reward(item_Equip);
				flag = true;
				this.Main.MainCampScript.SweetPotato = true;
			}
			if (select.Item.itemkey == GDEItemKeys.Item_Equip_SweetPotato_0)
			{
				foreach (Character character7 in PlayData.TSavedata.Party)
				{
					if (character7.Passive is P_Phoenix)
					{
						(character7.Passive as P_Phoenix).Eat();
					}
					character7.HealHP((int)Misc.PerToNum(character7.get_stat.maxhp, 15f), true);
				}
				Item_Equip item_Equip2 = ItemBase.GetItem(GDEItemKeys.Item_Equip_SweetPotato_1) as Item_Equip;
				item_Equip2.Enchant = (select.Item as Item_Equip).Enchant;
				item_Equip2.Curse = (select.Item as Item_Equip).Curse;
				item_Equip2._Isidentify = true;
				InventoryManager.Reward(item_Equip2);
				flag = true;
				this.Main.MainCampScript.SweetPotato = true;
			}
		}
		// Items that matched no branch leave the screen open and are not consumed.
		if (flag)
		{
			this.Delete();
			select.Item.MyManager.DelItem(select.Item, 1);
			this.Main.CampButton();
			MasterAudio.PlaySound("CampFire_Fire", 1f, null, 0f, null, null, false, false);
		}
	}
	public override void Delete()
	{
		base.Delete();
		// The party inventory is refreshed after every close, whether from Tab or from using an
		// item.
		PartyInventory.InvenM.ItemUpdateFromInven();
	}
	public override void SelfDestroy()
	{
		base.SelfDestroy();
	}
	public CampUI Main;
	public InventoryManager Inven = new InventoryManager();
	public UI_Camp()
	{
	}
}
