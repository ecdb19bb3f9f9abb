// Stand-in for the Unity engine's Space (see README): whether Transform.Rotate turns about world or local axes.
namespace UnityEngine
{
    public enum Space
    {
        World,
        Self
    }
}
