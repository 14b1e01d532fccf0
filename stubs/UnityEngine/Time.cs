// Stand-in for Unity's Time: the clock the host's frames advance.
namespace UnityEngine;

public static class Time
{
    public static float time { get; private set; }
    public static float deltaTime { get; private set; }
    public static float timeScale { get; set; } = 1f;
    public static float unscaledDeltaTime { get; private set; }
    public static int frameCount { get; private set; }

    internal static void Advance(float delta)
    {
        unscaledDeltaTime = delta;
        // Not capped by maximumDeltaTime, unlike Unity.
        deltaTime = delta * timeScale;
        time += deltaTime;
        frameCount++;
    }
}
