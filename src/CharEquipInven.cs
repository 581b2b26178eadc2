/*
 * Keeps a character's equipped items in step with its stats and health. After an item is equipped
 * or dragged out, the stats are recomputed and Hp is rescaled from its share of the old maxhp onto
 * the new one. This share is captured before the base call changes the equipment.
 */
using System.Xml.Serialization;
using UnityEngine;

public class CharEquipInven : InventoryManager
{
	public override bool AddNewItem(int ItemNum, ItemBase Item)
	{
		// The old maxhp and Hp share must be read before base.AddNewItem and ForceGetStat change
		// the stats. If maxhp is unchanged, Hp is left as it is. Otherwise Hp is rounded down and
		// capped at the new maxhp.
		int maxhp = this.Info.get_stat.maxhp;
		float num = Misc.NumToPer(maxhp, this.Info.Hp);
		base.AddNewItem(ItemNum, Item);
		this.Info.ForceGetStat();
		if (maxhp == this.Info.get_stat.maxhp)
		{
			return true;
		}
		this.Info.Hp = Mathf.FloorToInt(Misc.PerToNum(this.Info.get_stat.maxhp, num));
		if (this.Info.Hp >= this.Info.get_stat.maxhp)
		{
			this.Info.Hp = this.Info.get_stat.maxhp;
		}
		return true;
	}

	public override void DragItem(int ItemNum)
	{
		int maxhp = this.Info.get_stat.maxhp;
		float num = Misc.NumToPer(maxhp, this.Info.Hp);
		base.DragItem(ItemNum);
		this.Info.ForceGetStat();
		// Unlike AddNewItem, this rounds up and always rewrites Hp, even when maxhp did not
		// change.
		this.Info.Hp = Mathf.CeilToInt(Misc.PerToNum(this.Info.get_stat.maxhp, num));
		if (this.Info.Hp >= this.Info.get_stat.maxhp)
		{
			this.Info.Hp = this.Info.get_stat.maxhp;
		}
	}

	public override bool OnDropSlot(ItemBase inputitem)
	{
		// When FindItem returns nonzero, the drop is accepted without calling the base handler.
		return this.FindItem(inputitem.itemkey) != 0 || base.OnDropSlot(inputitem);
	}

	public Character Info;

	public CharEquipInven()
	{
	}
}
