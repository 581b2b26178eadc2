/*
 * Relic chest field object that opens RelicChestEvent and keeps its opened, used and relic state.
 */
using I2.Loc;
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;
public class RelicChset : MonoBehaviour
{
    public EventObject MyEventObj;
    public GameObject WindowOB;
    public RelicChestEvent EventWindow;
    public bool First;
    public bool Opend;
    public bool Used;
    public List<ItemBase> Relics = new List<ItemBase>();
    public void WindowOpen()
    {
        EventWindow = UIManager.InstantiateActive(WindowOB).GetComponent<RelicChestEvent>();
        EventWindow.Init(MyEventObj, this);
    }
    private void Start()
    {
        Init();
    }

    private void Update()
    {
    }
    public void Init()
    {
        // Filling only when the list is empty keeps a list set in the inspector or by an earlier
        // Init; each pass takes the first item of an ark-part reward, giving two relics.
        if (Relics.Count == 0)
        {
            for (int i = 0; i < 2; i++)
            {
                Relics.Add(InventoryManager.RewardKey(GDEItemKeys.Reward_GetArkPart, false, false)[0]);
            }
        }
    }
}
