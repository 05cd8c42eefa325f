// Stand-in for UnityEngine's Input, Touch, TouchPhase and KeyCode: the driver sets each frame's touches, mouse and keys.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        Mouse0 = 323, Mouse1, Mouse2
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
        public int tapCount { get; set; }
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
        static bool held;
        static Vector3 mouse;
        static readonly Dictionary<int, Vector2> lastTouch = new Dictionary<int, Vector2>();

        public static Vector3 mousePosition => mouse;
        public static bool GetMouseButtonDown(int button) => button == 0 && cur.down;
        public static bool GetMouseButtonUp(int button) => button == 0 && cur.up;
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static int touchCount => cur.touches.Count;
        public static Touch GetTouch(int index) => cur.touches[index];
        public static Touch[] touches => cur.touches.ToArray();
        public static bool GetKeyDown(KeyCode key) => cur.keys.Contains(key);
        public static bool GetKey(KeyCode key) => cur.keys.Contains(key);
        public static bool anyKeyDown => cur.keys.Count > 0 || cur.down;

        internal static void AddTouch(int fingerId, Vector2 position, TouchPhase phase)
        {
            Vector2 delta = phase != TouchPhase.Began && lastTouch.TryGetValue(fingerId, out Vector2 last) ? position - last : Vector2.zero;
            if (phase == TouchPhase.Ended || phase == TouchPhase.Canceled) lastTouch.Remove(fingerId);
            else lastTouch[fingerId] = position;
            next.touches.Add(new Touch { fingerId = fingerId, position = position, deltaPosition = delta, phase = phase, tapCount = 1 });
        }
        internal static void MouseDown(Vector2 p) { next.down = true; next.mouse = p; }
        internal static void MouseUp(Vector2 p) { next.up = true; next.mouse = p; }
        internal static void MouseMove(Vector2 p) { next.mouse = p; }
        internal static void Key(KeyCode k) { next.keys.Add(k); }

        // The next frame's input becomes the current one; a held button stays down until its release frame.
        internal static void BeginFrame()
        {
            cur = next;
            next = new State();
            if (cur.mouse.HasValue) mouse = cur.mouse.Value;
            if (cur.down) held = true;
            if (cur.up) held = false;
        }

        internal static void Reset()
        {
            cur = new State();
            next = new State();
            held = false;
            mouse = Vector3.zero;
            lastTouch.Clear();
        }
    }
}
