// Stand-in for the Unity engine: Input and Touch. This machine has no touch screen, keyboard or mouse:
// the host (stubs/Player) sets what a finger, the mouse and the keys do before a frame, and the frame
// loop moves it on after the frame, as Unity's Input reports them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static Vector3 s_MousePosition;
        static bool[] s_Mouse = new bool[3], s_MouseDown = new bool[3], s_MouseUp = new bool[3];
        static List<Touch> s_Touches = new List<Touch>();
        static HashSet<KeyCode> s_Keys = new HashSet<KeyCode>(), s_KeysDown = new HashSet<KeyCode>(), s_KeysUp = new HashSet<KeyCode>();

        static Input()
        {
            multiTouchEnabled = true;
        }

        public static int touchCount
        {
            get { return s_Touches.Count; }
        }

        public static bool multiTouchEnabled { get; set; }

        public static Vector3 mousePosition
        {
            get { return s_MousePosition; }
        }

        // No accelerometer here.
        public static Vector3 acceleration
        {
            get { return Vector3.zero; }
        }

        /// <summary>The touch at index, 0 to touchCount - 1; as in Unity, any other index is an error.</summary>
        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= s_Touches.Count) throw new ArgumentException("Index out of bounds.");
            return s_Touches[index];
        }

        public static bool GetMouseButton(int button)
        {
            return s_Mouse[button];
        }

        public static bool GetMouseButtonDown(int button)
        {
            return s_MouseDown[button];
        }

        public static bool GetMouseButtonUp(int button)
        {
            return s_MouseUp[button];
        }

        public static bool GetKey(KeyCode key)
        {
            return s_Keys.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return s_KeysDown.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return s_KeysUp.Contains(key);
        }

        // The host's side. A mouse button pressed or released at a screen position: Down or Up for
        // the next frame.
        public static void SetMouse(int button, bool pressed, Vector3 position)
        {
            s_MousePosition = position;
            if (pressed && !s_Mouse[button]) s_MouseDown[button] = true;
            if (!pressed && s_Mouse[button]) s_MouseUp[button] = true;
            s_Mouse[button] = pressed;
        }

        // A finger put down (Began), moved (Moved) or lifted (Ended) at a screen position. As Unity
        // simulates the mouse with touches (Input.simulateMouseWithTouches, on by default), the first
        // finger is mouse button 0 too: held from Began to Ended, at the finger's position.
        public static void SetTouch(int fingerId, TouchPhase phase, Vector2 position)
        {
            Touch touch = new Touch(fingerId, phase, position);
            int i = s_Touches.FindIndex(t => t.fingerId == fingerId);
            if (i < 0) s_Touches.Add(touch);
            else s_Touches[i] = touch;
            if (fingerId == 0) SetMouse(0, phase != TouchPhase.Ended && phase != TouchPhase.Canceled, position);
        }

        // A key pressed or released: Down or Up for the next frame.
        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed && s_Keys.Add(key)) s_KeysDown.Add(key);
            if (!pressed && s_Keys.Remove(key)) s_KeysUp.Add(key);
        }

        // After a frame: Down and Up are over, a lifted finger is gone, the others stand still.
        internal static void NextFrame()
        {
            Array.Clear(s_MouseDown, 0, 3);
            Array.Clear(s_MouseUp, 0, 3);
            s_KeysDown.Clear();
            s_KeysUp.Clear();
            s_Touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
            for (int i = 0; i < s_Touches.Count; i++)
                s_Touches[i] = new Touch(s_Touches[i].fingerId, TouchPhase.Stationary, s_Touches[i].position);
        }
    }

    /// <summary>A finger on the touch screen.</summary>
    public struct Touch
    {
        internal Touch(int fingerId, TouchPhase phase, Vector2 position)
        {
            this.fingerId = fingerId;
            this.phase = phase;
            this.position = position;
        }

        internal int fingerId { get; }

        public TouchPhase phase { get; }

        /// <summary>Screen position in pixels.</summary>
        public Vector2 position { get; }
    }
}
