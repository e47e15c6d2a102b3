// Stand-in for the Unity engine: GUI (nothing is drawn), GUIStyle and GUIStyleState.
using System;

namespace UnityEngine
{
    public static class GUI
    {
        /// <summary>Would draw the texture over the rectangle; there is no screen to draw on.</summary>
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
        {
        }
    }

    public class GUIStyle
    {
        public GUIStyle()
        {
            normal = new GUIStyleState();
            alignment = TextAnchor.UpperLeft;
        }

        /// <summary>How the style looks in its normal state.</summary>
        public GUIStyleState normal { get; set; }

        public int fontSize { get; set; }

        public TextAnchor alignment { get; set; }
    }

    public class GUIStyleState
    {
        public GUIStyleState()
        {
            textColor = Color.black;
        }

        public Color textColor { get; set; }
    }
}
