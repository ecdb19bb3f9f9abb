// Stand-in for the Unity engine's Input (see README): keys released, touches and the mouse as a host
// fed them to Engine for the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Values queued in the s_next fields take effect only when BeginFrame swaps them in, so a
    /// frame reads one snapshot.
    /// </summary>
    public static class Input
    {
        internal static HashSet<KeyCode> s_nextKeysUp = new HashSet<KeyCode>();
        internal static Touch[] s_nextTouches = new Touch[0];
        internal static Vector3 s_nextMousePosition;
        internal static bool s_nextMouseDown;
        private static HashSet<KeyCode> s_keysUp = new HashSet<KeyCode>();
        private static Touch[] s_touches = new Touch[0];
        private static bool s_mouseDown;
        private static bool s_mouseWasDown;

        public static Vector3 mousePosition { get; private set; }

        public static Touch[] touches
        {
            get { return s_touches; }
        }

        public static int touchCount
        {
            get { return s_touches.Length; }
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return s_keysUp.Contains(key);
        }

        /// <summary>
        /// Only button 0 is tracked here; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButton(int button)
        {
            return button == 0 && s_mouseDown;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && s_mouseDown && !s_mouseWasDown;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && !s_mouseDown && s_mouseWasDown;
        }

        internal static void BeginFrame()
        {
            s_keysUp = s_nextKeysUp;
            s_nextKeysUp = new HashSet<KeyCode>();
            s_touches = s_nextTouches;
            s_nextTouches = new Touch[0];
            s_mouseWasDown = s_mouseDown;
            s_mouseDown = s_nextMouseDown;
            mousePosition = s_nextMousePosition;
        }

        internal static void Reset()
        {
            s_nextKeysUp.Clear();
            s_keysUp.Clear();
            s_nextTouches = s_touches = new Touch[0];
            s_nextMouseDown = s_mouseDown = s_mouseWasDown = false;
            s_nextMousePosition = mousePosition = Vector3.zero;
        }
    }
}
