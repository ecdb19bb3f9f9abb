// Stand-in for the Unity engine's KeyCode (see README): the keys the scripts and a host use, with Unity's values.
namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Return = 13,
        Escape = 27,
        Space = 32,
        Mouse0 = 323
    }
}
