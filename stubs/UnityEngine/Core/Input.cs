// Engine stand-in: Input as a state that the host or a test sets (keys, mouse buttons, axes, touches).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keys are held in one set, and the Down and Up sets change only when BeginFrame compares that
    /// set with the keys held at the previous BeginFrame. So a key pressed between two calls reads
    /// as down for exactly one frame, and Reset clears all of it.
    /// </summary>
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysBefore = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static Touch[] m_touches = new Touch[0];
        public static Vector3 mousePosition { get; set; }
        public static Vector2 mouseScrollDelta { get; set; }
        public static bool multiTouchEnabled = true;
        public static Touch[] touches { get { return (Touch[])m_touches.Clone(); } }
        public static int touchCount { get { return m_touches.Length; } }
        public static bool anyKey { get { return keys.Count > 0; } }
        public static bool anyKeyDown { get { return keysDown.Count > 0; } }

        /// <summary>Presses or releases a key (mouse buttons are KeyCode.Mouse0..6); Down and Up follow on the next frame.</summary>
        public static void SetKey(KeyCode key, bool pressed) { if (pressed) keys.Add(key); else keys.Remove(key); }
        public static void SetMouseButton(int button, bool pressed) { SetKey(KeyCode.Mouse0 + button, pressed); }
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
        public static void SetTouches(params Touch[] value) { m_touches = value ?? new Touch[0]; }

        internal static void BeginFrame()
        {
            keysDown.Clear(); keysUp.Clear();
            foreach (var k in keys) if (!keysBefore.Contains(k)) keysDown.Add(k);
            foreach (var k in keysBefore) if (!keys.Contains(k)) keysUp.Add(k);
            keysBefore.Clear(); keysBefore.UnionWith(keys);
        }
        internal static void Reset()
        {
            keys.Clear(); keysBefore.Clear(); keysDown.Clear(); keysUp.Clear(); axes.Clear();
            m_touches = new Touch[0]; mousePosition = Vector3.zero; mouseScrollDelta = Vector2.zero;
        }

        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
        public static bool GetKey(string name) { return keys.Contains(KeyOf(name)); }
        public static bool GetKeyDown(string name) { return keysDown.Contains(KeyOf(name)); }
        public static bool GetKeyUp(string name) { return keysUp.Contains(KeyOf(name)); }
        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
        public static bool GetButton(string name) { return axes.TryGetValue(name, out var v) && v != 0; }
        /// <summary>
        /// Gives true on every frame the button is held, unlike Unity, which gives true only on the
        /// frame it goes down.
        /// </summary>
        public static bool GetButtonDown(string name) { return GetButton(name); }
        /// <summary>
        /// Always false in this stub; Unity gives true on the frame the button is released.
        /// </summary>
        public static bool GetButtonUp(string name) { return false; }
        /// <summary>
        /// An axis that was never set gives 0 here, unlike Unity, which throws for an axis that is
        /// not set up. Neither this nor GetAxisRaw smooths the value.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            if (axes.TryGetValue(axisName, out var v)) return v;
            if (axisName == "Mouse ScrollWheel") return mouseScrollDelta.y;
            return 0f;
        }
        public static float GetAxisRaw(string axisName) { return GetAxis(axisName); }
        public static Touch GetTouch(int index) { return m_touches[index]; }

        static KeyCode KeyOf(string name)
        {
            switch (name)
            {
                case "space": return KeyCode.Space;
                case "escape": return KeyCode.Escape;
                case "return": case "enter": return KeyCode.Return;
                case "left ctrl": return KeyCode.LeftControl;
                case "right ctrl": return KeyCode.RightControl;
                case "left shift": return KeyCode.LeftShift;
                case "right shift": return KeyCode.RightShift;
                case "left alt": return KeyCode.LeftAlt;
                case "right alt": return KeyCode.RightAlt;
                case "up": return KeyCode.UpArrow;
                case "down": return KeyCode.DownArrow;
                case "left": return KeyCode.LeftArrow;
                case "right": return KeyCode.RightArrow;
                case "delete": return KeyCode.Delete;
            }
            if (name.Length == 1 && char.IsDigit(name[0])) return KeyCode.Alpha0 + (name[0] - '0');
            return Enum.TryParse(name, true, out KeyCode k) ? k : KeyCode.None;
        }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Exclaim = 33, DoubleQuote = 34, Hash = 35, Dollar = 36, Ampersand = 38, Quote = 39, LeftParen = 40, RightParen = 41,
        Asterisk = 42, Plus = 43, Comma = 44, Minus = 45, Period = 46, Slash = 47,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        Colon = 58, Semicolon = 59, Less = 60, Equals = 61, Greater = 62, Question = 63, At = 64,
        LeftBracket = 91, Backslash = 92, RightBracket = 93, Caret = 94, Underscore = 95, BackQuote = 96,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        KeypadPeriod = 266, KeypadDivide, KeypadMultiply, KeypadMinus, KeypadPlus, KeypadEnter, KeypadEquals,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        Numlock = 300, CapsLock = 301, ScrollLock = 302, RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306,
        RightAlt = 307, LeftAlt = 308, LeftCommand = 310, RightCommand = 309,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6
    }
}
