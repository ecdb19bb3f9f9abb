// Stand-in for the Unity engine's Screen (see README): the size in pixels, set by a host.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width = 960;
        public static int height = 640;
    }
}
