// Stand-in for Unity's Time: simulated; each frame is 1/60 s (scaled by timeScale), nothing sleeps.
namespace UnityEngine
{
    public static class Time
    {
        internal const float FrameSeconds = 1f / 60f;
        internal static bool inFixedStep;
        internal static double timeD, unscaledD, fixedTimeD;
        public static float time { get { return (float)timeD; } }
        public static float unscaledTime { get { return (float)unscaledD; } }
        /// <summary>
        /// This stub returns the simulated unscaled time, which grows 1/60 s per frame; Unity reads
        /// the real clock since startup.
        /// </summary>
        public static float realtimeSinceStartup { get { return (float)unscaledD; } }
        public static float fixedTime { get { return (float)fixedTimeD; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }
        public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : FrameSeconds * timeScale; } }
        public static float unscaledDeltaTime { get { return FrameSeconds; } }

        internal static void Advance()
        {
            timeD += timeScale / 60.0;
            unscaledD += 1 / 60.0;
            frameCount++;
        }

        internal static void Reset()
        {
            timeD = unscaledD = fixedTimeD = 0;
            frameCount = 0;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
            inFixedStep = false;
        }
    }
}
