// Stand-in for the Unity engine's Physics2D (see README): RaycastAll against 2D boxes and circles.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Physics2D
    {
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            List<RaycastHit2D> hits = new List<RaycastHit2D>();
            foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>())
            {
                float d;
                Vector2 normal;
                if (c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0 && c.Intersect(origin, direction, out d, out normal) && d <= distance)
                    hits.Add(new RaycastHit2D { point = origin + direction.normalized * d, normal = normal, distance = d, collider = c });
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }
    }
}
