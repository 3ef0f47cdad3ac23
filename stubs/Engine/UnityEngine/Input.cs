// Stand-in for the Unity engine: Input. There are no devices: the host or tests set
// what is pressed and where the pointer is; "down" and "up" hold for the frame that follows the change.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static readonly bool[] mouseHeld = new bool[3], mouseDown = new bool[3], mouseUp = new bool[3];
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static int eventFrame = -1;

        public static Vector3 mousePosition { get; set; }
        /// <summary>
        /// Stays until it is set again or Reset runs, whereas Unity's scroll delta holds for one
        /// frame only.
        /// </summary>
        public static Vector2 mouseScrollDelta { get; set; }
        public static bool anyKeyDown { get { Expire(); return down.Count > 0 || mouseDown[0] || mouseDown[1] || mouseDown[2]; } }

        // What the host or a test sets; "down" and "up" are seen during the next frame, as input is read at a frame's start.
        public static void SetKey(KeyCode key, bool pressed)
        {
            Expire(); eventFrame = Time.frameCount + 1;
            if (pressed && held.Add(key)) down.Add(key);
            else if (!pressed && held.Remove(key)) up.Add(key);
        }
        public static void SetMouseButton(int button, bool pressed)
        {
            Expire(); eventFrame = Time.frameCount + 1;
            if (pressed && !mouseHeld[button]) mouseDown[button] = true;
            if (!pressed && mouseHeld[button]) mouseUp[button] = true;
            mouseHeld[button] = pressed;
        }
        static void Expire()
        {
            // If Time.frameCount is 5 when a change is set, eventFrame becomes 6, so its down or
            // up reads true in frames 5 and 6 and clears at the first query in frame 7, whereas
            // Unity reports it for one frame.
            if (eventFrame < 0 || Time.frameCount <= eventFrame) return;
            down.Clear(); up.Clear();
            for (int i = 0; i < 3; i++) mouseDown[i] = mouseUp[i] = false;
            eventFrame = -1;
        }
        internal static void Reset()
        {
            held.Clear(); down.Clear(); up.Clear(); axes.Clear();
            for (int i = 0; i < 3; i++) mouseHeld[i] = mouseDown[i] = mouseUp[i] = false;
            mousePosition = Vector3.zero; mouseScrollDelta = Vector2.zero; eventFrame = -1;
        }

        public static bool GetKeyDown(KeyCode key) { Expire(); return down.Contains(key); }
        public static bool GetMouseButton(int button) => mouseHeld[button];
        public static bool GetMouseButtonDown(int button) { Expire(); return mouseDown[button]; }
        public static bool GetMouseButtonUp(int button) { Expire(); return mouseUp[button]; }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9, KeypadEnter = 271,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        Mouse0 = 323, Mouse1, Mouse2
    }
}
