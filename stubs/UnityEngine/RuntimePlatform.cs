// Stand-in for the Unity engine's RuntimePlatform (see README): the platforms the scripts and the stand-in name, with Unity's values.
namespace UnityEngine
{
    public enum RuntimePlatform
    {
        WindowsEditor = 7,
        Android = 11
    }
}
