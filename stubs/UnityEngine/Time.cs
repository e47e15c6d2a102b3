// Stand-in for the Unity engine: Time, from the frame clock that PlayerLoop advances.
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        static Stopwatch s_Clock = Stopwatch.StartNew();
        static float s_Time;
        static float s_DeltaTime;

        internal static void Advance(float dt)
        {
            s_DeltaTime = dt;
            s_Time += dt;
        }

        public static float time { get { return s_Time; } }
        public static float deltaTime { get { return s_DeltaTime; } }
        public static float smoothDeltaTime { get { return s_DeltaTime; } }
        public static float fixedTime { get { return s_Time; } }
        public static float realtimeSinceStartup { get { return (float)s_Clock.Elapsed.TotalSeconds; } }
    }
}
