using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the example does: a fresh PlayerPrefs folder, the example's scene builder, frames of 1/60 s.
/// </summary>
public static class GameHost
{
    private static readonly StringWriter log = new StringWriter();

    public static string PrefsDir { get; private set; }

    static GameHost()
    {
        Console.SetOut(log);
    }

    /// <summary>
    /// A first start: every object of the last test is gone, the save is empty, "Main" is loaded.
    /// </summary>
    public static void Boot()
    {
        Start(null);
    }

    /// <summary>
    /// A second start over the same save: the game quits (Unity writes PlayerPrefs then) and starts again
    /// with the save file copied to a new folder, so that it is read from disk as a new process would.
    /// </summary>
    public static void Restart()
    {
        PlayerPrefs.Save();
        Start(Path.Combine(PrefsDir, "playerprefs.json"));
    }

    private static void Start(string save)
    {
        foreach (GameObject g in UnityEngine.Object.FindObjectsOfType<GameObject>())
        {
            UnityEngine.Object.DestroyImmediate(g);
        }
        PrefsDir = Path.Combine(Path.GetTempPath(), "zombie3d-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(PrefsDir);
        if (save != null)
        {
            File.Copy(save, Path.Combine(PrefsDir, "playerprefs.json"));
        }
        Environment.SetEnvironmentVariable("GAME_PREFS_DIR", PrefsDir);
        Time.timeScale = 1f;
        FrameDriver.SceneBuilder = Scenes.Build;
        Application.LoadLevel("Main");
        Frames(2);
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            FrameDriver.Step(1f / 60f);
        }
        // The engine logs an exception in a frame and goes on, as Unity does; a test fails on it.
        string text = log.ToString();
        log.GetStringBuilder().Clear();
        if (text.Contains("Exception: "))
        {
            throw new Xunit.Sdk.XunitException(text);
        }
    }

    /// <summary>
    /// Runs frames for the given seconds and one frame more, as frame times summed in floats can fall just short.
    /// </summary>
    public static void Seconds(float seconds)
    {
        Frames(Mathf.CeilToInt(seconds * 60f) + 1);
    }

    /// <summary>
    /// A player's click on the Button at the path in a page's view.
    /// </summary>
    public static void Press(Component page, string path)
    {
        page.transform.Find(path).GetComponent<Button>().onClick.Invoke();
    }

    public static T Page<T>(UIPage page) where T : BaseUI
    {
        return Singleton<UIMgr>.Instance.GetUI(page) as T;
    }
}
