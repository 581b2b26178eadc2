using UnityEngine;

/// <summary>
/// Hides Active while UIManager.MainOptionOut is set and shows it otherwise.
/// </summary>
public class MainOptionOutCheck : MonoBehaviour
{
    public GameObject Active;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // This is polled every frame.
        if (UIManager.MainOptionOut)
            Active.SetActive(false);
        else
            Active.SetActive(true);
    }
}
