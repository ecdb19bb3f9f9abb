// Stand-in for the Unity engine's RaycastHit2D (see README): where a 2D ray met a collider.
namespace UnityEngine
{
    public struct RaycastHit2D
    {
        public Vector2 point;
        public Vector2 normal;
        public float distance;
        public Collider2D collider;
    }
}
