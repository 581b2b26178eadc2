/*
 * Opens the greed window and holds state GreedEventWindow reads and changes across uses: destroy
 * chance, destroyed flag, first-use flag and fail chance, which starts at 10.
 */
using I2.Loc;
using UnityEngine;

public class Greed : MonoBehaviour
{
    public EventObject MyEventObj;
    public GameObject WindowOB;
    public GreedEventWindow Eventwindow;
    public int DestroyPer;
    public bool Destroyed;
    public bool First;
    public int Fail = 10;

    public void WindowOpen()
    {
        Eventwindow = UIManager.InstantiateActive(WindowOB).GetComponent<GreedEventWindow>();
        Eventwindow.Init(MyEventObj, this);
    }
}
