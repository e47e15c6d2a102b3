// Stand-in for the Unity engine: RenderSettings, the scene's lighting and fog (kept, nothing is drawn).
using System;

namespace UnityEngine
{
    public static class RenderSettings
    {
        static RenderSettings()
        {
            ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f);
            fogColor = new Color(0.5f, 0.5f, 0.5f, 1f);
        }

        public static Color ambientLight { get; set; }

        public static Color fogColor { get; set; }
    }
}
