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
        JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4, JoystickButton5, JoystickButton6,
        JoystickButton7, JoystickButton8, JoystickButton9, JoystickButton10, JoystickButton11, JoystickButton12, JoystickButton13,
        JoystickButton14, JoystickButton15, JoystickButton16, JoystickButton17, JoystickButton18, JoystickButton19,
        Joystick1Button0 = 350, Joystick1Button1, Joystick1Button2, Joystick1Button3, Joystick1Button4, Joystick1Button5,
        Joystick1Button6, Joystick1Button7, Joystick1Button8, Joystick1Button9, Joystick1Button10, Joystick1Button11,
        Joystick1Button12, Joystick1Button13, Joystick1Button14, Joystick1Button15, Joystick1Button16, Joystick1Button17,
        Joystick1Button18, Joystick1Button19,
        Joystick2Button0 = 370, Joystick2Button1, Joystick2Button2, Joystick2Button3, Joystick2Button4, Joystick2Button5,
        Joystick2Button6, Joystick2Button7, Joystick2Button8, Joystick2Button9, Joystick2Button10, Joystick2Button11,
        Joystick2Button12, Joystick2Button13, Joystick2Button14, Joystick2Button15, Joystick2Button16, Joystick2Button17,
        Joystick2Button18, Joystick2Button19,
        Joystick3Button0 = 390, Joystick3Button1, Joystick3Button2, Joystick3Button3, Joystick3Button4, Joystick3Button5,
        Joystick3Button6, Joystick3Button7, Joystick3Button8, Joystick3Button9, Joystick3Button10, Joystick3Button11,
        Joystick3Button12, Joystick3Button13, Joystick3Button14, Joystick3Button15, Joystick3Button16, Joystick3Button17,
        Joystick3Button18, Joystick3Button19,
        Joystick4Button0 = 410, Joystick4Button1, Joystick4Button2, Joystick4Button3, Joystick4Button4, Joystick4Button5,
        Joystick4Button6, Joystick4Button7, Joystick4Button8, Joystick4Button9, Joystick4Button10, Joystick4Button11,
        Joystick4Button12, Joystick4Button13, Joystick4Button14, Joystick4Button15, Joystick4Button16, Joystick4Button17,
        Joystick4Button18, Joystick4Button19,
        Joystick5Button0 = 430, Joystick5Button1, Joystick5Button2, Joystick5Button3, Joystick5Button4, Joystick5Button5,
        Joystick5Button6, Joystick5Button7, Joystick5Button8, Joystick5Button9, Joystick5Button10, Joystick5Button11,
        Joystick5Button12, Joystick5Button13, Joystick5Button14, Joystick5Button15, Joystick5Button16, Joystick5Button17,
        Joystick5Button18, Joystick5Button19,
        Joystick6Button0 = 450, Joystick6Button1, Joystick6Button2, Joystick6Button3, Joystick6Button4, Joystick6Button5,
        Joystick6Button6, Joystick6Button7, Joystick6Button8, Joystick6Button9, Joystick6Button10, Joystick6Button11,
        Joystick6Button12, Joystick6Button13, Joystick6Button14, Joystick6Button15, Joystick6Button16, Joystick6Button17,
        Joystick6Button18, Joystick6Button19,
        Joystick7Button0 = 470, Joystick7Button1, Joystick7Button2, Joystick7Button3, Joystick7Button4, Joystick7Button5,
        Joystick7Button6, Joystick7Button7, Joystick7Button8, Joystick7Button9, Joystick7Button10, Joystick7Button11,
        Joystick7Button12, Joystick7Button13, Joystick7Button14, Joystick7Button15, Joystick7Button16, Joystick7Button17,
        Joystick7Button18, Joystick7Button19,
        Joystick8Button0 = 490, Joystick8Button1, Joystick8Button2, Joystick8Button3, Joystick8Button4, Joystick8Button5,
        Joystick8Button6, Joystick8Button7, Joystick8Button8, Joystick8Button9, Joystick8Button10, Joystick8Button11,
        Joystick8Button12, Joystick8Button13, Joystick8Button14, Joystick8Button15, Joystick8Button16, Joystick8Button17,
        Joystick8Button18, Joystick8Button19,
    }
}
