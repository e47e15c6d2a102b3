// Stand-in for the Unity engine: Input and Touch (no touch screen, keyboard or mouse here).
using System;

namespace UnityEngine
{
    // This machine has no touch screen, keyboard, mouse or accelerometer: nothing is ever pressed or touched.
    public static class Input
    {
        static Input()
        {
            multiTouchEnabled = true;
        }

        public static int touchCount
        {
            get { return 0; }
        }

        public static bool multiTouchEnabled { get; set; }

        public static Vector3 mousePosition
        {
            get { return Vector3.zero; }
        }

        public static Vector3 acceleration
        {
            get { return Vector3.zero; }
        }

        /// <summary>The touch at index, 0 to touchCount - 1; as in Unity, any other index is an error.</summary>
        public static Touch GetTouch(int index)
        {
            throw new ArgumentException("Index out of bounds.");
        }

        public static bool GetMouseButton(int button)
        {
            return false;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return false;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return false;
        }

        public static bool GetKey(KeyCode key)
        {
            return false;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return false;
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return false;
        }
    }

    /// <summary>A finger on the touch screen.</summary>
    public struct Touch
    {
        public TouchPhase phase { get; }

        /// <summary>Screen position in pixels.</summary>
        public Vector2 position { get; }
    }
}
