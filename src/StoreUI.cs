/*
 * Fills a store panel with one row per item, cloned from the "Prefebs/Store/StoreItemObject"
 * resource under ItemList after the old rows are cleared. Init prices each row from SaleList, and
 * UnlockListInit resolves string keys through ItemBase.GetItem and sets unlock info instead. Both
 * then resize ItemList with Misc.ChildsSizeHeight and reset the panel's rotation.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using DG.Tweening;

public class StoreUI : MonoBehaviour
{
    /// <summary>
    /// Parent of the item rows; each Init call clears it and refills it.
    /// </summary>
    public GameObject ItemList;
    /// <summary>
    /// Price table read only by Init, matched against each item's itemkey.
    /// </summary>
    public List<SaleItem> SaleList = new List<SaleItem>();
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Old rows are only marked by Destroy and removed at frame end, so walking childCount by index
    /// reaches each of them.
    /// </summary>
    public void Init(List<ItemBase> Items)
    {
        //default items remove
        for (int i = 0; i < ItemList.transform.childCount; ++i)
            Destroy(ItemList.transform.GetChild(i).gameObject);

        GameObject ItemObject = (GameObject)Resources.Load("Prefebs/Store/StoreItemObject");

        foreach (var Item in Items)
        {
            GameObject ItemObjectObj = Instantiate(ItemObject);
            ItemObjectObj.transform.SetParent(ItemList.transform);
            Misc.UIInit(ItemObjectObj);
            bool isInSaleList = false;
            // The first matching entry wins: if entries for one key are priced 100 then 80, the
            // row shows 100.
            foreach(var SaleItem in SaleList)
            {
                if(SaleItem.ItemKey == Item.itemkey)
                {
                    ItemObjectObj.GetComponent<StoreItemButton>().SetInfo(Item, SaleItem.Price);
                    isInSaleList = true;
                    break;
                }
            }
            if (!isInSaleList)
            {
                // -1 is passed when SaleList has no entry for the item.
                ItemObjectObj.GetComponent<StoreItemButton>().SetInfo(Item, -1);
            }
        }

        ItemList.GetComponent<RectTransform>().sizeDelta = Misc.ChildsSizeHeight(ItemList, 15);
        transform.localRotation = new Quaternion(0.0f, 0.0f, 0.0f, 0.0f);
    }

    public void UnlockListInit(List<string> ItemKeys)
    {
        //default items remove
        for (int i = 0; i < ItemList.transform.childCount; ++i)
            Destroy(ItemList.transform.GetChild(i).gameObject);

        GameObject ItemObject = (GameObject)Resources.Load("Prefebs/Store/StoreItemObject");
        List<ItemBase> Items = new List<ItemBase>();
        foreach(var itemkey in ItemKeys)
        {
            // Keys are resolved in order, so rows appear in the same order as ItemKeys.
            Items.Add(ItemBase.GetItem(itemkey));
        }
        foreach (var Item in Items)
        {
            GameObject ItemObjectObj = Instantiate(ItemObject);
            ItemObjectObj.transform.SetParent(ItemList.transform);
            Misc.UIInit(ItemObjectObj);
            ItemObjectObj.GetComponent<StoreItemButton>().SetInfoUnlock(Item);
        }

        ItemList.GetComponent<RectTransform>().sizeDelta = Misc.ChildsSizeHeight(ItemList, 15);
        transform.localRotation = new Quaternion(0.0f, 0.0f, 0.0f, 0.0f);
    }


    /// <summary>
    /// Calls UnityEngine.Object.Destroy on this panel's own GameObject, which removes the rows
    /// under it as well.
    /// </summary>
    public void Destroy()
    {
        Destroy(gameObject);
    }


}
