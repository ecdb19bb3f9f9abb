// Stand-in for the Unity engine's BoxCollider2D (see README): a box of size around center.
namespace UnityEngine
{
    public class BoxCollider2D : Collider2D
    {
        public Vector2 center = Vector2.zero;
        public Vector2 size = Vector2.one;

        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Bounds(transform.TransformPoint(center), new Vector3(size.x * Mathf.Abs(s.x), size.y * Mathf.Abs(s.y), 0f));
            }
        }
    }
}
