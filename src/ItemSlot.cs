using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// One slot of an inventory grid (prefab Prefebs/SmallUI/InventorySlot). Number is its index in
/// the manager's InventoryItems; Item is the item icon it holds, if any. Dropping a dragged item
/// on it moves the item here (from another grid: into the grid, by its AddNewItem) when the manager
/// accepts it (InventoryManager.OnDropSlot); onto the same stackable item it fills that stack.
/// </summary>
public class ItemSlot : MonoBehaviour, IDropHandler
{
	public int Number;

	public InventoryManager MyManager;

	public GameObject Item
	{
		get
		{
			ItemObject itemObject = GetComponentInChildren<ItemObject>();
			return itemObject != null ? itemObject.gameObject : null;
		}
	}

	public void OnDrop(PointerEventData eventData)
	{
		if (ItemObject.itemBeingDragged == null || ItemObject.itemBeingDragged.DragItemData == null || ItemObject.itemBeingDragged.DragItemData.Item == null || MyManager == null)
		{
			return;
		}
		ItemObject dragged = ItemObject.itemBeingDragged.DragItemData;
		ItemBase item = dragged.Item;
		InventoryManager fromManager = dragged.Manager;
		int fromNumber = dragged.SlotNumber;
		if (fromManager == MyManager && fromNumber == Number)
		{
			return;
		}
		// OnDropSlot returns true to refuse.
		if (MyManager.OnDropSlot(item))
		{
			return;
		}
		ItemBase here = MyManager.InventoryItems[Number];
		if (here == null)
		{
			// From another grid the item goes in by AddNewItem(ItemBase), which a window may refuse (the Greed window takes only bread).
			if (fromManager != MyManager && !MyManager.AddNewItem(item))
			{
				return;
			}
			if (fromManager != null && fromNumber >= 0)
			{
				fromManager.DragItem(fromNumber);
				fromManager.ItemUpdateFromInven();
			}
			if (fromManager == MyManager)
			{
				MyManager.AddNewItem(Number, item);
			}
			ItemObject.itemBeingDragged = null;
			return;
		}
		// The same stackable item: fill this stack, and what does not fit stays in the hand.
		if (here.itemkey == item.itemkey && here.MaxStack > 1 && here.StackCount < here.MaxStack)
		{
			int moved = Mathf.Min(here.MaxStack - here.StackCount, item.StackCount);
			here.StackCount += moved;
			item.StackCount -= moved;
			if (item.StackCount <= 0 && fromManager != null && fromNumber >= 0)
			{
				fromManager.DragItem(fromNumber);
				ItemObject.itemBeingDragged = null;
			}
			if (fromManager != null)
			{
				fromManager.ItemUpdateFromInven();
			}
			MyManager.ItemUpdateFromInven();
		}
	}
}
