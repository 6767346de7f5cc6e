// Stand-in for UnityEngine.Input: the touches that tests and the player set (SetTouches); a touch that begins is also
// reported as the left mouse button going down, as Unity does on a touch screen. No mouse, keyboard or axis reaches
// the stand-in otherwise, so buttons and keys read as not pressed, axes as 0 and the mouse position as the origin.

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
        public static bool GetMouseButtonDown(int button)
        {
            if (button == 0)
                foreach (Touch t in s_touches) if (t.phase == TouchPhase.Began) return true;
            return false;
        }
        public static bool GetMouseButtonUp(int button) { return false; }
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static float GetAxis(string axisName) { return 0f; }

        public static void SetTouches(params Touch[] touches) { s_touches = touches ?? new Touch[0]; }
        internal static void Reset() { s_touches = new Touch[0]; }
    }
}
