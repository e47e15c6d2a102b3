// Stand-in for the Unity engine: Screen, the size of the (undrawn) screen.
using System;

namespace UnityEngine
{
    public static class Screen
    {
        static Screen()
        {
            width = 1136;
            height = 640;
            sleepTimeout = SleepTimeout.SystemSetting;
        }

        /// <summary>Width in pixels; a 1136 x 640 landscape phone screen.</summary>
        public static int width { get; internal set; }

        public static int height { get; internal set; }

        /// <summary>Seconds before the screen dims, or a SleepTimeout constant.</summary>
        public static int sleepTimeout { get; set; }
    }
}
