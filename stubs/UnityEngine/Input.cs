// Stand-in for UnityEngine.Input, KeyCode, Screen and GUI (Unity engine, not available here).
// There is no keyboard or mouse: a test or the start program sets the input with the Simulate...
// calls (not Unity's). A key or button pressed or released that way reads as "down"/"up" until the
// end of the next frame that runs (EngineLoop clears it), and as held until released. Screen is
// 1920x1080 unless SetResolution changes it; GUI draws nothing and no button is ever clicked.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Keyboard and mouse state, set by the Simulate... calls.</summary>
    public static class Input
    {
        private static readonly HashSet<KeyCode> s_held = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> s_down = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> s_up = new HashSet<KeyCode>();
        private static Vector3 s_mousePosition;

        public static bool GetKey(KeyCode key) { return s_held.Contains(key); }

        public static bool GetKeyDown(KeyCode key) { return s_down.Contains(key); }

        public static bool GetKeyUp(KeyCode key) { return s_up.Contains(key); }

        /// <summary>Button 0 is the left button, 1 the right, 2 the middle.</summary>
        public static bool GetMouseButton(int button) { return GetKey(MouseKey(button)); }

        public static bool GetMouseButtonDown(int button) { return GetKeyDown(MouseKey(button)); }

        public static bool GetMouseButtonUp(int button) { return GetKeyUp(MouseKey(button)); }

        /// <summary>The pointer in pixels (z is 0).</summary>
        public static Vector3 mousePosition { get { return s_mousePosition; } }

        public static bool anyKey { get { return s_held.Count > 0; } }

        public static bool anyKeyDown { get { return s_down.Count > 0; } }

        /// <summary>Not Unity's: presses a key (down now, held until SimulateKeyUp).</summary>
        public static void SimulateKeyDown(KeyCode a_key)
        {
            if (s_held.Add(a_key)) s_down.Add(a_key);
        }

        /// <summary>Not Unity's: releases a key.</summary>
        public static void SimulateKeyUp(KeyCode a_key)
        {
            s_held.Remove(a_key);
            s_up.Add(a_key);
        }

        /// <summary>Not Unity's: presses a mouse button.</summary>
        public static void SimulateMouseButtonDown(int a_button) { SimulateKeyDown(MouseKey(a_button)); }

        /// <summary>Not Unity's: releases a mouse button.</summary>
        public static void SimulateMouseButtonUp(int a_button) { SimulateKeyUp(MouseKey(a_button)); }

        /// <summary>Not Unity's: moves the pointer.</summary>
        public static void SimulateMousePosition(Vector3 a_position) { s_mousePosition = a_position; }

        private static KeyCode MouseKey(int a_button) { return KeyCode.Mouse0 + Math.Max(0, Math.Min(6, a_button)); }

        internal static void EndFrame()
        {
            s_down.Clear();
            s_up.Clear();
        }

        internal static void Reset()
        {
            s_held.Clear();
            EndFrame();
            s_mousePosition = Vector3.zero;
        }
    }

    /// <summary>Keys, with Unity's values.</summary>
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Clear = 12,
        Return = 13,
        Pause = 19,
        Escape = 27,
        Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        KeypadEnter = 271,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        Insert = 277,
        Home = 278,
        End = 279,
        PageUp = 280,
        PageDown = 281,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303,
        LeftShift = 304,
        RightControl = 305,
        LeftControl = 306,
        RightAlt = 307,
        LeftAlt = 308,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6,
        JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4,
        JoystickButton5, JoystickButton6, JoystickButton7, JoystickButton8, JoystickButton9,
        JoystickButton10, JoystickButton11, JoystickButton12, JoystickButton13, JoystickButton14,
        JoystickButton15, JoystickButton16, JoystickButton17, JoystickButton18, JoystickButton19,
    }

    /// <summary>The screen size in pixels (1920x1080 unless SetResolution changes it).</summary>
    public static class Screen
    {
        private const int DefaultWidth = 1920;
        private const int DefaultHeight = 1080;

        public static int width { get; private set; } = DefaultWidth;

        public static int height { get; private set; } = DefaultHeight;

        public static bool fullScreen { get; set; } = true;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = Math.Max(1, width);
            Screen.height = Math.Max(1, height);
            fullScreen = fullscreen;
        }

        internal static void Reset() { SetResolution(DefaultWidth, DefaultHeight, true); }
    }

    /// <summary>Unity's immediate-mode GUI; nothing is drawn and no button is clicked.</summary>
    public class GUI
    {
        public static bool Button(Rect position, string text) { return false; }
    }
}
