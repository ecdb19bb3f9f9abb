// Stand-in for the Unity engine's AudioListener (see README): the global volume and pause flag.
namespace UnityEngine
{
    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
        public static bool pause;
    }
}
