using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The icon of one item in an inventory slot (prefab Prefebs/SmallUI/Item, made by
/// InventoryManager.ItemUpdateFromInven). Left drag moves the item to another slot (ItemSlot)
/// or a drop area; right click uses it; Ctrl + right click throws one away. Pointing at it shows
/// its tooltip.
/// </summary>
public class ItemObject : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{
	/// <summary>
	/// The drag in progress: DragItemData is the dragged icon and DragObject its game object. A
	/// drop target that takes the whole item clears it (sets it to null).
	/// </summary>
	public class DragData
	{
		public ItemObject DragItemData;

		public GameObject DragObject;
	}

	public static DragData itemBeingDragged;

	public ItemBase Item;

	public Image Icon;

	public Text StackText;

	private Transform StartParent;

	private Vector3 StartPosition;

	/// <summary>
	/// Shows the item's icon, and its stack count when it stacks.
	/// </summary>
	public void UpdateIcon()
	{
		if (Item == null)
		{
			return;
		}
		// The icon is named after its item, so the grid reads (and clicks) by item key.
		name = Item.itemkey;
		Icon.sprite = Item.GetSprite;
		if (Item.MaxStack > 1 || Item.StackCount > 1)
		{
			StackText.text = Item.StackCount.ToString();
		}
		else
		{
			StackText.text = string.Empty;
		}
	}

	/// <summary>
	/// The manager of the grid this icon sits in.
	/// </summary>
	public InventoryManager Manager
	{
		get
		{
			ItemSlot slot = (transform.parent != null) ? transform.parent.GetComponent<ItemSlot>() : null;
			if (slot != null && slot.MyManager != null)
			{
				return slot.MyManager;
			}
			return Item != null ? Item.MyManager : null;
		}
	}

	/// <summary>
	/// The slot number this icon sits in, or -1.
	/// </summary>
	public int SlotNumber
	{
		get
		{
			ItemSlot slot = (transform.parent != null) ? transform.parent.GetComponent<ItemSlot>() : null;
			return slot != null ? slot.Number : -1;
		}
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		// View-only grids and unchangeable items (cursed gear being worn, locked relics) stay put.
		if (Item == null || Item.UnChangeable || (Manager != null && Manager.ItemView))
		{
			itemBeingDragged = null;
			return;
		}
		ToolTipWindow.ToolTipDestroy();
		itemBeingDragged = new DragData
		{
			DragItemData = this,
			DragObject = gameObject
		};
		StartParent = transform.parent;
		StartPosition = transform.position;
	}

	public void OnDrag(PointerEventData eventData)
	{
		if (itemBeingDragged != null && itemBeingDragged.DragItemData == this)
		{
			transform.position = Input.mousePosition;
		}
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		// A drop area that took units off the stack (StoreSellUI): the grid drops the spent item or shows the count left.
		if (Item != null && Item.StackCount <= 0 && Manager != null && SlotNumber >= 0 && Manager.InventoryItems[SlotNumber] == Item)
		{
			Manager.DelItem(SlotNumber);
		}
		else if (Item != null)
		{
			UpdateIcon();
		}
		// Nothing took the item: the icon goes back where it was.
		if (this != null && StartParent != null && transform.parent == StartParent)
		{
			transform.position = StartPosition;
		}
		itemBeingDragged = null;
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		if (eventData != null && eventData.button != PointerEventData.InputButton.Right)
		{
			return;
		}
		InventoryManager manager = Manager;
		if (Item == null || manager == null || manager.ItemView)
		{
			return;
		}
		ToolTipWindow.ToolTipDestroy();
		if (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl))
		{
			Item.ShiftClick();
			return;
		}
		// A window waiting for an item (identify, enchant, camp...) takes it instead of a use.
		if (manager.UseScript != null && manager.UseScript is ITEM_USE)
		{
			(manager.UseScript as ITEM_USE).ItemUse(this);
			return;
		}
		manager.UseScriptFunc(this);
		if (Item is Item_Equip)
		{
			(Item as Item_Equip).RightClick();
			return;
		}
		if (Item is Item_Skill)
		{
			(Item as Item_Skill).RightClick();
			return;
		}
		if (!Item.Active)
		{
			return;
		}
		// An item that picks a target (an ally, a map tile) is spent by FieldSystem.Target once picked.
		if (FieldSystem.instance != null)
		{
			FieldSystem.instance.UseingItemObject = Item;
		}
		if (Item.Use())
		{
			manager.UseItem(Item);
		}
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		if (Item != null && itemBeingDragged == null)
		{
			ToolTipWindow.itemTooltip(transform, Item);
		}
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		ToolTipWindow.ToolTipDestroy();
	}
}
