using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The start: does the host's part of the engine. Sets the scene builder and the PlayerPrefs folder,
/// loads "Main" and runs the given number of 1/60 s frames (600 by default), or until the game quits;
/// then names the pages open on the Canvas.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        int frames = args.Length > 0 ? int.Parse(args[0]) : 600;
        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_PREFS_DIR")))
        {
            Environment.SetEnvironmentVariable("GAME_PREFS_DIR", Path.Combine(AppContext.BaseDirectory, "save"));
        }

        FrameDriver.SceneBuilder = Scenes.Build;
        Application.LoadLevel("Main");
        for (int i = 0; i < frames && FrameDriver.Step(1f / 60f); i++)
        {
        }
        foreach (Transform page in GameObject.Find("Canvas").transform)
        {
            Debug.Log("Open page: " + page.name);
        }
        return 0;
    }
}
