// Stand-in for the Unity engine's Collider (see README): world bounds from the transform, ray tests,
// and the contacts that Physics.Step turns into trigger and collision messages.
namespace UnityEngine
{
    public class Collider : Component
    {
        private bool m_enabled = true;
        public bool isTrigger;

        public bool enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; }
        }

        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.rigidbody != null)
                        return t.rigidbody;
                return null;
            }
        }

        public Vector3 ClosestPointOnBounds(Vector3 position)
        {
            return bounds.ClosestPoint(position);
        }

        public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            float d;
            Vector3 normal;
            hitInfo = new RaycastHit();
            if (!Intersect(ray, out d, out normal) || d > distance)
                return false;
            hitInfo = new RaycastHit(ray.GetPoint(d), normal, d, this);
            return true;
        }

        /// <summary>Where a ray from outside first meets the shape; a ray from inside meets nothing.</summary>
        internal virtual bool Intersect(Ray ray, out float distance, out Vector3 normal)
        {
            normal = Vector3.zero;
            return bounds.IntersectRay(ray, out distance) && distance > 0f;
        }
    }
}
