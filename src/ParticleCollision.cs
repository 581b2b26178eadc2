/*
 * When this system's particles hit an object, the code reads that object's collision events into a
 * list. It then calls Extinguish on any ExtinguishableFire found on each hit collider's game
 * object.
 */
using System.Collections.Generic;
using UnityEngine;

public class ParticleCollision : MonoBehaviour
{
    /// <summary>
    /// The list is reused across calls so no new list is allocated per collision.
    /// </summary>
    private List<ParticleCollisionEvent> m_CollisionEvents = new List<ParticleCollisionEvent>();
    private ParticleSystem m_ParticleSystem;

    private void Start()
    {
        m_ParticleSystem = GetComponent<ParticleSystem>();
    }

    private void OnParticleCollision(GameObject other)
    {
        int collisionEvents = m_ParticleSystem.GetCollisionEvents(other, m_CollisionEvents);
        for (int i = 0; i < collisionEvents; i++)
        {
            Component colliderComponent = m_CollisionEvents[i].colliderComponent;
            ExtinguishableFire fire = colliderComponent.GetComponent<ExtinguishableFire>();
            if (fire != null)
            {
                fire.Extinguish();
            }
        }
    }
}
