// Stand-in only, not Unity's API: the host runs the engine through it (frames, scene builder, input for the next frame).
using System;

namespace UnityEngine;

public static class FrameDriver
{
    /// <summary>Builds the root objects of the scene with the given name; called when a scene loads.</summary>
    public static Action<string> SceneBuilder { get; set; }

    /// <summary>One frame: input, Start, Update, coroutines and Invoke, LateUpdate, destroys, then a pending scene load.
    /// Answers false once the game has called Application.Quit.</summary>
    public static bool Step(float delta)
    {
        Engine.Frame(delta);
        return !Application.quitting;
    }

    public static void PressKey(KeyCode key) => Input.nextKeys.Add(key);

    public static void Touch(int fingerId, Vector2 position, TouchPhase phase)
    {
        Input.nextTouches.Add(new UnityEngine.Touch { fingerId = fingerId, position = position, phase = phase });
    }
}
