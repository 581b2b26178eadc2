/*
 * When a collider tagged with bulletTag hits this object, destroys it and emits one cps particle
 * at its position.
 */
using UnityEngine;

public class ControlParticlesSpawner : MonoBehaviour
{
    public ParticleSystem cps;
    public string bulletTag = "SineBullet";
    
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag(bulletTag))
        {
            Destroy(collision.gameObject);
            cps.transform.position = collision.transform.position;
            cps.Emit(1);
        }
    }
}
