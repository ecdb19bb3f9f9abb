// Stand-in for the Unity engine's Random (see README): one shared source; float ranges include max, int ranges exclude it.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random s_random = new System.Random();
        // 0 to 1, both included.
        public static float value { get { return s_random.Next(16777217) / 16777216f; } }

        public static float Range(float min, float max) { return min + (max - min) * value; }

        public static int Range(int min, int max) { return max > min ? s_random.Next(min, max) : min; }
    }
}
