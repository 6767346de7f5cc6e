// Stand-in for UnityEngine.Input: the touches that tests set (SetTouches). No mouse, keyboard or axis reaches the
// stand-in, so buttons and keys read as not pressed, axes as 0 and the mouse position as the origin.

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
    public enum KeyCode { None = 0, Escape = 27 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static Touch[] s_touches = new Touch[0];

        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static Touch[] touches { get { return (Touch[])s_touches.Clone(); } }
        public static int touchCount { get { return s_touches.Length; } }

        public static bool GetMouseButton(int button) { return false; }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static float GetAxis(string axisName) { return 0f; }

        public static void SetTouches(params Touch[] touches) { s_touches = touches ?? new Touch[0]; }
        internal static void Reset() { s_touches = new Touch[0]; }
    }
}
