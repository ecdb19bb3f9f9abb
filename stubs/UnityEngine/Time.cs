// Stand-in for the Unity engine's Time (see README): timeScale scales deltaTime, time and the fixed
// steps; unscaledTime and unscaledDeltaTime run on.
namespace UnityEngine
{
    public static class Time
    {
        private static float s_timeScale = 1f;
        private static float s_frameDeltaTime;

        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static int frameCount { get; private set; }
        public static float fixedDeltaTime = 0.02f;

        public static float timeScale
        {
            get { return s_timeScale; }
            set { s_timeScale = value; }
        }

        internal static void BeginFrame(float realDeltaTime)
        {
            frameCount++;
            unscaledDeltaTime = realDeltaTime;
            unscaledTime += realDeltaTime;
            // Unlike Unity, no Time.maximumDeltaTime cap limits a long frame.
            deltaTime = realDeltaTime * s_timeScale;
            time += deltaTime;
        }

        internal static void BeginFixedStep()
        {
            s_frameDeltaTime = deltaTime;
            // time keeps the frame's value here, while in Unity's fixed step it reads fixedTime.
            deltaTime = fixedDeltaTime;
        }

        internal static void EndFixedStep()
        {
            deltaTime = s_frameDeltaTime;
        }

        internal static void Reset()
        {
            time = deltaTime = unscaledTime = unscaledDeltaTime = 0f;
            frameCount = 0;
            s_timeScale = 1f;
            fixedDeltaTime = 0.02f;
        }
    }
}
