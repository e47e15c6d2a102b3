// Stand-in for the Unity engine: SleepTimeout, the special values of Screen.sleepTimeout.
using System;

namespace UnityEngine
{
    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }
}
