// Stand-in for the Unity engine's ForceMode (see README): how Rigidbody.AddForce applies its vector.
namespace UnityEngine
{
    public enum ForceMode
    {
        Force = 0,
        Impulse = 1,
        VelocityChange = 2,
        Acceleration = 5
    }
}
