// Stand-in for the Unity engine (not Unity's code): input fed by the host, time and the application.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Only Escape exists in this stub; Unity's KeyCode lists every key.
    /// </summary>
    public enum KeyCode
    {
        Escape
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
    }

    public static class Input
    {
        /// <summary>
        /// Mouse state here comes only from PressMouse and ReleaseMouse, unlike Unity, which reads
        /// the device.
        /// </summary>
        private static readonly HashSet<int> held = new HashSet<int>(), down = new HashSet<int>(), up = new HashSet<int>();
        private static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        private static Touch[] touches = new Touch[0];

        public static Vector3 mousePosition { get; set; }
        public static bool GetMouseButtonDown(int button) => down.Contains(button);
        public static bool GetMouseButton(int button) => held.Contains(button);
        public static bool GetMouseButtonUp(int button) => up.Contains(button);
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];

        // The host's side: a press or release lasts until the frame ends, a touch until the next SetTouches.
        public static void PressMouse(int button)
        {
            held.Add(button);
            down.Add(button);
        }

        public static void ReleaseMouse(int button)
        {
            held.Remove(button);
            up.Add(button);
        }

        public static void PressKey(KeyCode key) => keysDown.Add(key);
        public static void SetTouches(params Touch[] current) => touches = current;

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
            keysDown.Clear();
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Application
    {
        public static bool isPlaying { get; private set; } = true;

        public static void Quit()
        {
            isPlaying = false;
        }
    }
}
