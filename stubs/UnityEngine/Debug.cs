// Stand-in for the Unity engine's Debug (see README): logs go to standard error only when UNITY_LOG=1; lines are editor drawing and draw nothing.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        private static void Write(string level, object message)
        {
            if (Environment.GetEnvironmentVariable("UNITY_LOG") == "1")
            {
                Console.Error.WriteLine(level + message);
            }
        }

        public static void Log(object message) { Write("", message); }
        public static void LogWarning(object message) { Write("Warning: ", message); }
        public static void LogError(object message) { Write("Error: ", message); }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }
}
