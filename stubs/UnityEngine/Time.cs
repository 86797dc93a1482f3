// Stand-in for UnityEngine.Time (Unity engine, not available here): the clock, advanced by
// EngineLoop.RunFrame. deltaTime is the frame's duration times timeScale; inside FixedUpdate,
// deltaTime and time give the fixed step's values, as in Unity. realtimeSinceStartup counts the
// unscaled frame time the loop has run (not the wall clock), so tests are repeatable.
using System;

namespace UnityEngine
{
    /// <summary>The engine clock.</summary>
    public static class Time
    {
        internal const float DefaultFixedDeltaTime = 1f / 60f;

        internal static double s_time;
        internal static float s_deltaTime;
        internal static double s_unscaledTime;
        internal static float s_unscaledDeltaTime;
        internal static double s_fixedTime;
        internal static double s_levelLoadTime;
        internal static bool s_inFixedStep;
        private static int s_frameCount;
        private static float s_timeScale = 1f;
        private static float s_fixedDeltaTime = DefaultFixedDeltaTime;
        private static float s_maximumDeltaTime = 1f / 3f;

        /// <summary>Scaled seconds since the start (the fixed step's time inside FixedUpdate).</summary>
        public static float time { get { return (float)(s_inFixedStep ? s_fixedTime : s_time); } }

        /// <summary>The frame's scaled duration (fixedDeltaTime inside FixedUpdate).</summary>
        public static float deltaTime { get { return s_inFixedStep ? s_fixedDeltaTime : s_deltaTime; } }

        public static float unscaledTime { get { return (float)s_unscaledTime; } }

        public static float unscaledDeltaTime { get { return s_unscaledDeltaTime; } }

        public static float fixedTime { get { return (float)s_fixedTime; } }

        /// <summary>The fixed step (1/60 s by default here); EngineLoop.RunFrame() also runs frames of this length.</summary>
        public static float fixedDeltaTime
        {
            get { return s_fixedDeltaTime; }
            set { s_fixedDeltaTime = Math.Max(0.0001f, value); }
        }

        /// <summary>The most fixed-step time one frame may catch up on.</summary>
        public static float maximumDeltaTime
        {
            get { return s_maximumDeltaTime; }
            set { s_maximumDeltaTime = Math.Max(s_fixedDeltaTime, value); }
        }

        /// <summary>How fast scaled time passes (0 pauses it, and the fixed steps with it).</summary>
        public static float timeScale
        {
            get { return s_timeScale; }
            set { s_timeScale = Math.Max(0f, value); }
        }

        /// <summary>Unscaled seconds the engine loop has run.</summary>
        public static float realtimeSinceStartup { get { return (float)s_unscaledTime; } }

        /// <summary>Scaled seconds since the last scene load in Single mode.</summary>
        public static float timeSinceLevelLoad { get { return (float)(s_time - s_levelLoadTime); } }

        /// <summary>Frames started so far (the first frame is 1).</summary>
        public static int frameCount { get { return s_frameCount; } }

        internal static void BeginFrame(float a_fDeltaTime)
        {
            a_fDeltaTime = Math.Max(0f, a_fDeltaTime);
            s_frameCount++;
            s_unscaledDeltaTime = a_fDeltaTime;
            s_unscaledTime += a_fDeltaTime;
            s_deltaTime = a_fDeltaTime * s_timeScale;
            s_time += s_deltaTime;
        }

        internal static void Reset()
        {
            s_time = s_unscaledTime = s_fixedTime = s_levelLoadTime = 0;
            s_deltaTime = s_unscaledDeltaTime = 0;
            s_inFixedStep = false;
            s_frameCount = 0;
            s_timeScale = 1f;
            s_fixedDeltaTime = DefaultFixedDeltaTime;
            s_maximumDeltaTime = 1f / 3f;
        }
    }
}
