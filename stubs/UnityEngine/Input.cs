// Stand-in for Unity's Input, Touch, TouchPhase and KeyCode: input state that the host sets, turned into per-frame edges.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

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
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
        static readonly List<(KeyCode key, bool pressed)> pending = new List<(KeyCode, bool)>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static Vector3 pendingMouse;
        static Vector3 mouseDelta;
        static Touch[] touchList = new Touch[0];
        static Touch[] pendingTouches;

        static readonly Dictionary<string, KeyCode[]> buttons = new Dictionary<string, KeyCode[]>
        {
            { "Fire1", new[] { KeyCode.Mouse0, KeyCode.LeftControl } },
            { "Jump", new[] { KeyCode.Space } },
            { "Submit", new[] { KeyCode.Return, KeyCode.KeypadEnter, KeyCode.Space } },
            { "Cancel", new[] { KeyCode.Escape } },
        };

        // Host side.
        public static void SetMousePosition(Vector3 position) => pendingMouse = position;
        public static void SetMouseButton(int button, bool pressed) => SetKey(KeyCode.Mouse0 + button, pressed);
        public static void SetKey(KeyCode key, bool pressed) => pending.Add((key, pressed));
        public static void SetAxis(string name, float value) => axes[name] = value;
        public static void SetTouches(Touch[] touches) => pendingTouches = touches ?? new Touch[0];

        internal static void Clear()
        {
            held.Clear();
            down.Clear();
            up.Clear();
            pending.Clear();
            axes.Clear();
            touchList = new Touch[0];
            pendingTouches = null;
        }

        // Called by the frame loop: applies what the host set since the last frame. A key changes at most once a
        // frame, so a press and release set between two frames give a Down frame, then an Up frame.
        internal static void BeginFrame()
        {
            down.Clear();
            up.Clear();
            var changed = new HashSet<KeyCode>();
            for (int i = 0; i < pending.Count;)
            {
                var (key, pressed) = pending[i];
                if (changed.Contains(key))
                {
                    i++;
                    continue;
                }
                pending.RemoveAt(i);
                if (pressed == held.Contains(key))
                {
                    continue;
                }
                changed.Add(key);
                (pressed ? down : up).Add(key);
                if (pressed)
                {
                    held.Add(key);
                }
                else
                {
                    held.Remove(key);
                }
            }
            mouseDelta = pendingMouse - mousePosition;
            mousePosition = pendingMouse;
            if (pendingTouches != null)
            {
                touchList = pendingTouches;
                pendingTouches = null;
            }
            else
            {
                // A finger the host does not update stays where it is; an ended one goes away.
                var kept = new List<Touch>();
                foreach (Touch t in touchList)
                {
                    if (t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
                    {
                        Touch s = t;
                        s.phase = TouchPhase.Stationary;
                        s.deltaPosition = Vector2.zero;
                        kept.Add(s);
                    }
                }
                touchList = kept.ToArray();
            }
        }

        public static Vector3 mousePosition { get; private set; }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static bool GetMouseButton(int button) => held.Contains(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => down.Contains(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => up.Contains(KeyCode.Mouse0 + button);

        public static bool GetButton(string name) => AnyOf(name, held);
        public static bool GetButtonDown(string name) => AnyOf(name, down);
        public static bool GetButtonUp(string name) => AnyOf(name, up);

        /// <summary>
        /// A name other than the four keys of buttons gives false here; Unity throws an
        /// ArgumentException for a button that is not set up in its Input Manager.
        /// </summary>
        static bool AnyOf(string name, HashSet<KeyCode> set)
        {
            if (buttons.TryGetValue(name, out KeyCode[] keys))
            {
                foreach (KeyCode k in keys)
                {
                    if (set.Contains(k))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        // No smoothing: GetAxis is the raw value.
        public static float GetAxis(string name) => GetAxisRaw(name);

        public static float GetAxisRaw(string name)
        {
            if (axes.TryGetValue(name, out float v) && v != 0f)
            {
                return v;
            }
            switch (name)
            {
                case "Horizontal":
                    return Held(KeyCode.RightArrow, KeyCode.D) - Held(KeyCode.LeftArrow, KeyCode.A);
                case "Vertical":
                    return Held(KeyCode.UpArrow, KeyCode.W) - Held(KeyCode.DownArrow, KeyCode.S);
                case "Mouse X":
                    return mouseDelta.x * 0.1f;
                case "Mouse Y":
                    return mouseDelta.y * 0.1f;
            }
            // Any other axis name gives 0 here; Unity throws an ArgumentException for an axis that
            // is not set up in its Input Manager.
            return 0f;
        }

        static float Held(KeyCode a, KeyCode b) => held.Contains(a) || held.Contains(b) ? 1f : 0f;

        public static int touchCount => touchList.Length;
        public static Touch GetTouch(int index) => touchList[index];
        public static Touch[] touches => (Touch[])touchList.Clone();
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Exclaim = 33, DoubleQuote = 34, Hash = 35, Dollar = 36, Percent = 37, Ampersand = 38, Quote = 39,
        LeftParen = 40, RightParen = 41, Asterisk = 42, Plus = 43, Comma = 44, Minus = 45, Period = 46, Slash = 47,
        Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
        Colon = 58, Semicolon = 59, Less = 60, Equals = 61, Greater = 62, Question = 63, At = 64,
        LeftBracket = 91, Backslash = 92, RightBracket = 93, Caret = 94, Underscore = 95, BackQuote = 96,
        A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
        N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
        LeftCurlyBracket = 123, Pipe = 124, RightCurlyBracket = 125, Tilde = 126, Delete = 127,
        Keypad0 = 256, Keypad1 = 257, Keypad2 = 258, Keypad3 = 259, Keypad4 = 260, Keypad5 = 261, Keypad6 = 262, Keypad7 = 263,
        Keypad8 = 264, Keypad9 = 265, KeypadPeriod = 266, KeypadDivide = 267, KeypadMultiply = 268, KeypadMinus = 269,
        KeypadPlus = 270, KeypadEnter = 271, KeypadEquals = 272,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Insert = 277, Home = 278, End = 279, PageUp = 280, PageDown = 281,
        F1 = 282, F2 = 283, F3 = 284, F4 = 285, F5 = 286, F6 = 287, F7 = 288, F8 = 289, F9 = 290, F10 = 291, F11 = 292, F12 = 293,
        F13 = 294, F14 = 295, F15 = 296,
        Numlock = 300, CapsLock = 301, ScrollLock = 302, RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306,
        RightAlt = 307, LeftAlt = 308, RightCommand = 309, RightApple = 309, LeftCommand = 310, LeftApple = 310,
        LeftWindows = 311, RightWindows = 312, AltGr = 313, Help = 315, Print = 316, SysReq = 317, Break = 318, Menu = 319,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325, Mouse3 = 326, Mouse4 = 327, Mouse5 = 328, Mouse6 = 329,
    }
}
