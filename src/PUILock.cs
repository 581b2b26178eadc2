using UnityEngine;

public class PUILock : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    void LateUpdate()
    {
        foreach (var item in GetComponentsInChildren<RectTransform>())
        {
            // Every child's z is cleared after layout each frame, so UI depth offsets never last.
            item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.localPosition.y, 0);
        }
    }
}
