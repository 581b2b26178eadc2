using UnityEngine;

public class DonDestroy : MonoBehaviour
{
    // Start is called before the first frame update
    void Awake()
    {
        // The search includes this object when it carries the tag. With two or more matches this
        // copy is destroyed; otherwise it survives scene loads.
        GameObject[] music = GameObject.FindGameObjectsWithTag("eventsystem");
        if (music.Length >= 2)
        {
            Destroy(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
        }
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

}
