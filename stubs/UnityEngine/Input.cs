// Stand-in for UnityEngine's Input, Touch, TouchPhase and KeyCode: the driver sets each frame's touches, mouse and keys.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode
    {
        Escape = 27, Space = 32
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        sealed class State
        {
            public readonly List<Touch> touches = new List<Touch>();
            public readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
            public bool down, up;
            public Vector3? mouse;
        }

        static State cur = new State(), next = new State();
        static Vector3 mouse;

        /// <summary>
        /// Moves only with simulated presses and releases; Unity updates it with the pointer every
        /// frame.
        /// </summary>
        public static Vector3 mousePosition => mouse;
        /// <summary>
        /// Only button 0 is simulated, so buttons 1 and 2 always give false here.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && cur.down;
        public static bool GetMouseButtonUp(int button) => button == 0 && cur.up;
        public static int touchCount => cur.touches.Count;
        public static Touch GetTouch(int index) => cur.touches[index];
        public static bool GetKeyDown(KeyCode key) => cur.keys.Contains(key);

        internal static void AddTouch(int fingerId, Vector2 position, TouchPhase phase)
        {
            next.touches.Add(new Touch { fingerId = fingerId, position = position, phase = phase });
        }
        internal static void MouseDown(Vector2 p) { next.down = true; next.mouse = p; }
        internal static void MouseUp(Vector2 p) { next.up = true; next.mouse = p; }
        internal static void Key(KeyCode k) { next.keys.Add(k); }

        // The next frame's input becomes the current one.
        internal static void BeginFrame()
        {
            cur = next;
            next = new State();
            if (cur.mouse.HasValue) mouse = cur.mouse.Value;
        }

        internal static void Reset()
        {
            cur = new State();
            next = new State();
            mouse = Vector3.zero;
        }
    }
}
