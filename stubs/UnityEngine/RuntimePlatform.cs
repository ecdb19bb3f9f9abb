// Stand-in for the Unity engine's RuntimePlatform (see README): the platforms the scripts and the stand-in name, with Unity's values.
namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxEditor = 16
    }
}
