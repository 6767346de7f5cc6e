// Stand-in for UnityEngine.Time: game time advances by a fixed step (1/60 s times timeScale) per EngineLoop frame.
namespace UnityEngine
{
    public static class Time
    {
        public const float FrameStep = 1f / 60f;
        static float s_deltaTime;
        static bool s_inFixed;

        public static float time { get; private set; }
        public static float deltaTime { get { return s_inFixed ? fixedDeltaTime : s_deltaTime; } }
        public static float fixedTime { get; private set; }
        /// <summary>
        /// Starts at 1/60 s here, whereas Unity's default fixed step is 0.02 s.
        /// </summary>
        public static float fixedDeltaTime { get; set; } = FrameStep;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }

        internal static void Advance()
        {
            frameCount++;
            s_deltaTime = FrameStep * timeScale;
            time += s_deltaTime;
        }
        internal static void BeginFixed() { s_inFixed = true; fixedTime += fixedDeltaTime; }
        internal static void EndFixed() { s_inFixed = false; }
        internal static void Reset()
        {
            time = fixedTime = s_deltaTime = 0f;
            frameCount = 0; timeScale = 1f; fixedDeltaTime = FrameStep; s_inFixed = false;
        }
    }
}
