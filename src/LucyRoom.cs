/*
 * Shows StartDoor on the first try (TryNum 0) and NomalDoor afterwards, checked every frame.
 */
using UnityEngine;

public class LucyRoom : MonoBehaviour
{
    public GameObject StartDoor;
    public GameObject NomalDoor;
    void Start()
    {
        
    }

    void Update()
    {
        if(SaveManager.NowData.TryNum == 0)
        {
            StartDoor.SetActive(true);
            NomalDoor.SetActive(false);
        }
        else
        {
            StartDoor.SetActive(false);
            NomalDoor.SetActive(true);
        }
    }
}
