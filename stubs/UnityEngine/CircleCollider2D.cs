// Stand-in for the Unity engine's CircleCollider2D (see README): a circle of radius around center,
// scaled by the transform's x scale.
namespace UnityEngine
{
    public class CircleCollider2D : Collider2D
    {
        public Vector2 center = Vector2.zero;
        public float radius = 0.5f;

        public override Bounds bounds
        {
            get { return new Bounds(transform.TransformPoint(center), Vector3.one * (radius * Mathf.Abs(transform.lossyScale.x) * 2f)); }
        }

        internal override bool Intersect(Vector2 origin, Vector2 direction, out float distance, out Vector2 normal)
        {
            Vector2 c = transform.TransformPoint(center);
            float r = radius * Mathf.Abs(transform.lossyScale.x);
            Vector2 oc = origin - c;
            Vector2 d = direction.normalized;
            float b = Vector2.Dot(oc, d);
            float disc = b * b - (oc.sqrMagnitude - r * r);
            distance = 0f;
            normal = -d;
            if (oc.sqrMagnitude <= r * r)
                return true;
            distance = -b - Mathf.Sqrt(Mathf.Max(disc, 0f));
            if (disc < 0f || distance < 0f)
                return false;
            normal = (origin + d * distance - c).normalized;
            return true;
        }
    }
}
