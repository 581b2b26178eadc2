using UnityEngine;

public class ChildClear : MonoBehaviour
{
    /// <summary>
    /// Destroy is deferred to frame end, so childCount stays fixed and indexing all children in
    /// this loop works.
    /// </summary>
    private void Awake()
    {
        for(int n = 0; n < transform.childCount; n++)
        {
            Destroy(transform.GetChild(n).gameObject);
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Same deferred clearing for any transform; children stay present until frame end.
    /// </summary>
    public static void Clear(Transform tr)
    {
        for (int n = 0; n < tr.childCount; n++)
        {
            Destroy(tr.GetChild(n).gameObject);
        }
    }
}
