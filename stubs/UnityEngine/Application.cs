// Stand-in for Unity's Application: scene loads take effect at the end of the frame through the host's scene builder.
using System.Collections.Generic;

namespace UnityEngine;

public static class Application
{
    static readonly List<string> scenes = new List<string> { "Main" };
    static string pending;
    static AsyncOperation pendingOperation;

    public static int loadedLevel { get; private set; } = -1;
    public static string loadedLevelName { get; private set; } = "";

    internal static bool quitting;

    /// <summary>
    /// Only sets a flag here, unlike Unity's Quit, which ends the running player.
    /// </summary>
    public static void Quit() => quitting = true;

    public static void LoadLevel(string name)
    {
        pending = name;
        pendingOperation = null;
    }

    public static AsyncOperation LoadLevelAsync(string levelName)
    {
        pending = levelName;
        return pendingOperation = new AsyncOperation();
    }

    internal static void EndFrame()
    {
        if (pending == null) return;
        string name = pending;
        var operation = pendingOperation;
        pending = null;
        pendingOperation = null;
        foreach (var go in Engine.objects.ToArray()) if (go.transform.parent == null && !go.keep) Engine.DestroyNow(go);
        // Unknown names load here, indexed by load order; Unity uses build-settings indices and
        // refuses unlisted scenes.
        if (!scenes.Contains(name)) scenes.Add(name);
        loadedLevel = scenes.IndexOf(name);
        loadedLevelName = name;
        Debug.Log("Scene loaded: " + name);
        FrameDriver.SceneBuilder?.Invoke(name);
        foreach (var mb in Engine.Behaviours()) if (mb.gameObject.activeInHierarchy) Engine.Call(mb, "OnLevelWasLoaded", loadedLevel);
        if (operation != null) operation.isDone = true;
    }
}
