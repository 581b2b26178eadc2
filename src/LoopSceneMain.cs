using UnityEngine;

public class LoopSceneMain : MonoBehaviour
{

    #region Methods
    // Start is called before the first frame update
    void Start()
    {
        // Keeps this object across scene loads.
        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }
    #endregion
}
