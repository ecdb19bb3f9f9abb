// Stand-in for the Unity engine's Collision (see README): the other collider of a contact.
namespace UnityEngine
{
    public class Collision
    {
        public readonly Collider collider;
        public readonly Vector3 relativeVelocity;

        internal Collision(Collider collider, Vector3 relativeVelocity)
        {
            this.collider = collider;
            this.relativeVelocity = relativeVelocity;
        }
    }
}
