using UnityEngine;

/// <summary>
/// Plays or pauses a particle system as its bounding sphere enters or leaves the main camera's
/// view.
/// </summary>
public class CustomParticleCulling : MonoBehaviour
{
    public ParticleSystem target;

    CullingGroup m_CullingGroup;

    public float cullingRadius = 10f;

    void Start()
    {
        m_CullingGroup = new CullingGroup();
        m_CullingGroup.targetCamera = Camera.main;

        // The center of the bounding sphere
        m_CullingGroup.SetBoundingSpheres(new BoundingSphere[] { new BoundingSphere(transform.position, cullingRadius) });
        
        // The value should always be just 1
        m_CullingGroup.SetBoundingSphereCount(1);

        // Adding a delegate to get CullingGroupEvent from the CullingGroup
        m_CullingGroup.onStateChanged += OnStateChanged;
    }

    private void OnStateChanged(CullingGroupEvent sphere)
    {
        // Play(true) also resumes child particle systems.
        if (sphere.isVisible) target.Play(true);
        else target.Pause();
    }

    private void OnDestroy()
    {
        if (m_CullingGroup != null)
        {
            // A CullingGroup must be disposed by hand, or it keeps its native resources.
            m_CullingGroup.Dispose();
        }
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(transform.position, cullingRadius);
    }

}
