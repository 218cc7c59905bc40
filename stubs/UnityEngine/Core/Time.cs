// Engine stand-in: Time, advanced by the player loop (a frame is 0.02 s of unscaled time).
namespace UnityEngine
{
    public static class Time
    {
        public const float FrameLength = 0.02f;
        static float m_deltaTime;
        internal static bool inFixedStep;
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static float maximumDeltaTime = 0.3333333f;
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float fixedTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
        internal static float levelLoadTime;
        public static int frameCount { get; private set; }
        public static int renderedFrameCount { get { return frameCount; } }
        public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : m_deltaTime; } }
        public static float unscaledDeltaTime { get { return FrameLength; } }
        public static float smoothDeltaTime { get { return m_deltaTime; } }
        public static float fixedUnscaledDeltaTime { get { return fixedDeltaTime; } }

        /// <summary>
        /// Each frame advances a fixed 0.02 s whatever the real time, and maximumDeltaTime is never
        /// applied, while Unity measures the real frame time and caps it.
        /// </summary>
        internal static void BeginFrame()
        {
            frameCount++;
            m_deltaTime = FrameLength * timeScale;
            time += m_deltaTime;
            fixedTime = time;
            unscaledTime += FrameLength;
            realtimeSinceStartup += FrameLength;
        }
        internal static void Reset()
        {
            time = unscaledTime = fixedTime = realtimeSinceStartup = levelLoadTime = 0;
            frameCount = 0; m_deltaTime = 0; timeScale = 1f; fixedDeltaTime = 0.02f;
        }
    }
}
