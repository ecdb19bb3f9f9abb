// Stand-in for the Unity engine's Rigidbody (see README): moved by its velocity, gravity and forces
// at each fixed step unless kinematic.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity = Vector3.zero;
        public float mass = 1f;
        public float drag;
        public bool useGravity = true;
        public bool isKinematic;
        private Vector3 m_force = Vector3.zero;

        public void AddForce(Vector3 force)
        {
            AddForce(force, ForceMode.Force);
        }

        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (mode == ForceMode.Force)
                m_force += force / mass;
            else if (mode == ForceMode.Acceleration)
                m_force += force;
            else if (mode == ForceMode.Impulse)
                velocity += force / mass;
            else
                velocity += force;
        }

        internal void Step(float deltaTime)
        {
            if (isKinematic)
                return;
            if (useGravity)
                velocity += Physics.gravity * deltaTime;
            velocity += m_force * deltaTime;
            m_force = Vector3.zero;
            velocity *= Mathf.Max(0f, 1f - drag * deltaTime);
            // The body moves straight through colliders, whereas Unity's physics would stop or
            // deflect it on contact.
            transform.position += velocity * deltaTime;
        }
    }
}
