using UnityEngine;

public class EarlyEnd : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// The coroutine runs on UIManager, so it does not depend on this object staying alive.
    /// </summary>
    public void Clear()
    {
        UIManager.inst.StartCoroutine(PauseWindow.TempClear());
    }
}
