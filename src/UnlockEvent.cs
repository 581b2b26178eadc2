/*
 * Spends one key item from the party inventory, if any, to play the Unlock animation and clear
 * MyEventObject.Lock; without a key nothing happens.
 */
using UnityEngine;

public class UnlockEvent : MonoBehaviour {
    public EventObject MyEventObject;
    public Animator Ani;

    public void Unlock() {
        if (PartyInventory.InvenM.FindItem(GameDataEditor.GDEItemKeys.Item_Misc_Item_Key) >= 1) {
            PartyInventory.InvenM.DelItem(GameDataEditor.GDEItemKeys.Item_Misc_Item_Key, 1);
            Ani.Play("Unlock");
            MyEventObject.Lock = false;
        }
    }
}
