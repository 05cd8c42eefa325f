// Stand-in for UnityEngine's Time: a simulated clock advanced by the driver, 1/60 s a frame.
namespace UnityEngine
{
    public static class Time
    {
        internal const float Frame = 1f / 60f;
        internal static double timeD, unscaledD;
        public static float time => (float)timeD;
        public static float deltaTime => Frame * timeScale;
        public static float unscaledTime => (float)unscaledD;
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        /// <summary>
        /// Only stored here: in Unity a value above zero makes each frame advance time by
        /// 1/captureFramerate, while this stub always steps 1/60 s.
        /// </summary>
        public static int captureFramerate { get; set; }
        public static int frameCount { get; internal set; }

        internal static void Advance()
        {
            timeD += (double)Frame * timeScale;
            unscaledD += Frame;
            frameCount++;
        }

        internal static void Reset()
        {
            timeD = unscaledD = 0;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
            captureFramerate = 0;
            frameCount = 0;
        }
    }
}
