using UnityEngine;
using UnityEngine.UI;

public class InventoryUI : MonoBehaviour
{
    public GameObject InventoryWindow;
    public GameObject SlotsParant;

    // Start is called before the first frame update
    void Start()
    {
        InventoryWindow.SetActive(false);
        InventoryWindow.GetComponent<InventoryManager>().InventoryItems = PlayData.TSavedata.Inventory;
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void ButtonClick()
    {

        InventoryWindow.SetActive(!InventoryWindow.activeSelf);

    }
}
