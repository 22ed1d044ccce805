// Stand-in for Unity's Time: simulated; each frame is 1/60 s (scaled by timeScale), nothing sleeps.
namespace UnityEngine
{
    public static class Time
    {
        internal const float FrameSeconds = 1f / 60f;
        internal static bool inFixedStep;
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        public static float fixedTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; internal set; }
        public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : FrameSeconds * timeScale; } }
        public static float unscaledDeltaTime { get { return FrameSeconds; } }

        internal static void Reset()
        {
            time = unscaledTime = fixedTime = 0f;
            frameCount = 0;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
            inFixedStep = false;
        }
    }
}
