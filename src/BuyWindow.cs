/*
 * Runs the store's buy screen, where items move one unit at a time between a stock list and a cash
 * desk before purchase. Clicking a stock button calls ToCashDesk, which first checks space against
 * a copy of the party inventory, and clicking a desk button calls ToSellList to send a unit back.
 * Update totals the desk every frame, and BuyButtonClick charges gold and hands the desk items to
 * the inventory. Delete returns all desk units to stock and writes the stock back into the shared
 * list.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;
using I2.Loc;
using DarkTonic.MasterAudio;

public class BuyWindow : UI
{
    public StoreUIMain Main;
    public GameObject ItemList;
    public GameObject StoreItem;

    public GameObject CashDesk;
    public List<ItemBase> OriginItems;
    public List<SaleItem> SaleList = new List<SaleItem>();
    public TextMeshProUGUI CashdeskPrice;
    public GameObject BuyButton;
    public Button BuyBtn;

    public List<StoreItemButton> SellItems = new List<StoreItemButton>();
    public List<StoreItemButton> DeskItems = new List<StoreItemButton>();

    public override void Start()
    {
        base.Start();
        CashdeskPrice.transform.parent.gameObject.SetActive(false);
        BuyButton.gameObject.SetActive(false);
    }

    void Update()
    {
        if (DeskItems.Count != 0)
        {
            // The total is unit price times unit count, summed over the desk buttons. For example,
            // 50 x 3 plus 20 x 1 gives 170, which is drawn coloured when it exceeds PlayData.Gold.
            int Price = 0;
            foreach (var i in DeskItems)
            {
                Price += i.priceNum * i.Item.StackCount;
            }

            if (Price > PlayData.Gold) CashdeskPrice.text = Misc.InputColor(Price.ToString(), "FF1717FF");
            else CashdeskPrice.text = Price.ToString();
            CashdeskPrice.transform.parent.gameObject.SetActive(true);
            BuyButton.gameObject.SetActive(true);
        }
        else
        {
            CashdeskPrice.transform.parent.gameObject.SetActive(false);
            BuyButton.gameObject.SetActive(false);
        }

        // Registers this window in UIManager.BeforeUI before opening the character stats screen.
        if (Input.GetKeyDown(KeyCode.Tab))
        {
            UIManager.BeforeUI.Add(this);
            UIManager.CharstatOpen();
        }
    }

    public void Init(StoreUIMain MainUI, List<ItemBase> Items)
    {
        Main = MainUI;
        // Unity defers Destroy to the end of the frame, so childCount stays fixed while this loop
        // clears the old buttons.
        for (int i = 0; i < ItemList.transform.childCount; i++)
        {
            Destroy(ItemList.transform.GetChild(i).gameObject);
        }

        // OriginItems holds the caller's list object itself. StoreUIMain passes its SellItems, so
        // the rewrite in Delete changes the store's stock.
        OriginItems = Items;
        foreach (var i in Items)
        {
            MakeItem(i);
        }

        transform.localRotation = new Quaternion();
    }

    /// <summary>
    /// Adds a stock button for the item. It uses the SaleList price whose ItemKey matches, or -1 if
    /// none does, and its click sends one unit to the desk.
    /// </summary>
    public void MakeItem(ItemBase i)
    {
        GameObject TempI = Instantiate(StoreItem);
        TempI.transform.SetParent(ItemList.transform);

        Misc.UIInit(TempI);
        bool IsSale = false;
        foreach (var j in SaleList)
        {
            if (j.ItemKey == i.itemkey)
            {
                TempI.GetComponent<StoreItemButton>().SetInfo(i, j.Price);
                TempI.GetComponent<StoreItemButton>().MyButton.onClick.RemoveAllListeners();
                TempI.GetComponent<StoreItemButton>().MyButton.onClick.AddListener(() => ToCashDesk(TempI.GetComponent<StoreItemButton>()));
                IsSale = true;
                break;
            }
        }

        if (!IsSale)
        {
            TempI.GetComponent<StoreItemButton>().SetInfo(i, -1);
            TempI.GetComponent<StoreItemButton>().MyButton.onClick.RemoveAllListeners();
            TempI.GetComponent<StoreItemButton>().MyButton.onClick.AddListener(() => ToCashDesk(TempI.GetComponent<StoreItemButton>()));
        }

        SellItems.Add(TempI.GetComponent<StoreItemButton>());
    }

    /// <summary>
    /// Returns whether one more unit of additem, plus what the desk already holds, would fit. It
    /// adds them all to a throwaway InventoryManager whose slots are clones of the party slots.
    /// </summary>
    public bool InventoryCheck(ItemBase additem)
    {
        ItemBase TInven = additem.Clone();
        TInven.StackCount = 1;
        List<ItemBase> Itemss = new List<ItemBase>();
        Itemss.Add(TInven);
        foreach (var i in DeskItems)
        {
            // Desk items marked OutInventory are left out of the check.
            if (!i.Item.OutInventory) Itemss.Add(i.Item);
        }

        InventoryManager TempManager = new InventoryManager();
        List<ItemBase> Is = new List<ItemBase>();
        foreach (var i in PartyInventory.InvenM.InventoryItems)
        {
            if (i == null) Is.Add(null);
            else Is.Add(i.Clone());
        }
        TempManager.InventoryItems = Is;

        foreach (var i in Itemss)
        {
            if (!i.GetisEquip && !i.OutInventory)
            {
                // The count of a non-equipment item is saved and written back when the add fails,
                // because desk items are passed here directly rather than cloned.
                int temp = i.StackCount;
                if (!TempManager.AddNewItem(i))
                {
                    i.StackCount = temp;
                    return false;
                }
            }
            else if (i.GetisEquip && !TempManager.AddNewItem(i))
            {
                return false;
            }
        }

        return true;
    }
    /// <summary>
    /// Moves one unit from a stock button to the desk. If InventoryCheck fails, it shows an
    /// inventory-full tooltip and does nothing else.
    /// </summary>
    public void ToCashDesk(StoreItemButton ItemButton)
    {
        if (!InventoryCheck(ItemButton.Item))
        {
            ToolTipWindow.NewToolTip(ItemButton.transform, ScriptLocalization.UI_Tooltip.InventoryFull, 350);
            return;
        }

        // A stock button that reaches 0 is destroyed and dropped from SellItems, but its Item is
        // still read below.
        ItemButton.Item.StackCount--;
        if (ItemButton.Item.StackCount == 0)
        {
            Destroy(ItemButton.gameObject);
            SellItems.Remove(ItemButton);
        }

        // Merges into the first desk button with the same itemkey that is below MaxStack. For
        // example, with MaxStack 5 and a desk stack of 5, a new desk button is made instead.
        foreach (var i in DeskItems)
        {
            if (i.Item.itemkey == ItemButton.Item.itemkey && i.Item.StackCount < i.Item.MaxStack)
            {
                i.Item.StackCount++;
                return;
            }
        }

        GameObject TempI = Instantiate(StoreItem);
        TempI.transform.SetParent(CashDesk.transform);

        Misc.UIInit(TempI);
        bool IsSale = false;
        // The desk gets a count-1 clone so that it does not share a StackCount with the stock
        // button's Item.
        ItemBase T = ItemButton.Item.Clone();
        T.StackCount = 1;
        foreach (var i in SaleList)
        {
            if (i.ItemKey == ItemButton.Item.itemkey)
            {
                TempI.GetComponent<StoreItemButton>().SetInfo(T, i.Price);
                TempI.GetComponent<StoreItemButton>().MyButton.onClick.RemoveAllListeners();
                TempI.GetComponent<StoreItemButton>().MyButton.onClick.AddListener(() => ToSellList(TempI.GetComponent<StoreItemButton>()));
                IsSale = true;
                break;
            }
        }

        if (!IsSale)
        {
            TempI.GetComponent<StoreItemButton>().SetInfo(T, -1);
            TempI.GetComponent<StoreItemButton>().MyButton.onClick.RemoveAllListeners();
            TempI.GetComponent<StoreItemButton>().MyButton.onClick.AddListener(() => ToSellList(TempI.GetComponent<StoreItemButton>()));
        }

        DeskItems.Add(TempI.GetComponent<StoreItemButton>());
    }

    /// <summary>
    /// Reverses ToCashDesk, with no space check. One unit goes to a stock stack with the same key
    /// that is under MaxStack; if there is none, MakeItem builds a new stock button for a count-1
    /// clone.
    /// </summary>
    public void ToSellList(StoreItemButton ItemButton)
    {
        ItemButton.Item.StackCount--;
        if (ItemButton.Item.StackCount == 0)
        {
            Destroy(ItemButton.gameObject);
            DeskItems.Remove(ItemButton);
        }

        foreach (var i in SellItems)
        {
            if (i.Item.itemkey == ItemButton.Item.itemkey && i.Item.StackCount < i.Item.MaxStack)
            {
                i.Item.StackCount++;
                return;
            }
        }

        ItemBase T = ItemButton.Item.Clone();
        T.StackCount = 1;
        MakeItem(T);
    }

    /// <summary>
    /// The inner loop returns the whole stack of DeskItems[i] to stock, and its last call removes
    /// that button from DeskItems. The i-- keeps the loop at index 0 until the desk is empty.
    /// </summary>
    public override void Delete()
    {
        for (int i = 0; i < DeskItems.Count; i++)
        {
            int count = DeskItems[i].Item.StackCount;
            for (int j = 0; j < count; j++)
            {
                ToSellList(DeskItems[i]);
            }
            i--;
        }

        // Rebuilds the shared stock list from the stock buttons that remain, then restarts the
        // store menu.
        OriginItems.Clear();
        foreach (var i in SellItems)
        {
            OriginItems.Add(i.Item);
        }
        Main.Start();
        base.Delete();
        UIManager.SetActive(Main.ButtonsUI);
    }

    /// <summary>
    /// Recomputes the same total as Update and refuses with a tooltip when gold is short.
    /// Otherwise, gold is deducted before the items are transferred.
    /// </summary>
    public void BuyButtonClick()
    {
        int Price = 0;
        foreach (var i in DeskItems)
        {
            Price += i.priceNum * i.Item.StackCount;
        }

        if (Price > PlayData.Gold)
        {
            ToolTipWindow.NewToolTip(BuyButton.transform, ScriptLocalization.UI_Tooltip.NotEnoughGold, 350);
            return;
        }

        PlayData.Gold -= Price;

        List<ItemBase> NewIts = new List<ItemBase>();
        foreach (var i in DeskItems)
        {
            // Clears the Store flag on each bought item before the batch goes to a fresh
            // InventoryManager's ToInventory.
            i.Item.Store = false;
            NewIts.Add(i.Item);
        }

        InventoryManager nM = new InventoryManager();
        nM.InventoryItems = NewIts;
        nM.ToInventory();

        // RemoveAt followed by i-- keeps i at 0, so DeskItems is emptied from the front.
        for (int i = 0; i < DeskItems.Count; i++)
        {
            Destroy(DeskItems[i].gameObject);
            DeskItems.RemoveAt(i);
            i--;
        }
    }
}
