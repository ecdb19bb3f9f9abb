// Stand-in for the Unity engine's KeyCode (see README): the keys the scripts and a host use, with Unity's values.
namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27
    }
}
