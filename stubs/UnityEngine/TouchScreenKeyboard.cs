// Stand-in for the Unity engine: TouchScreenKeyboard, the on-screen keyboard's settings.
using System;

namespace UnityEngine
{
    public static class TouchScreenKeyboard
    {
        /// <summary>Whether the keyboard hides the text field above it.</summary>
        public static bool hideInput { get; set; }
    }
}
