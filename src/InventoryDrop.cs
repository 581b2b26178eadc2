using UnityEngine;
using UnityEngine.EventSystems;

public class InventoryDrop : MonoBehaviour, IDropHandler
{
    public InventoryManager Manager;
    /// <summary>
    /// Anything dropped here goes to UI.Drop with the manager's object as the target, so Manager
    /// must be assigned.
    /// </summary>
    public void OnDrop(PointerEventData eventData)
    {
        UI.Drop(Manager.gameObject);
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
