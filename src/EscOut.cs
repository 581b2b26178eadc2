using UnityEngine;

public class EscOut : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Escape destroys the whole object this script is on, which closes the window.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Destroy(gameObject);
        }

    }

}
