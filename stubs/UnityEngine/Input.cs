// Stand-in for Unity's Input: the keys and touches the host gave for this frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        internal static readonly HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
        internal static readonly List<Touch> nextTouches = new List<Touch>();
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly List<Touch> touches = new List<Touch>();
        static readonly Dictionary<int, Vector2> last = new Dictionary<int, Vector2>();

        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }

        internal static void BeginFrame()
        {
            keys.UnionWith(nextKeys);
            nextKeys.Clear();
            foreach (var t in nextTouches)
            {
                var touch = t;
                touch.deltaPosition = t.phase != TouchPhase.Began && last.TryGetValue(t.fingerId, out var p) ? t.position - p : Vector2.zero;
                last[t.fingerId] = t.position;
                touches.Add(touch);
            }
            nextTouches.Clear();
        }

        internal static void EndFrame()
        {
            keys.Clear();
            touches.Clear();
        }
    }
}
