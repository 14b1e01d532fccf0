// Stand-in for Unity's Input: the keys and touches the host gave for this frame.
using System.Collections.Generic;

namespace UnityEngine;

public static class Input
{
    internal static readonly HashSet<KeyCode> nextKeys = new();
    internal static readonly List<Touch> nextTouches = new();
    static readonly HashSet<KeyCode> keys = new();
    static readonly List<Touch> touches = new();
    static readonly Dictionary<int, Vector2> last = new Dictionary<int, Vector2>();

    public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
    public static int touchCount => touches.Count;
    public static Touch GetTouch(int index) => touches[index];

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
