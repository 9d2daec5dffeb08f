// Stand-in for the Unity engine: input set by the start for each frame, and the clock.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Ended }

    public struct Touch
    {
        public TouchPhase phase;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseHeld;
        public static Touch[] touches = new Touch[0];
        public static HashSet<string> keys = new HashSet<string>();
        static bool wasHeld, down, up;

        internal static void Next()
        {
            down = mouseHeld && !wasHeld;
            up = !mouseHeld && wasHeld;
            wasHeld = mouseHeld;
        }

        internal static void Clear()
        {
            mousePosition = new Vector3();
            mouseHeld = wasHeld = down = up = false;
            touches = new Touch[0];
            keys.Clear();
        }

        /// <summary>
        /// Buttons other than 0 always read false here, while Unity also reports the right and
        /// middle buttons as 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetKey(string name) { return keys.Contains(name); }
    }

    public static class Time
    {
        public static float time { get { return Player.frame * Player.step; } }
        public static float deltaTime { get { return Player.step; } }
    }
}
