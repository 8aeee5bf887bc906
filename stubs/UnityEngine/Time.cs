// Part of the plain stand-in for Unity's engine API: Time, advanced by PlayerLoop.Step.
namespace UnityEngine
{
    public partial class Time
    {
        internal static double s_Time;
        internal static double s_UnscaledTime;
        internal static double s_FixedTime;
        internal static double s_FixedUnscaledTime;
        internal static float s_DeltaTime;
        internal static float s_UnscaledDeltaTime;
        internal static float s_FixedDeltaTime = 0.02f;
        internal static float s_TimeScale = 1f;
        internal static int s_FrameCount;
        internal static bool s_InFixedTimeStep;
        internal static int s_CaptureFramerate;
        internal static float s_MaximumDeltaTime = 1f / 3f;

        // Inside FixedUpdate, deltaTime answers the fixed step, as in Unity.
        public static float deltaTime => s_InFixedTimeStep ? s_FixedDeltaTime : s_DeltaTime;
        public static float unscaledDeltaTime => s_InFixedTimeStep ? fixedUnscaledDeltaTime : s_UnscaledDeltaTime;
        /// <summary>
        /// smoothDeltaTime in this stub is the raw frame delta with no smoothing, and it ignores
        /// the fixed step, unlike Unity, which smooths the delta over recent frames.
        /// </summary>
        public static float smoothDeltaTime => s_DeltaTime;
        public static float time => s_InFixedTimeStep ? (float)s_FixedTime : (float)s_Time;
        public static double timeAsDouble => s_InFixedTimeStep ? s_FixedTime : s_Time;
        public static float unscaledTime => (float)s_UnscaledTime;
        public static double unscaledTimeAsDouble => s_UnscaledTime;
        public static float fixedTime => (float)s_FixedTime;
        public static float fixedUnscaledTime => (float)s_FixedUnscaledTime;
        public static float fixedUnscaledDeltaTime => s_TimeScale > 0f ? s_FixedDeltaTime / s_TimeScale : s_FixedDeltaTime;
        /// <summary>
        /// Here timeSinceLevelLoad never restarts on a scene load and realtimeSinceStartup follows
        /// the stepped unscaled clock, not the wall clock, unlike Unity, where the first restarts
        /// when a scene loads and the second keeps counting real time.
        /// </summary>
        public static float timeSinceLevelLoad => (float)s_Time;
        public static float realtimeSinceStartup => (float)s_UnscaledTime;
        public static int frameCount => s_FrameCount;
        public static bool inFixedTimeStep => s_InFixedTimeStep;

        public static float fixedDeltaTime
        {
            get => s_FixedDeltaTime;
            set => s_FixedDeltaTime = value < 0.0001f ? 0.0001f : value;
        }

        public static float timeScale
        {
            get => s_TimeScale;
            set => s_TimeScale = value < 0f ? 0f : value;
        }

        public static int captureFramerate
        {
            get => s_CaptureFramerate;
            set => s_CaptureFramerate = value < 0 ? 0 : value;
        }

        public static float maximumDeltaTime
        {
            get => s_MaximumDeltaTime;
            set => s_MaximumDeltaTime = value;
        }

        internal static void Reset()
        {
            s_Time = 0;
            s_UnscaledTime = 0;
            s_FixedTime = 0;
            s_FixedUnscaledTime = 0;
            s_DeltaTime = 0f;
            s_UnscaledDeltaTime = 0f;
            s_FixedDeltaTime = 0.02f;
            s_TimeScale = 1f;
            s_FrameCount = 0;
            s_InFixedTimeStep = false;
            s_CaptureFramerate = 0;
            s_MaximumDeltaTime = 1f / 3f;
        }
    }
}
