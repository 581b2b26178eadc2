/*
 * Makes this UI element a sell target. While an item is being dragged, Update shows the gold
 * indicator. Dropping the item here adds half its price to the player's gold and removes one unit
 * from its stack.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class StoreSellUI : MonoBehaviour, IDropHandler
{
    public GameObject ItemSellGold;

    public Text SellText;


    public void OnDrop(PointerEventData eventData)
    {
        if (ItemObject.itemBeingDragged != null && ItemObject.itemBeingDragged.DragItemData != null)
        {
            // Integer division rounds down, so an item priced 7 sells for 3.
            PlayData.Gold += ItemObject.itemBeingDragged.DragItemData.Item.Price() / 2;
            ItemObject.itemBeingDragged.DragItemData.Item.StackCount--;
            // When the last unit is sold, the dragged object is destroyed and the shared drag
            // reference is cleared. Update then hides the indicator on the next frame.
            if(ItemObject.itemBeingDragged.DragItemData.Item.StackCount <= 0)
            {
                Destroy(ItemObject.itemBeingDragged.DragObject);
                ItemObject.itemBeingDragged = null;
            }
            
            ItemSellGold.SetActive(false);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (ItemObject.itemBeingDragged != null && ItemObject.itemBeingDragged.DragItemData != null)
        {
            ItemSellGold.SetActive(true);
        }
        else
        {
            ItemSellGold.SetActive(false);
        }
    }

    
    
}
