/// <summary>
/// A window that takes the item the player picks in its inventory (InventoryManager.UseScript).
/// </summary>
public interface ITEM_USE
{
	void ItemUse(ItemObject select);
}
