// Stand-in for the Unity engine: QualitySettings, the rendering quality (kept, nothing is drawn).
using System;

namespace UnityEngine
{
    public static class QualitySettings
    {
        static QualitySettings()
        {
            currentLevel = QualityLevel.Good;
            pixelLightCount = 2;
        }

        public static QualityLevel currentLevel { get; set; }

        public static int pixelLightCount { get; set; }
    }
}
