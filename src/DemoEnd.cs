using UnityEngine;

public class DemoEnd : MonoBehaviour
{

    #region Methods
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Runs the return coroutine on UIManager so it outlives this object.
    /// </summary>
    public void DemoEndSc()
    {
        UIManager.inst.StartCoroutine(PauseWindow.ReturnArk());
    }
    #endregion
}
