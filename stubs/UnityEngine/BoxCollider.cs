// Stand-in for the Unity engine's BoxCollider (see README): a box of size around center, in the
// transform's space.
using System;

namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        public override Bounds bounds
        {
            get
            {
                Bounds b = new Bounds(transform.TransformPoint(center), Vector3.zero);
                for (int i = 0; i < 8; i++)
                {
                    Vector3 corner = new Vector3((i & 1) == 0 ? -0.5f : 0.5f, (i & 2) == 0 ? -0.5f : 0.5f, (i & 4) == 0 ? -0.5f : 0.5f);
                    b.Encapsulate(transform.TransformPoint(center + Vector3.Scale(corner, size)));
                }
                return b;
            }
        }

        internal override bool Intersect(Ray ray, out float distance, out Vector3 normal)
        {
            Vector3 origin = transform.InverseTransformPoint(ray.origin);
            Vector3 direction = transform.InverseTransformPoint(ray.origin + ray.direction) - origin;
            Bounds box = new Bounds(center, size);
            normal = Vector3.zero;
            if (!box.IntersectRay(new Ray(origin, direction), out distance) || box.Contains(origin))
                return false;
            distance /= direction.magnitude;
            Vector3 local = origin + direction * distance - center;
            Vector3 n = new Vector3(local.x / size.x, local.y / size.y, local.z / size.z);
            float ax = Math.Abs(n.x), ay = Math.Abs(n.y), az = Math.Abs(n.z);
            Vector3 axis = ax >= ay && ax >= az ? new Vector3(Math.Sign(n.x), 0f, 0f)
                : ay >= az ? new Vector3(0f, Math.Sign(n.y), 0f) : new Vector3(0f, 0f, Math.Sign(n.z));
            normal = transform.TransformDirection(axis).normalized;
            return true;
        }
    }
}
