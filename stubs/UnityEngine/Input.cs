// Stand-in for UnityEngine.Input: mouse, touch, key and axis state that the Player stand-in or tests set
// (SetMouse, SetTouches, SetKey, SetAxis); "down"/"up" edges last one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
    public enum KeyCode { None = 0, Escape = 27, Space = 32, Return = 13, Mouse0 = 323, Mouse1 = 324, Mouse2 = 325 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static readonly bool[] s_mouse = new bool[3], s_mouseDown = new bool[3], s_mouseUp = new bool[3];
        static readonly HashSet<KeyCode> s_keys = new HashSet<KeyCode>(), s_keysDown = new HashSet<KeyCode>(), s_keysUp = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> s_axes = new Dictionary<string, float>();
        static Touch[] s_touches = new Touch[0];

        public static Vector3 mousePosition { get; set; }
        public static Touch[] touches { get { return (Touch[])s_touches.Clone(); } }
        public static int touchCount { get { return s_touches.Length; } }
        public static Touch GetTouch(int index) { return s_touches[index]; }

        public static bool GetMouseButton(int button) { return s_mouse[button]; }
        public static bool GetMouseButtonDown(int button) { return s_mouseDown[button]; }
        public static bool GetMouseButtonUp(int button) { return s_mouseUp[button]; }
        public static bool GetKey(KeyCode key) { return s_keys.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return s_keysDown.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return s_keysUp.Contains(key); }
        public static float GetAxis(string axisName) { float v; return s_axes.TryGetValue(axisName, out v) ? v : 0f; }

        // ---- set by the player / tests ----
        public static void SetMouse(int button, bool pressed, Vector3 position)
        {
            mousePosition = position;
            if (pressed && !s_mouse[button]) s_mouseDown[button] = true;
            if (!pressed && s_mouse[button]) s_mouseUp[button] = true;
            s_mouse[button] = pressed;
        }
        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed && s_keys.Add(key)) s_keysDown.Add(key);
            if (!pressed && s_keys.Remove(key)) s_keysUp.Add(key);
        }
        public static void SetAxis(string axisName, float value) { s_axes[axisName] = value; }
        public static void SetTouches(params Touch[] touches) { s_touches = touches ?? new Touch[0]; }

        internal static void EndFrame()
        {
            for (int i = 0; i < 3; i++) s_mouseDown[i] = s_mouseUp[i] = false;
            s_keysDown.Clear(); s_keysUp.Clear();
        }
        internal static void Reset()
        {
            EndFrame();
            for (int i = 0; i < 3; i++) s_mouse[i] = false;
            s_keys.Clear(); s_axes.Clear(); s_touches = new Touch[0];
            mousePosition = Vector3.zero;
        }
    }
}
