using UnityEngine;

public class LightMaskPos : MonoBehaviour
{
    public Transform PlayerPos;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Follows the player every frame; PlayerPos must be assigned.
        this.transform.position = PlayerPos.position;
    }
}
