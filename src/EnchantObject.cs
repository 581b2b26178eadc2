/*
 * Opens the enchant window and holds First, which EnchantEvent reads for the 400-gold price and
 * sets after each enchant.
 */
using I2.Loc;
using UnityEngine;

public class EnchantObject : MonoBehaviour
{
    public EventObject MyEventObj;
    public GameObject WindowOB;
    public EnchantEvent EventWindow;
    public bool First;

    public void WindowOpen()
    {
        EventWindow = UIManager.InstantiateActive(WindowOB).GetComponent<EnchantEvent>();
        EventWindow.Init(MyEventObj, this);
    }
}
