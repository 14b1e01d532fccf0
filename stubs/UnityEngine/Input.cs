// Stand-in for Unity's Input: the keys and touches the host gave for this frame.
using System.Collections.Generic;

namespace UnityEngine;

public static class Input
{
    internal static readonly HashSet<KeyCode> nextKeys = new();
    internal static readonly List<Touch> nextTouches = new();
    static readonly HashSet<KeyCode> keys = new();
    static readonly List<Touch> touches = new();

    public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
    public static int touchCount => touches.Count;
    public static Touch GetTouch(int index) => touches[index];

    internal static void BeginFrame()
    {
        keys.UnionWith(nextKeys);
        nextKeys.Clear();
        touches.AddRange(nextTouches);
        nextTouches.Clear();
    }

    internal static void EndFrame()
    {
        keys.Clear();
        touches.Clear();
    }
}
