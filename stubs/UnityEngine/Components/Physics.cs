// Stand-in for Unity's UnityEngine 3D physics (engine runtime): there are no 3D colliders headless, so rays hit nothing; bodies keep the forces given.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }

        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default(RaycastHit);
            // Always reports no hit and leaves hitInfo empty, unlike Unity, which tests the ray
            // against scene colliders.
            return false;
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Collision
    {
        public Collider collider { get; internal set; }

        public GameObject gameObject
        {
            get { return collider != null ? collider.gameObject : null; }
        }

        public Transform transform
        {
            get { return collider != null ? collider.transform : null; }
        }
    }

    /// <summary>Adds each force to its velocity (mass 1); nothing moves a 3D body headless.</summary>
    public sealed class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }

        public void AddForce(Vector3 force)
        {
            // Velocity changes at once here, whereas Unity applies a queued force, divided by
            // mass, in the next physics step.
            velocity += force * Time.fixedDeltaTime;
        }
    }

    public struct BoundingSphere
    {
        public Vector3 position;
        public float radius;

        public BoundingSphere(Vector3 pos, float rad)
        {
            position = pos;
            radius = rad;
        }
    }

    public struct CullingGroupEvent
    {
        internal CullingGroupEvent(int index, bool isVisible, bool wasVisible)
        {
            this.index = index;
            this.isVisible = isVisible;
            this.wasVisible = wasVisible;
        }

        public int index { get; }

        public bool isVisible { get; }

        public bool wasVisible { get; }
    }

    /// <summary>Keeps its spheres and camera; nothing is rendered, so no sphere ever changes visibility.</summary>
    public class CullingGroup
    {
        public delegate void StateChanged(CullingGroupEvent sphere);

        private BoundingSphere[] spheres = new BoundingSphere[0];
        private int sphereCount;

        public StateChanged onStateChanged { get; set; }

        public Camera targetCamera { get; set; }

        public void SetBoundingSpheres(BoundingSphere[] array)
        {
            spheres = array ?? new BoundingSphere[0];
        }

        public void SetBoundingSphereCount(int count)
        {
            sphereCount = count;
        }

        public void Dispose()
        {
            spheres = new BoundingSphere[0];
            sphereCount = 0;
            onStateChanged = null;
            targetCamera = null;
        }
    }
}
