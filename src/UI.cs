/*
 * Base behaviour for UI panels. Unless NonUICheck is set, Start registers the panel with
 * UIManager, and destroying the panel calls UIManager.UICheck. Delete invokes ESCEvent and then
 * destroys the object. Dropping a dragged item on a panel offers it to the ItemSlots of an
 * InventoryManager among its children, one at a time.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
public class UI : MonoBehaviour, IDropHandler
{
    //Param
    public bool DisableBack;
    public bool ActiveWait;
    public bool OnInven;
    public bool NonUICheck;
    public bool EventUI;
    public bool IgnorPause;
    public bool Destoryed;
    public UnityEngine.Events.UnityEvent ESCEvent;

    public virtual void Start()
    {
        if (!NonUICheck)
        {
            UIManager.NewUI(this);
            
             
        }

    }

    public virtual void Delete()
    {
        
        // ESCEvent listeners run before the object is destroyed.
        ESCEvent.Invoke();
        SelfDestroy();
    }
    public virtual void SelfDestroy()
    {
        if(gameObject != null)
        {
            Destroy(gameObject);
        }

    }
    void OnDestroy()
    {
        Destoryed = true;
        UIManager.UICheck();
    }
    public void InstantiateInsp()
    {
        UIManager.InstantiateActive(gameObject);
    }


    public virtual void OnDrop(PointerEventData eventData)
    {   
        Drop(gameObject);
    }

    public static void Drop(GameObject MainOb)
    {
        if (ItemObject.itemBeingDragged != null && ItemObject.itemBeingDragged.DragItemData != null && ItemObject.itemBeingDragged.DragItemData.Item != null)
        {
            

            // GetComponentInChildren also checks MainOb itself; panels without an InventoryManager
            // ignore the drop.
            if (MainOb.GetComponentInChildren<InventoryManager>() != null)
            {
                InventoryManager MainInven = MainOb.GetComponentInChildren<InventoryManager>();
                ItemSlot[] ItemSlots = MainInven.GetComponentsInChildren<ItemSlot>();
                foreach (ItemSlot Slot in ItemSlots)
                {
                    // Slots receive null event data. After each slot the drag is checked again,
                    // and once the drag reference or its item is gone, the remaining slots are
                    // skipped.
                    Slot.OnDrop(null);
                    if (ItemObject.itemBeingDragged == null || ItemObject.itemBeingDragged.DragItemData == null || ItemObject.itemBeingDragged.DragItemData.Item == null)
                    {
                        return;
                    }

                }
            }


        
        }
        return;
    }
}
