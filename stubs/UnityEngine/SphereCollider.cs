// Stand-in for the Unity engine's SphereCollider (see README): a sphere of radius around center,
// scaled by the transform's largest scale.
using System;

namespace UnityEngine
{
    public class SphereCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;

        private float WorldRadius
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            }
        }

        public override Bounds bounds
        {
            get { return new Bounds(transform.TransformPoint(center), Vector3.one * (WorldRadius * 2f)); }
        }

        internal override bool Intersect(Ray ray, out float distance, out Vector3 normal)
        {
            Vector3 c = transform.TransformPoint(center);
            float r = WorldRadius;
            Vector3 oc = ray.origin - c;
            float b = Vector3.Dot(oc, ray.direction);
            float disc = b * b - (oc.sqrMagnitude - r * r);
            distance = -b - (float)Math.Sqrt(Math.Max(disc, 0f));
            normal = Vector3.zero;
            if (disc < 0f || oc.sqrMagnitude <= r * r || distance < 0f)
                return false;
            normal = (ray.GetPoint(distance) - c).normalized;
            return true;
        }
    }
}
