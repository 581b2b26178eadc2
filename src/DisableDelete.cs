/*
 * Destroys its GameObject as soon as this component is disabled, which also happens when the
 * object is deactivated.
 */
using UnityEngine;

public class DisableDelete : MonoBehaviour
{    
    void Start()
    {
        
    }
    void Update()
    {
        
    }
    void OnDisable()
    {
        Destroy(this.gameObject);
    }

}
