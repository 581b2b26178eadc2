/*
 * A shop slot for one item. SetInfo shows the icon, name and price. BuyItem spends run gold and
 * lowers the item's StackCount, which serves as remaining stock. SetInfoUnlock switches the button
 * to UnlockItem, which spends TimeMoney and records the key in the persistent unlock list. A slot
 * with no stock left is shown as sold out.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;

public class StoreItemButton : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler ,IPointerClickHandler
{
    public Image Icon;
    public TextMeshProUGUI Name;
    public TextMeshProUGUI Price;
    public Text Num;
    public bool SoldOut;
    public ItemBase Item;
    public Button MyButton;
    public int priceNum;
    public bool CashDesk;

    void Start()
    {
        
    }
    void Update()
    {
        // A count of 1 or more is shown, 0 clears the text, and a negative count leaves the text
        // as it was.
        if (Item.StackCount >= 1)
        {
            Num.text = Item.StackCount.ToString();
        }
        else if (Item.StackCount == 0)
        {
            Num.text = string.Empty;
        }
    }

    /// <summary>
    /// This shows a price of 0, but UnlockItem charges GetUnlockPrice from a fresh item instead of
    /// priceNum. Existing listeners are removed, so clicking only unlocks.
    /// </summary>
    public void SetInfoUnlock(ItemBase _Item)
    {
        SetInfo(_Item, 0);

        MyButton.onClick.RemoveAllListeners();
        MyButton.onClick.AddListener(() => { UnlockItem(Item); });

    }
    public void SetInfo(ItemBase _Item, int price = -1)
    {
        Item = _Item;

        Icon.sprite = Item.GetSprite;
        Item.Store = true;

        Name.text = Item.GetName;

        // -1 means no price was given, so the item's own Price() is used.
        if (price == -1)
        {
            Price.text = _Item.Price().ToString();
            priceNum = _Item.Price();
        }
        else
        {
            Price.text = price.ToString();
            priceNum = price;
        }

        MyButton.interactable = true;

        if (_Item.StackCount <= 0)
        {
            ChangeSoldOut();
        }
    }
    /// <summary>
    /// Hides every child of the first child and disables the button; the slot object itself stays
    /// active.
    /// </summary>
    public void ChangeSoldOut()
    {
        SoldOut = true;
        MyButton.interactable = false;

        for (int i = 0; i < transform.GetChild(0).childCount; i++)
        {
            transform.GetChild(0).GetChild(i).gameObject.SetActive(false);
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // The tooltip is shown only for a set item that is not sold out.
        if (Item != null && !SoldOut)
        {
            ToolTipWindow.NewToolTip(transform, Item.ToolTip(), 350, new Vector2(1, 1), new Vector2(1, 1), new Vector2(0, 1));
        }
    }
    void IPointerExitHandler.OnPointerExit(PointerEventData eventData)
    {
        ToolTipWindow.ToolTipDestroy();
    }

    public void UnlockItem(ItemBase Item)
    {
        // A fresh item is created by key only to read its unlock price. When TimeMoney is short,
        // nothing changes.
        ItemBase BuyTest = ItemBase.GetItem(Item.itemkey, 1);

        if (SaveManager.NowData.TimeMoney >= BuyTest.GetUnlockPrice)
        {
            SaveManager.NowData.TimeMoney -= BuyTest.GetUnlockPrice;
            SaveManager.NowData.unlockList.UnlockItems.Add(Item.itemkey);

            ChangeSoldOut();

            // The unlock is saved at once so the spent TimeMoney and the unlocked key are written
            // together.
            SaveManager.savemanager.Save();
        }
        else { }
    }

    public void BuyItem(ItemBase Item)
    {
        // The player receives a fresh single item. The shown Item keeps counting the shop's stock,
        // and the price charged is the priceNum set by SetInfo.
        ItemBase BuyTest = ItemBase.GetItem(Item.itemkey, 1);

        if (PlayData.Gold >= priceNum)
        {
            InventoryManager.StoreBuy(new List<ItemBase>() { BuyTest });
            PlayData.Gold -= priceNum;
            Item.StackCount -= 1;

            if (Item.StackCount <= 0)
            {
                ChangeSoldOut();
            }
        }
        else { }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Only a right-click on a skill item does something here: it opens that skill's view.
        if(eventData.button == PointerEventData.InputButton.Right)
        {
            if (Item is Item_Skill)
            {
                (Item as Item_Skill).SkillView();
                return;
            }
        }
    }
}
