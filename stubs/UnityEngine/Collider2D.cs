// Stand-in for the Unity engine's Collider2D (see README): a shape in the x-y plane for Physics2D's
// raycasts.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }

        /// <summary>Where a 2D ray meets the shape; a ray starting inside meets it at once.</summary>
        internal virtual bool Intersect(Vector2 origin, Vector2 direction, out float distance, out Vector2 normal)
        {
            Bounds b = bounds;
            b.center = new Vector3(b.center.x, b.center.y, 0f);
            Vector3 start = new Vector3(origin.x, origin.y, 0f);
            normal = -direction;
            distance = 0f;
            if (b.Contains(start))
                return true;
            if (!b.IntersectRay(new Ray(start, direction), out distance))
                return false;
            Vector3 p = start + (Vector3)direction.normalized * distance - b.center;
            normal = Mathf.Abs(p.x / b.extents.x) >= Mathf.Abs(p.y / b.extents.y)
                ? new Vector2(Mathf.Sign(p.x), 0f) : new Vector2(0f, Mathf.Sign(p.y));
            return true;
        }
    }
}
